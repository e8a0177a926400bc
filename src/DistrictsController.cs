/*
 * Serves district records to authorized callers, making a new DistrictsBLL in each action. Saves
 * are gated first by model validation and then by the business layer's rule list. Deletion is the
 * one two-step action: the reference check and the delete run on the same DistrictsBLL instance,
 * and the delete runs only when the check returns an empty string. The same check is also exposed
 * on its own through GetDistrictsRefByID.
 */
namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the DistrictsBLL method of the same name. Put inserts and
    /// Post updates; both answer 400 with the model errors or the EdmsValidation list, else 200 with
    /// the saved district.
    /// </summary>
    [Authorize]
    public class DistrictsController : ApiController
    {
        public HttpResponseMessage PutDistricts(Districts Districts)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new DistrictsBLL().PutDistricts(Districts);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Districts);
        }

        public HttpResponseMessage PostDistricts(Districts Districts)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new DistrictsBLL().PostDistricts(Districts);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Districts);
        }

        /// <summary>
        /// A district that is in use is not deleted: 400 with the guard's message.
        /// </summary>
        public HttpResponseMessage DeleteDistricts(int id)
        {
            DistrictsBLL objDistrictsBLL = new DistrictsBLL();
            // Any text other than the empty string, including whitespace, blocks the delete; a
            // null result also compares unequal to "" and so ends in 400 as well.
            string strMessage = objDistrictsBLL.GetDistrictsRefByID(id);
            if (strMessage != "")
                return Request.CreateResponse(HttpStatusCode.BadRequest, strMessage);
            // On success the response comes straight from the business layer, so its status and
            // body are set there.
            return objDistrictsBLL.DeleteDistricts(id);
        }

        public IEnumerable<Districts> GetDistricts(int id = 0)
        {
            return new DistrictsBLL().GetDistricts(id);
        }

        public IEnumerable<DistrictsList> GetDistrictsList(int id = 0)
        {
            return new DistrictsBLL().GetDistrictsList(id);
        }

        public long GetDuplicateDistrictNameCount(string DistrictName, int DistrictId)
        {
            return new DistrictsBLL().GetDuplicateDistrictNameCount(DistrictName, DistrictId);
        }

        public long GetDuplicateDistrictShortNameCount(string DistrictShortName, int DistrictId)
        {
            return new DistrictsBLL().GetDuplicateDistrictShortNameCount(DistrictShortName, DistrictId);
        }

        public string GetDistrictsRefByID(int id)
        {
            return new DistrictsBLL().GetDistrictsRefByID(id);
        }
    }
}
