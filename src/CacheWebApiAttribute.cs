/*
 * Web API action filter that runs after each successful action and sets the response's
 * Cache-Control header. Clients may then keep the response privately for a short time, and must
 * revalidate it once it expires.
 */
using System;
using System.Web.Http;
using System.Net.Http.Headers;
using System.Web.Http.Filters;



namespace EDMSAPI
{
    public class CacheWebApiAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuted(HttpActionExecutedContext filterContext)
        {
            // When an action throws, Response is null and the error passes on unchanged.
            if (filterContext.Response == null)
                return;
            var headers = filterContext.Response.Headers;
                // The header carries private, must-revalidate and max-age=3. Private keeps shared
                // caches from storing the response.
                var cachecontrol = new CacheControlHeaderValue
                {
                    MaxAge = TimeSpan.FromSeconds(Duration),  
                    MustRevalidate = true,
                    Private = true
                };
               
                headers.CacheControl = cachecontrol;            
        }

        /// <summary>
        /// Fixed at three seconds, because no constructor or property sets it.
        /// </summary>
        private int Duration = 3; //In seconds
    }
}
