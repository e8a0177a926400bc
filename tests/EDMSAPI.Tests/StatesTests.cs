/*
 * Runs the States endpoints through the Api helper and the Masters fixtures, covering add, read,
 * update and delete, duplicate-name refusal, model validation and the duplicate-name count query.
 * Each test makes its own states with Masters.State rather than reusing rows from another test.
 */
using System;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EDMSAPI.Tests
{
    public class StatesTests
    {
        [Fact]
        public void StatesAreAddedReadChangedAndDeleted()
        {
            JToken first = Masters.State(), second = Masters.State();
            int id = (int)first["StateId"];
            Assert.True(id > 0);
            // Two fixture calls must give two distinct rows.
            Assert.NotEqual(id, (int)second["StateId"]);
            Assert.Equal((string)first["StateName"], (string)Api.Get("States/GetStates/" + id)[0]["StateName"]);

            first["StateRegionalName"] = "Changed";
            first["UpUserId"] = 1;
            // Updates go by POST to PostStates, and creation goes by PUT to PutStates, as the
            // later tests show.
            Api.Assert(Api.Send(HttpMethod.Post, "States/PostStates", first), HttpStatusCode.OK);
            Assert.Equal("Changed", (string)Api.Get("States/GetStates/" + id)[0]["StateRegionalName"]);

            Api.Assert(Api.Send(HttpMethod.Delete, "States/DeleteStates/" + id), HttpStatusCode.OK);
            Assert.Empty(Api.Get("States/GetStates/" + id));
            // Deleting the first state must leave the second one readable as exactly one row.
            Assert.Single(Api.Get("States/GetStatesList/" + second["StateId"]));
        }

        [Fact]
        public void ADuplicateNameIsRefused()
        {
            JToken state = Masters.State();
            Tuple<HttpStatusCode, JToken> answer = Api.Send(HttpMethod.Put, "States/PutStates",
                new { StateName = state["StateName"], StateRegionalName = "Other", StateShortName = Api.Short(), CrUserId = 1 });

            Assert.Equal(HttpStatusCode.BadRequest, answer.Item1);
            // Errors come back as an array of Id and Message pairs, where Id names the field at
            // fault.
            Assert.Equal("StateName", (string)answer.Item2[0]["Id"]);
            Assert.Equal("Duplicate State Name", (string)answer.Item2[0]["Message"]);
        }

        [Fact]
        public void AShortNameOverFiveCharactersIsAnInvalidModel()
        {
            // "TOOLONG" has seven characters, which is past the five allowed, so model validation
            // rejects the request.
            Tuple<HttpStatusCode, JToken> answer = Api.Send(HttpMethod.Put, "States/PutStates",
                new { StateName = Api.Unique("State"), StateRegionalName = "Long", StateShortName = "TOOLONG", CrUserId = 1 });

            Assert.Equal(HttpStatusCode.BadRequest, answer.Item1);
            Assert.NotNull(answer.Item2["ModelState"]);
        }

        [Fact]
        public void DuplicateCountsSeeOtherRowsOnly()
        {
            JToken state = Masters.State();
            // The name is escaped because it goes into the query string.
            string name = Uri.EscapeDataString((string)state["StateName"]);

            // With StateId=0 the count includes every row with this name, so the fixture's own row
            // gives 1. Passing that row's own id leaves it out, which gives 0.
            Assert.Equal(1, (long)Api.Get("States/GetDuplicateStateNameCount?StateName=" + name + "&StateId=0"));
            Assert.Equal(0, (long)Api.Get("States/GetDuplicateStateNameCount?StateName=" + name + "&StateId=" + state["StateId"]));
        }
    }
}
