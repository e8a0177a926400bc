/*
 * Applies cast category writes and reads. Put and Post run CheckValidation and the service call on
 * one handler created with true, committing only when the error list is empty and rolling back
 * otherwise or on any exception. Delete commits without validation. Reads convert service
 * DataTables through Helper.DataTableToList, and the two duplicate counts go to the service
 * without a handler. The reference guard asks CastsService rather than CastCategoriesService.
 */
namespace EDMSAPI
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;

    /// <summary>
    /// Business rules for cast categories: writes are validated and applied in one transaction, and
    /// deletes can be guarded by GetCastCategoriesRefByID.
    /// </summary>
    public class CastCategoriesBLL
    {
        /// <summary>
        /// Insert: the id returned by the service is written into CastCategoryId before Commit, so
        /// the controller's 200 body carries it.
        /// </summary>
        public List<EdmsValidation> PutCastCategories(CastCategories CastCategories)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                lsterr = CheckValidation(CastCategories, dbHandler);
                if (lsterr.Count == 0)
                {
                    CastCategoriesService objCastCategoriesService = new CastCategoriesService();
                    CastCategories.CastCategoryId = objCastCategoriesService.PutCastCategories(CastCategories, dbHandler);
                    dbHandler.Commit();
                    return lsterr;
                }
                else
                {
                    // Rolled back with nothing written, so every path out of this method ends in
                    // Commit or RollBack.
                    dbHandler.RollBack();
                    return lsterr;
                }
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }

        /// <summary>
        /// Update: the steps run in the same order as the insert, but CastCategoryId stays as sent
        /// and is passed to both duplicate counts.
        /// </summary>
        public List<EdmsValidation> PostCastCategories(CastCategories CastCategories)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                lsterr = CheckValidation(CastCategories, dbHandler);
                if (lsterr.Count == 0)
                {
                    CastCategoriesService objCastCategoriesService = new CastCategoriesService();
                    objCastCategoriesService.PostCastCategories(CastCategories, dbHandler);
                    dbHandler.Commit();
                    return lsterr;
                }
                else
                {
                    dbHandler.RollBack();
                    return lsterr;
                }
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }

        /// <summary>
        /// Nothing here guards the delete. The controller calls GetCastCategoriesRefByID first, so
        /// a caller that uses this method directly skips that check.
        /// </summary>
        public HttpResponseMessage DeleteCastCategories(int CastCategoryId)
        {
            dbHandler dbHandler = new dbHandler(true);
            try
            {
                CastCategoriesService objCastCategoriesService = new CastCategoriesService();
                objCastCategoriesService.DeleteCastCategories(CastCategoryId, dbHandler);
                dbHandler.Commit();
                return new HttpResponseMessage(HttpStatusCode.OK);
            }
            catch (Exception err)
            {
                dbHandler.RollBack();
                throw err;
            }
        }

        public IEnumerable<CastCategories> GetCastCategories(int CastCategoryId = 0)
        {
            try
            {
                var objCastCategoriesService = new CastCategoriesService();
                dbHandler dbHandler = new dbHandler(false);
                var table = objCastCategoriesService.GetCastCategories(dbHandler, CastCategoryId);
                return Helper.DataTableToList<CastCategories>(table);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Returns CastCategoriesList objects rather than CastCategories, and it also defaults the
        /// id to 0.
        /// </summary>
        public IEnumerable<CastCategoriesList> GetCastCategoriesList(int CastCategoryId = 0)
        {
            try
            {
                var objCastCategoriesService = new CastCategoriesService();
                dbHandler dbHandler = new dbHandler(false);
                var table = objCastCategoriesService.GetCastCategoriesList(dbHandler, CastCategoryId);
                return Helper.DataTableToList<CastCategoriesList>(table);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Calls the service with only the name and the id and no handler, unlike the counts in
        /// CheckValidation.
        /// </summary>
        public long GetDuplicateCastCategoryNameCount(string CastCategoryName, int CastCategoryId)
        {
            try
            {
                CastCategoriesService objCastCategoriesService = new CastCategoriesService();
                return objCastCategoriesService.GetDuplicateCastCategoryNameCount(CastCategoryName, CastCategoryId);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public long GetDuplicateCastCategoryShortNameCount(string CastCategoryShortName, int CastCategoryId)
        {
            try
            {
                CastCategoriesService objCastCategoriesService = new CastCategoriesService();
                return objCastCategoriesService.GetDuplicateCastCategoryShortNameCount(CastCategoryShortName, CastCategoryId);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Returns "" when no cast refers to the category, and otherwise a message meant for the user.
        /// </summary>
        public string GetCastCategoriesRefByID(int CastCategoryId)
        {
            try
            {
                CastsService objCastsService = new CastsService();
                // Any count above 0 gives the message; a category used by 3 casts, for example, is
                // refused. A count of 0 gives an empty string, which the controller takes as free
                // to delete.
                if (objCastsService.GetCastCategoriesRefByID(CastCategoryId) > 0)
                {
                    return "Selected Cast Category used in Casts";
                }
                return "";
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Both checks always run, even when a name is null or empty, and each passes an empty
        /// string for the field it does not test. For example, if the short-name count comes back
        /// above 0 and the name count is 0, the list holds one entry with Id CastCategoryShortName;
        /// if both are above 0, it holds two.
        /// </summary>
        public List<EdmsValidation> CheckValidation(CastCategories CastCategories, dbHandler dbHandler)
        {
            try
            {
                List<EdmsValidation> lsterr = new List<EdmsValidation>();
                CastCategoriesService objCastCategoriesService = new CastCategoriesService();
                if (objCastCategoriesService.GetCastCategoriesCount(dbHandler, CastCategories.CastCategoryName, "", CastCategories.CastCategoryId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "CastCategoryName", Message = "Duplicate Cast Category Name" });
                if (objCastCategoriesService.GetCastCategoriesCount(dbHandler, "", CastCategories.CastCategoryShortName, CastCategories.CastCategoryId) > 0)
                    lsterr.Add(new EdmsValidation() { Id = "CastCategoryShortName", Message = "Duplicate Cast Category Short Name" });
                return lsterr;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
