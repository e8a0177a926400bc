namespace EDMSAPI
{
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    /// <summary>
    /// Grid columns over HTTP: GetGridColumns takes a comma list of field names.
    /// </summary>
    [Authorize]
    public class GridColumnsController : ApiController
    {
        public IEnumerable<GridColumns> GetGridColumns(string GridColumName)
        {
            return new GridColumnsBLL().GetGridColumns(GridColumName);
        }
    }
}
