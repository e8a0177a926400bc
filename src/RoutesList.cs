/*
 * Slim route view holding only RouteId, RouteCode and RouteName, without any of the validation
 * attributes or the audit fields that Routes carries.
 */
using System.Web;

namespace  EDMSAPI
{

    public class RoutesList
    {
        private int RouteId1;
        private string strRouteCode;
        private string strRouteName;
        public int RouteId
        {
            get { return RouteId1; }
            set { RouteId1 = value; }
        }
        public string RouteCode
		{
			get
			{
				return strRouteCode;
            }
			set
			{
                strRouteCode = value;
            }
		}
        public string RouteName
		{
			get
			{
				return strRouteName;
            }
			set
			{
                strRouteName = value;
            }
		}
    }
}
