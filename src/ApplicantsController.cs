/*
 * Exposes the applicant operations as Web API actions, and the Authorize attribute requires an
 * authenticated caller. Writes pass two gates in order: the annotation checks in ModelState, then
 * the duplicate-number list from ApplicantsBLL. Reads and deletes return whatever the BLL returns,
 * and BLL exceptions are not caught here.
 */
namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the ApplicantsBLL method of the same name. Put inserts and
    /// Post updates; both answer 400 with the model errors or the EdmsValidation list, else 200 with
    /// the saved applicant.
    /// </summary>
    [Authorize]
    public class ApplicantsController : ApiController
    {
        public HttpResponseMessage PutApplicants(Applicants Applicants)
        {
            // ModelState is checked first, so a request that fails ApplicantName's annotations
            // never reaches ApplicantsBLL.
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new ApplicantsBLL().PutApplicants(Applicants);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            // Applicants now carries the ApplicantId that the insert returned.
            return Request.CreateResponse(HttpStatusCode.OK, Applicants);
        }

        public HttpResponseMessage PostApplicants(Applicants Applicants)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new ApplicantsBLL().PostApplicants(Applicants);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Applicants);
        }

        /// <summary>
        /// Deletes with no reference guard, unlike cast categories, and the BLL builds the 200
        /// response itself.
        /// </summary>
        public HttpResponseMessage DeleteApplicants(long id)
        {
            return new ApplicantsBLL().DeleteApplicants(id);
        }

        public IEnumerable<Applicants> GetApplicants(long ApplicantId = 0, int VillCityTownId = 0, string ApplicantName = "")
        {
            return new ApplicantsBLL().GetApplicants(ApplicantId, VillCityTownId, ApplicantName);
        }

        public IEnumerable<Applicants> GetApplicantsList(string ApplicantType = "", bool ForPowConn = false, long ApplicantId = 0, bool ForConnTransfer = false)
        {
            return new ApplicantsBLL().GetApplicantsList(ApplicantType, ForPowConn, ApplicantId, ForConnTransfer);
        }

        /// <summary>
        /// The route's id is the ApplicantId, yet the result is still a list.
        /// </summary>
        public IEnumerable<Applicants> GetApplicantsByNumber(long id)
        {
            return new ApplicantsBLL().GetApplicantsByNumber(id);
        }

        public IEnumerable<Applicants> GetApplicantsDetailsByNameAndVillage(string ApplicantName, long MemShipNo, int VillCityTownId)
        {
            return new ApplicantsBLL().GetApplicantsDetailsByNameAndVillage(ApplicantName, MemShipNo, VillCityTownId);
        }

        public IEnumerable<Applicants> GetApplicantsSuppliersList()
        {
            return new ApplicantsBLL().GetApplicantsSuppliersList();
        }
    }
}
