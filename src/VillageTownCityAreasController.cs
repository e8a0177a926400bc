namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the VillageTownCityAreasBLL method of the same name. Put
    /// inserts and Post updates; both answer 400 with the model errors or the EdmsValidation list, else
    /// 200 with the saved area.
    /// </summary>
    [Authorize]
    public class VillageTownCityAreasController : ApiController
    {
        public HttpResponseMessage PutVillageTownCityAreas(VillageTownCityAreas VillageTownCityAreas)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new VillageTownCityAreasBLL().PutVillageTownCityAreas(VillageTownCityAreas);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, VillageTownCityAreas);
        }

        public HttpResponseMessage PostVillageTownCityAreas(VillageTownCityAreas VillageTownCityAreas)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new VillageTownCityAreasBLL().PostVillageTownCityAreas(VillageTownCityAreas);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, VillageTownCityAreas);
        }

        public HttpResponseMessage DeleteVillageTownCityAreas(int id)
        {
            return new VillageTownCityAreasBLL().DeleteVillageTownCityAreas(id);
        }

        public IEnumerable<VillageTownCityAreas> GetVillageTownCityAreas(int id = 0)
        {
            return new VillageTownCityAreasBLL().GetVillageTownCityAreas(id);
        }

        /// <summary>
        /// The areas of the village, city or town whose id is given; 0 lists them all.
        /// </summary>
        public IEnumerable<VillageTownCityAreasList> GetVillageTownCityAreasList(int id = 0)
        {
            return new VillageTownCityAreasBLL().GetVillageTownCityAreasList(id);
        }
    }
}
