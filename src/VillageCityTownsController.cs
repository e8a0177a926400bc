/*
 * Each action creates its own VillageCityTownsBLL and passes its arguments straight through, so
 * requests share no state here and only authenticated callers are served. Put and Post stop at the
 * first stage that fails: model binding, then the BLL's validation list, and only after both do
 * they answer 200. The two list reads turn a null command-area filter into an empty string before
 * calling the BLL.
 */
namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the VillageCityTownsBLL method of the same name. Put inserts
    /// and Post updates; both answer 400 with the model errors or the EdmsValidation list, else 200
    /// with the saved village, city or town.
    /// </summary>
    [Authorize]
    public class VillageCityTownsController : ApiController
    {
        public HttpResponseMessage PutVillageCityTowns(VillageCityTowns VillageCityTowns)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            // An empty list from the BLL is the only success signal; a null list would throw at
            // Count.
            List<EdmsValidation> lsterr = new VillageCityTownsBLL().PutVillageCityTowns(VillageCityTowns);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, VillageCityTowns);
        }

        public HttpResponseMessage PostVillageCityTowns(VillageCityTowns VillageCityTowns)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new VillageCityTownsBLL().PostVillageCityTowns(VillageCityTowns);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, VillageCityTowns);
        }

        /// <summary>
        /// The BLL builds the whole response, so its status and body pass straight through.
        /// </summary>
        public HttpResponseMessage DeleteVillageCityTowns(int id)
        {
            return new VillageCityTownsBLL().DeleteVillageCityTowns(id);
        }

        /// <summary>
        /// An empty VillCityTownWithinCommandArea, like a missing one, filters nothing.
        /// </summary>
        public IEnumerable<VillageCityTowns> GetVillageCityTowns(int VillCityTownId = 0, string VillCityTownWithinCommandArea = "")
        {
            // The default covers only an absent parameter; ?? also maps a bound null to "", so the
            // BLL always receives a string.
            return new VillageCityTownsBLL().GetVillageCityTowns(VillCityTownId, VillCityTownWithinCommandArea ?? "");
        }

        public IEnumerable<VillageCityTownsList> GetVillageCityTownsList(int VillCityTownId = 0, string VillCityTownWithinCommandArea = "")
        {
            // This uses the same null-to-empty mapping as GetVillageCityTowns but returns the
            // VillageCityTownsList shape from the BLL's list method.
            return new VillageCityTownsBLL().GetVillageCityTownsList(VillCityTownId, VillCityTownWithinCommandArea ?? "");
        }

        /// <summary>
        /// Neither argument has a default, so both the name and the id must be in the request for
        /// this action to be selected.
        /// </summary>
        public long GetDuplicateVillCityTownNameCount(string VillCityTownName, int VillCityTownId)
        {
            return new VillageCityTownsBLL().GetDuplicateVillCityTownNameCount(VillCityTownName, VillCityTownId);
        }

        /// <summary>
        /// The short name is counted by a separate BLL call from the name count above, with the
        /// same id passed along.
        /// </summary>
        public long GetDuplicateVillCityTownShortNameCount(string VillCityTownShortName, int VillCityTownId)
        {
            return new VillageCityTownsBLL().GetDuplicateVillCityTownShortNameCount(VillCityTownShortName, VillCityTownId);
        }
    }
}
