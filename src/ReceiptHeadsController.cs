namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Over HTTP: each action hands on to the ReceiptHeadsBLL method of the same name. Put inserts and
    /// Post updates; both answer 400 with the model errors or the EdmsValidation list, else 200 with
    /// the saved receipt head.
    /// </summary>
    [Authorize]
    public class ReceiptHeadsController : ApiController
    {
        public HttpResponseMessage PutReceiptHeads(ReceiptHeads ReceiptHeads)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new ReceiptHeadsBLL().PutReceiptHeads(ReceiptHeads);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, ReceiptHeads);
        }

        public HttpResponseMessage PostReceiptHeads(ReceiptHeads ReceiptHeads)
        {
            if (!ModelState.IsValid)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
            List<EdmsValidation> lsterr = new ReceiptHeadsBLL().PostReceiptHeads(ReceiptHeads);
            if (lsterr.Count > 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, lsterr);
            return Request.CreateResponse(HttpStatusCode.OK, ReceiptHeads);
        }

        public HttpResponseMessage DeleteReceiptHeads(int id)
        {
            return new ReceiptHeadsBLL().DeleteReceiptHeads(id);
        }

        public IEnumerable<ReceiptHeads> GetReceiptHeads(int id = 0)
        {
            return new ReceiptHeadsBLL().GetReceiptHeads(id);
        }

        public IEnumerable<ReceiptHeadsList> GetReceiptHeadsList(int id = 0)
        {
            return new ReceiptHeadsBLL().GetReceiptHeadsList(id);
        }
    }
}
