/*
 * Maps cast category HTTP requests to CastCategoriesBLL for authenticated callers. Writes check
 * ModelState first and then the duplicate list. A delete first asks the reference guard and calls
 * the BLL delete only when the guard returns an empty string. The two duplicate counts and the
 * guard are also exposed as Get actions that return a bare count or message.
 */
namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the CastCategoriesBLL method of the same name. Put inserts
    /// and Post updates; both answer 400 with the model errors or the EdmsValidation list, else 200
    /// with the saved cast category.
    /// </summary>
    [Authorize]
    public class CastCategoriesController : ApiController
    {
        public HttpResponseMessage PutCastCategories(CastCategories CastCategories)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new CastCategoriesBLL().PutCastCategories(CastCategories);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, CastCategories);
        }

        public HttpResponseMessage PostCastCategories(CastCategories CastCategories)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new CastCategoriesBLL().PostCastCategories(CastCategories);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, CastCategories);
        }

        /// <summary>
        /// A cast category that is in use is not deleted: 400 with the guard's message.
        /// </summary>
        public HttpResponseMessage DeleteCastCategories(int id)
        {
            CastCategoriesBLL objCastCategoriesBLL = new CastCategoriesBLL();
            string strMessage = objCastCategoriesBLL.GetCastCategoriesRefByID(id);
            // Any non-empty text blocks the delete and becomes the 400 body as it is. Only an
            // exactly empty string lets the delete run, and the BLL's 200 response is then
            // returned unchanged.
            if (strMessage != "")
                return Request.CreateResponse(HttpStatusCode.BadRequest, strMessage);
            return objCastCategoriesBLL.DeleteCastCategories(id);
        }

        public IEnumerable<CastCategories> GetCastCategories(int id = 0)
        {
            return new CastCategoriesBLL().GetCastCategories(id);
        }

        public IEnumerable<CastCategoriesList> GetCastCategoriesList(int id = 0)
        {
            return new CastCategoriesBLL().GetCastCategoriesList(id);
        }

        /// <summary>
        /// Returns the raw count; no EdmsValidation entry and no 400 are produced here.
        /// </summary>
        public long GetDuplicateCastCategoryNameCount(string CastCategoryName, int CastCategoryId)
        {
            return new CastCategoriesBLL().GetDuplicateCastCategoryNameCount(CastCategoryName, CastCategoryId);
        }

        public long GetDuplicateCastCategoryShortNameCount(string CastCategoryShortName, int CastCategoryId)
        {
            return new CastCategoriesBLL().GetDuplicateCastCategoryShortNameCount(CastCategoryShortName, CastCategoryId);
        }

        /// <summary>
        /// Returns the same string the delete guard uses, so a client can learn beforehand whether
        /// a delete would be refused.
        /// </summary>
        public string GetCastCategoriesRefByID(int id)
        {
            return new CastCategoriesBLL().GetCastCategoriesRefByID(id);
        }
    }
}
