namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// States over HTTP: each action hands on to the StatesBLL method of the same name. Put inserts
    /// and Post updates; both answer 400 with the model errors or the EdmsValidation list, else 200
    /// with the saved state.
    /// </summary>
    [Authorize]
    public class StatesController : ApiController
    {
        public HttpResponseMessage PutStates(States States)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new StatesBLL().PutStates(States);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, States);
        }

        public HttpResponseMessage PostStates(States States)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new StatesBLL().PostStates(States);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, States);
        }

        /// <summary>
        /// A state that districts use is not deleted: 400 with the guard's message.
        /// </summary>
        public HttpResponseMessage DeleteStates(int id)
        {
            StatesBLL objStatesBLL = new StatesBLL();
            string strMessage = objStatesBLL.GetStatesRefByID(id);
            if (strMessage != "")
                return Request.CreateResponse(HttpStatusCode.BadRequest, strMessage);
            return objStatesBLL.DeleteStates(id);
        }

        public IEnumerable<States> GetStates(int id = 0)
        {
            return new StatesBLL().GetStates(id);
        }

        public IEnumerable<StatesList> GetStatesList(int id = 0)
        {
            return new StatesBLL().GetStatesList(id);
        }

        public long GetDuplicateStateNameCount(string StateName, int StateId)
        {
            return new StatesBLL().GetDuplicateStateNameCount(StateName, StateId);
        }

        public long GetDuplicateStateShortNameCount(string StateShortName, int StateId)
        {
            return new StatesBLL().GetDuplicateStateShortNameCount(StateShortName, StateId);
        }

        public string GetStatesRefByID(int id)
        {
            return new StatesBLL().GetStatesRefByID(id);
        }
    }
}
