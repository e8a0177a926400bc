/*
 * Runs end-to-end tests against the running API for cast categories, casts, title prefixes,
 * applicants, users, roles, menus, grid columns and role menu rights. Each test adds its own rows
 * through Api.Put or Masters and changes them by posting the returned row back. It checks that
 * duplicates are refused with the server's message, then deletes a row and confirms through a Get
 * that it is gone. The menu and rights tests seed their tables directly with Database.Insert and
 * then read them back through the Menu, GridColumns and RolesMenu actions. No test shares state
 * with another.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EDMSAPI.Tests
{
    public class PeopleTests
    {
        /// <summary>
        /// Forwards to Api.Send with its remaining parameters left at their defaults. The tuple
        /// holds the status code and the answered body, so a test can check refusals that
        /// Api.Assert would not accept.
        /// </summary>
        private static Tuple<HttpStatusCode, JToken> Send(HttpMethod method, string path, object body = null)
        {
            return Api.Send(method, path, body);
        }

        /// <summary>
        /// Each call adds a new category, and Cast links a new cast to the category id it is given.
        /// </summary>
        private static JToken Category()
        {
            string name = Api.Unique("Category");
            return Api.Put("CastCategories", new { CastCategoryName = name, CastCategoryRegionalName = name, CastCategoryShortName = Api.Short(), CrUserId = 1 });
        }

        private static JToken Cast(object categoryId)
        {
            string name = Api.Unique("Cast");
            return Api.Put("Casts", new { CastCategoryId = categoryId, CastName = name, CastRegionalName = name, CastShortName = Api.Short(), CrUserId = 1 });
        }

        /// <summary>
        /// Only the name and creator id are sent. Callers read RoleId from the returned row.
        /// </summary>
        private static JToken Role()
        {
            return Api.Put("Role", new { RoleName = Api.Unique("Role"), CrUserId = 1 });
        }

        [Fact]
        public void CastsAndCategoriesAreAddedChangedAndDeleted()
        {
            // category becomes the parent of both casts. spare stays without casts, so it can be
            // used for the duplicate category name check and still be deleted at the end.
            JToken category = Category(), spare = Category();
            JToken cast = Cast(category["CastCategoryId"]), other = Cast(category["CastCategoryId"]);
            // GetCasts answers the cast together with its category's name, which is why
            // CastCategoryName can be compared here.
            Assert.Equal((string)category["CastCategoryName"], (string)Api.Get("Casts/GetCasts/" + cast["CastId"])[0]["CastCategoryName"]);
            Assert.Equal((string)spare["CastCategoryName"], (string)Api.Get("CastCategories/GetCastCategoriesList/" + spare["CastCategoryId"])[0]["CastCategoryName"]);

            // The whole returned row is posted back as the update, so only the changed field
            // differs from what is stored.
            cast["CastRegionalName"] = "Changed";
            Api.Assert(Send(HttpMethod.Post, "Casts/PostCasts", cast), HttpStatusCode.OK);
            Assert.Equal("Changed", (string)Api.Get("Casts/GetCasts/" + cast["CastId"])[0]["CastRegionalName"]);
            // Copying cast's short name onto other turns other's update into a duplicate. The
            // refusal body is an array whose first item carries the Message.
            other["CastShortName"] = cast["CastShortName"];
            Tuple<HttpStatusCode, JToken> duplicate = Send(HttpMethod.Post, "Casts/PostCasts", other);
            Assert.Equal(HttpStatusCode.BadRequest, duplicate.Item1);
            Assert.Equal("Duplicate Cast Short Name", (string)duplicate.Item2[0]["Message"]);
            // A category renamed to an existing category's name is refused in the same way.
            spare["CastCategoryName"] = category["CastCategoryName"];
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Post, "CastCategories/PostCastCategories", spare).Item1);
            // With CastId=0, cast's own name is expected to count 1, because no other cast carries
            // that name.
            Assert.Equal(1, (long)Api.Get("Casts/GetDuplicateCastNameCount?CastName=" + cast["CastName"] + "&CastId=0"));

            // Both casts still point at category, so the delete is refused. This refusal's body is
            // a plain string, not a message array. other is never deleted, so category stays in
            // use for the rest of the test.
            Tuple<HttpStatusCode, JToken> inUse = Send(HttpMethod.Delete, "CastCategories/DeleteCastCategories/" + category["CastCategoryId"]);
            Assert.Equal(HttpStatusCode.BadRequest, inUse.Item1);
            Assert.Equal("Selected Cast Category used in Casts", (string)inUse.Item2);
            Api.Assert(Send(HttpMethod.Delete, "Casts/DeleteCasts/" + cast["CastId"]), HttpStatusCode.OK);
            Assert.Empty(Api.Get("Casts/GetCastsList/" + cast["CastId"]));
            // spare has no casts, so its delete goes through.
            Api.Assert(Send(HttpMethod.Delete, "CastCategories/DeleteCastCategories/" + spare["CastCategoryId"]), HttpStatusCode.OK);
            Assert.Empty(Api.Get("CastCategories/GetCastCategories/" + spare["CastCategoryId"]));
        }

        [Fact]
        public void TitlePrefixesAreAddedChangedAndDeleted()
        {
            // Title prefixes use the short value as their name, because the other masters' long
            // unique names are not used here.
            JToken first = Api.Put("TitlePrefixes", new { TitlePrefixName = Api.Short(), CrUserId = 1 });
            JToken second = Api.Put("TitlePrefixes", new { TitlePrefixName = Api.Short(), CrUserId = 1 });
            Assert.Contains(Api.Get("TitlePrefixes/GetTitlePrefixesList"), t => (int)t["TitlePrefixId"] == (int)second["TitlePrefixId"]);
            first["TitlePrefixName"] = Api.Short();
            Api.Assert(Send(HttpMethod.Post, "TitlePrefixes/PostTitlePrefixes", first), HttpStatusCode.OK);
            Assert.Equal((string)first["TitlePrefixName"], (string)Api.Get("TitlePrefixes/GetTitlePrefixes/" + first["TitlePrefixId"])[0]["TitlePrefixName"]);
            // A new prefix carrying second's name is refused.
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Put, "TitlePrefixes/PutTitlePrefixes", new { TitlePrefixName = second["TitlePrefixName"] }).Item1);
            // The fixed name "Longer" is also expected to be refused, even though no row in this
            // test carries it.
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Put, "TitlePrefixes/PutTitlePrefixes", new { TitlePrefixName = "Longer" }).Item1);
            Api.Assert(Send(HttpMethod.Delete, "TitlePrefixes/DeleteTitlePrefixes/" + second["TitlePrefixId"]), HttpStatusCode.OK);
            Assert.Empty(Api.Get("TitlePrefixes/GetTitlePrefixes/" + second["TitlePrefixId"]));
        }

        [Fact]
        public void ApplicantsAreAddedFoundChangedAndDeleted()
        {
            // Both applicants share one village, so a search by village can find both.
            JToken village = Masters.Village();
            string name = Api.Unique("Applicant"), pan = Api.Unique("PAN");
            // Every field is fixed except the name and the PAN, so a refusal can come only from
            // those two values.
            Func<string, string, JToken> applicant = (applicantName, applicantPan) => Api.Put("Applicants", new
            {
                ApplicantName = applicantName, ApplicantGender = "F", ApplicantAddress = "Main Road", VillCityTownId = village["VillCityTownId"],
                ApplicantType = "S", ApplicantSubType = "I", ApplicantPAN = applicantPan, CrUserId = 1
            });
            // second's name is name plus "b", and it gets its own PAN so that the add succeeds.
            JToken first = applicant(name, pan), second = applicant(name + "b", Api.Unique("PAN"));
            Assert.NotEqual((long)first["ApplicantId"], (long)second["ApplicantId"]);

            JToken found = Api.Get("Applicants/GetApplicants?ApplicantName=" + name + "&VillCityTownId=" + village["VillCityTownId"]);
            // A search by name is expected to return both rows, so it matches name and name+"b"
            // alike. The details lookup by the "b" name and village finds only second.
            Assert.Equal(2, found.Count());
            // The stored gender "F" comes back described as "Female".
            Assert.Equal("Female", (string)found[0]["ApplicantGenderDesc"]);
            Assert.Equal((string)village["VillCityTownName"], (string)found[0]["VillCityTownName"]);
            Assert.Single(Api.Get("Applicants/GetApplicantsDetailsByNameAndVillage?ApplicantName=" + name + "b&MemShipNo=0&VillCityTownId=" + village["VillCityTownId"]));
            Assert.Contains(Api.Get("Applicants/GetApplicantsSuppliersList"), a => (long)a["ApplicantId"] == (long)first["ApplicantId"]);
            Assert.Equal(name, (string)Api.Get("Applicants/GetApplicantsByNumber/" + first["ApplicantId"])[0]["ApplicantName"]);

            // Giving second first's PAN turns its update into a duplicate, which is refused with
            // "Duplicate PAN".
            second["ApplicantPAN"] = pan;
            Tuple<HttpStatusCode, JToken> duplicate = Send(HttpMethod.Post, "Applicants/PostApplicants", second);
            Assert.Equal(HttpStatusCode.BadRequest, duplicate.Item1);
            Assert.Equal("Duplicate PAN", (string)duplicate.Item2[0]["Message"]);
            first["ApplicantAddress"] = "New Road";
            Api.Assert(Send(HttpMethod.Post, "Applicants/PostApplicants", first), HttpStatusCode.OK);
            Assert.Equal("New Road", (string)Api.Get("Applicants/GetApplicants?ApplicantId=" + first["ApplicantId"])[0]["ApplicantAddress"]);

            Api.Assert(Send(HttpMethod.Delete, "Applicants/DeleteApplicants/" + first["ApplicantId"]), HttpStatusCode.OK);
            Assert.Empty(Api.Get("Applicants/GetApplicantsList?ApplicantId=" + first["ApplicantId"]));
        }

        [Fact]
        public void UsersAreAddedChangedAndSignedInByPassword()
        {
            // Masters.Section() also adds a Division and a SubDivision, because a section needs a
            // subdivision id.
            object roleId = Role()["RoleId"], sectionId = Masters.Section()["SectionId"];
            // The actions are named PutUser and PostUser.
            Func<object, Tuple<HttpStatusCode, JToken>> put = body => Send(HttpMethod.Put, "Users/PutUser", body);
            // Item2 is used without checking the status. first is added with status "A" and second
            // with "D".
            JToken first = put(new { UserName = Api.Unique("User"), LoginName = Api.Short(), Password = "secret", RoleId = roleId, SectionId = sectionId, UserStatus = "A", CrUserId = 1 }).Item2;
            JToken second = put(new { UserName = Api.Unique("User"), LoginName = Api.Short(), Password = "other", RoleId = roleId, SectionId = sectionId, UserStatus = "D", CrUserId = 1 }).Item2;
            // The stored status "A" comes back described as "Activate".
            Assert.Equal("Activate", (string)Api.Get("Users/GetUser/" + first["UserId"])[0]["UserStatusDesc"]);
            Assert.Single(Api.Get("Users/GetUserList/" + second["UserId"]));

            // The login lookup answers one row for the right password and none for a wrong one.
            Assert.Single(Api.Get("Users/GetUserLogin?UserName=" + first["UserName"] + "&Password=secret"));
            Assert.Empty(Api.Get("Users/GetUserLogin?UserName=" + first["UserName"] + "&Password=wrong"));

            // Copying first's login name onto second makes second's update a duplicate.
            second["LoginName"] = first["LoginName"];
            Tuple<HttpStatusCode, JToken> duplicate = Send(HttpMethod.Post, "Users/PostUser", second);
            Assert.Equal(HttpStatusCode.BadRequest, duplicate.Item1);
            Assert.Equal("Duplicate Login Name", (string)duplicate.Item2[0]["Message"]);
            // After the password changes, signing in with the new password must find the user.
            first["Password"] = "changed";
            Api.Assert(Send(HttpMethod.Post, "Users/PostUser", first), HttpStatusCode.OK);
            Assert.Single(Api.Get("Users/GetUserLogin?UserName=" + first["UserName"] + "&Password=changed"));

            Api.Assert(Send(HttpMethod.Delete, "Users/DeleteUser/" + second["UserId"]), HttpStatusCode.OK);
            Assert.Empty(Api.Get("Users/GetUserList/" + second["UserId"]));
        }

        [Fact]
        public void RolesAreAddedChangedAndDeleted()
        {
            JToken first = Role(), second = Role();
            // first is renamed to a new unique name and posted back as an update.
            first["RoleName"] = Api.Unique("Renamed");
            Api.Assert(Send(HttpMethod.Post, "Role/PostRole", first), HttpStatusCode.OK);
            Assert.Equal((string)first["RoleName"], (string)Api.Get("Role/GetRole/" + first["RoleId"])[0]["RoleName"]);
            // A new role carrying second's name is refused with "Duplicate Role Name".
            Tuple<HttpStatusCode, JToken> duplicate = Send(HttpMethod.Put, "Role/PutRole", new { RoleName = second["RoleName"] });
            Assert.Equal(HttpStatusCode.BadRequest, duplicate.Item1);
            Assert.Equal("Duplicate Role Name", (string)duplicate.Item2[0]["Message"]);
            Api.Assert(Send(HttpMethod.Delete, "Role/DeleteRole/" + second["RoleId"]), HttpStatusCode.OK);
            Assert.Empty(Api.Get("Role/GetRoleList/" + second["RoleId"]));
        }

        [Fact]
        public void MenusAndGridColumnsAreReadFromTheirTables()
        {
            // A random module id from 1000 up to int.MaxValue - 1 keeps this test's menus apart
            // from rows that other runs left in the same tables.
            int module = new Random().Next(1000, int.MaxValue);
            // The extra arguments fill @p0, @p1 and so on in order, and the returned id is used as
            // a long.
            long subModule = Database.Insert("INSERT INTO SystemSubModules (ModuleId, SubModuleName, SubModuleShortName, SubModuleSequence) VALUES (@p0, @p1, 'SM', 1)", module, "Masters");
            // The "Districts" menu is inserted first but with sequence 2, and "States" comes later
            // with sequence 1. The ordering assertion below therefore expects the menus ordered by
            // MenuSequence, not by insertion order: first, then second.
            long second = Database.Insert("INSERT INTO SystemMenues (MenuName, AddToToolBar, MenuType, ModuleId, SubModuleId, MenuSequence) VALUES (@p0, 'Y', 'M', @p1, @p2, 2)", "Districts", module, subModule);
            long first = Database.Insert("INSERT INTO SystemMenues (MenuName, AddToToolBar, MenuType, ModuleId, SubModuleId, MenuSequence) VALUES (@p0, 'Y', 'M', @p1, @p2, 1)", "States", module, subModule);
            string field = Api.Unique("Field");
            Database.Insert("INSERT INTO SystemGridColumns (FieldName, Caption, Width, DataType, Decimals) VALUES (@p0, @p1, 120, 'S', 0)", field, "Name");

            Assert.Equal(new[] { first, second }, Api.Get("Menu/GetAddToToolBarMenu?ModuleId=" + module).Select(m => (long)m["MenuId"]));
            Assert.Equal("Y", (string)Api.Get("Menu/GetAddToToolBarMenuBySubModule?MenuId=" + second + "&SubModuleId=" + subModule).Single()["AddToToolBar"]);
            Assert.Equal("Masters", (string)Api.Get("Menu/GetSubModules/" + module).Single()["SubModuleName"]);
            // The comma list names field and "Other". Single expects exactly one row back, the row
            // for field.
            JToken column = Api.Get("GridColumns/GetGridColumns?GridColumName=" + field + ",Other").Single();
            Assert.Equal("Name", (string)column["Caption"]);
            Assert.Equal(120, (int)column["Width"]);
        }

        [Fact]
        public void ARoleMenuIsSavedWithItsRightsAndReadBack()
        {
            int module = new Random().Next(1000, int.MaxValue);
            long subModule = Database.Insert("INSERT INTO SystemSubModules (ModuleId, SubModuleName, SubModuleShortName, SubModuleSequence) VALUES (@p0, 'Rights', 'RT', 1)", module);
            // For i = 1, 2 and 3, @p0 fills both MenuName and MenuSequence, so the three menus are
            // sequenced 1, 2 and 3.
            long[] menus = Enumerable.Range(1, 3).Select(i => Database.Insert("INSERT INTO SystemMenues (MenuName, MenuType, ModuleId, SubModuleId, MenuSequence) VALUES (@p0, 'M', @p1, @p2, @p0)", i, module, subModule)).ToArray();
            object roleId = Role()["RoleId"];

            // The header and its two rights lines go in one put. The lines are for menus[0] and
            // menus[1], and menus[2] is held back for the single-line checks.
            JToken roleMenu = Api.Put("RolesMenues", new
            {
                RoleId = roleId, CrUserId = 1,
                RolesMenuAssignedList = new[] { new { MenuId = menus[0], RollAdd = "Y", RollEdit = "Y", RollDelete = "N", RollPrint = "Y" }, new { MenuId = menus[1], RollAdd = "N", RollEdit = "N", RollDelete = "N", RollPrint = "Y" } }
            });
            JToken lines = Api.Get("RolesMenues/GetRolesMenues/" + roleMenu["RoleMenuId"])[0]["RolesMenuAssignedList"];
            // The ids are sorted before the comparison, because the order of the returned lines is
            // not assumed.
            Assert.Equal(new[] { menus[0], menus[1] }, lines.Select(l => (long)l["MenuId"]).OrderBy(m => m));
            Assert.Equal("Y", (string)lines.Single(l => (long)l["MenuId"] == menus[0])["RollEdit"]);
            Assert.Contains(Api.Get("RolesMenuAssigned/GetRolesMenuAssigned/" + roleId), r => (int)r["RoleMenuId"] == (int)roleMenu["RoleMenuId"]);

            // This header for a new role has an empty list. menus[2] is then added to it as a
            // separate line through RolesMenuAssigned.
            JToken other = Api.Put("RolesMenues", new { RoleId = Role()["RoleId"], RolesMenuAssignedList = new object[0] });
            var line = new { RoleMenuId = other["RoleMenuId"], MenuId = menus[2], RollAdd = "N", RollEdit = "N", RollDelete = "N", RollPrint = "N" };
            Api.Put("RolesMenuAssigned", line);
            Assert.Equal("N", (string)Api.Get("RolesMenuAssigned/GetRolesMenuAssignedBySubModule?RoleMenuId=" + other["RoleMenuId"]).Single()["RollAdd"]);
            // The line is found by RoleMenuId together with MenuId, and only RollAdd changes, from
            // "N" to "Y".
            Api.Assert(Send(HttpMethod.Post, "RolesMenuAssigned/PostRolesMenuAssigned", new { line.RoleMenuId, line.MenuId, RollAdd = "Y", RollEdit = "N", RollDelete = "N", RollPrint = "N" }), HttpStatusCode.OK);
            Assert.Equal("Y", (string)Api.Get("RolesMenuAssigned/GetRolesMenuAssignedByRoleId?RoleId=" + other["RoleId"] + "&MenuId=" + menus[2]).Single()["RollAdd"]);
            Api.Assert(Send(HttpMethod.Delete, "RolesMenuAssigned/DeleteRolesMenuAssigned?RoleMenuId=" + other["RoleMenuId"] + "&MenuId=" + menus[2]), HttpStatusCode.OK);
            Assert.Empty(Api.Get("RolesMenuAssigned/GetRolesMenuAssignedBySubModule?RoleMenuId=" + other["RoleMenuId"]));

            // A role menu without its list fails after the header is written: the header is rolled back.
            JToken lonelyRole = Role();
            // The role has no header yet, so any header the failed put wrote would be visible in
            // the next lookup.
            Assert.Equal(HttpStatusCode.InternalServerError, Send(HttpMethod.Put, "RolesMenues/PutRolesMenues", new { RoleId = lonelyRole["RoleId"] }).Item1);
            // The cast to int? makes a row with a null RoleMenuId compare false, so only a real
            // header id above 0 fails the check.
            Assert.DoesNotContain(Api.Get("RolesMenuAssigned/GetRolesMenuAssigned/" + lonelyRole["RoleId"]), r => (int?)r["RoleMenuId"] > 0);
            // A change without its list fails after the old lines are deleted: they come back, and the database is free again.
            Assert.Equal(HttpStatusCode.InternalServerError, Send(HttpMethod.Post, "RolesMenues/PostRolesMenues", new { RoleMenuId = roleMenu["RoleMenuId"], RoleId = roleId, UpUserId = 1 }).Item1);
            // Both lines from the first put are still there after the failed change.
            Assert.Equal(2, Api.Get("RolesMenues/GetRolesMenues/" + roleMenu["RoleMenuId"])[0]["RolesMenuAssignedList"].Count());
            // The returned row is dropped. The fact that this add completes is the check.
            Role();

            // Deleting the header is checked through the header lookup, which must come back
            // empty.
            Api.Assert(Send(HttpMethod.Delete, "RolesMenues/DeleteRolesMenues/" + roleMenu["RoleMenuId"]), HttpStatusCode.OK);
            Assert.Empty(Api.Get("RolesMenues/GetRolesMenues/" + roleMenu["RoleMenuId"]));
        }
    }
}
