namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the TalukasBLL method of the same name. Put inserts and Post
    /// updates; both answer 400 with the model errors or the EdmsValidation list, else 200 with the
    /// saved taluka.
    /// </summary>
    [Authorize]
    public class TalukasController : ApiController
    {
        public HttpResponseMessage PutTalukas(Talukas Talukas)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new TalukasBLL().PutTalukas(Talukas);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Talukas);
        }

        public HttpResponseMessage PostTalukas(Talukas Talukas)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new TalukasBLL().PostTalukas(Talukas);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, Talukas);
        }

        /// <summary>
        /// A taluka that is in use is not deleted: 400 with the guard's message.
        /// </summary>
        public HttpResponseMessage DeleteTalukas(int id)
        {
            TalukasBLL objTalukasBLL = new TalukasBLL();
            string strMessage = objTalukasBLL.GetTalukaRefByID(id);
            if (strMessage != "")
                return Request.CreateResponse(HttpStatusCode.BadRequest, strMessage);
            return objTalukasBLL.DeleteTalukas(id);
        }

        public IEnumerable<Talukas> GetTalukas(int id = 0)
        {
            return new TalukasBLL().GetTalukas(id);
        }

        public IEnumerable<TalukasList> GetTalukasList(int id = 0)
        {
            return new TalukasBLL().GetTalukasList(id);
        }

        public long GetDuplicateTalukaNameCount(string TalukaName, int TalukaId)
        {
            return new TalukasBLL().GetDuplicateTalukaNameCount(TalukaName, TalukaId);
        }

        public long GetDuplicateTalukaShortNameCount(string TalukaShortName, int TalukaId)
        {
            return new TalukasBLL().GetDuplicateTalukaShortNameCount(TalukaShortName, TalukaId);
        }

        public string GetTalukaRefByID(int id)
        {
            return new TalukasBLL().GetTalukaRefByID(id);
        }
    }
}
