using System;
using System.Web.Http;
using System.Net.Http.Headers;
using System.Web.Http.Filters;



namespace EDMSAPI
{
    public class CacheWebApiAttribute : ActionFilterAttribute
    {
        /// <summary>
        /// Every response is marked private, may be cached for Duration seconds, and must then be
        /// revalidated.
        /// </summary>
        public override void OnActionExecuted(HttpActionExecutedContext filterContext)
        {
            // This expects a response object. When an action throws, Response can be null.
            var headers = filterContext.Response.Headers;
                var cachecontrol = new CacheControlHeaderValue
                {
                    MaxAge = TimeSpan.FromSeconds(Duration),  
                    MustRevalidate = true,
                    Private = true
                };
               
                headers.CacheControl = cachecontrol;            
        }

        private int Duration = 3; //In secnds
    }
}
