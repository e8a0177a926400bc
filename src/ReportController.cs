using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Http;
using Syncfusion.EJ.ReportViewer;

namespace EDMSAPI
{
    public class ReportController : ApiController, IReportController
    {
        // Report controller methods
        #region Default Method

        /// <summary>
        /// Method will be called when initialize the report options before start processing request like export start, process start, etc.,
        /// </summary>
        /// <param name="jsonResult">Report Viewer  option parameter get in server side when processing request </param>
        /// <returns></returns>
        public object PostReportAction(Dictionary<string, object> jsonResult)
        {
            return ReportHelper.ProcessReport(jsonResult, this);
        }

        /// <summary>
        /// Get image resource from the specific path
        /// </summary>
        /// <param name="key">Resource key</param>
        /// <param name="resourcetype">Resource type</param>
        /// <param name="isPrint">Is print</param>
        /// <returns></returns>
        [AcceptVerbs("GET")]
        [ActionName("GetResource")]
        public object GetResource(string key, string resourcetype, bool isPrint)
        {
            return ReportHelper.GetResource(key, resourcetype, isPrint);
        }

        /// <summary>
        /// Method will be called when initialize the options
        /// </summary>
        /// <param name="reportOption">Report Viewer option values like report type, report path, controller action and web api url.</param>
        public void OnInitReportOptions(ReportViewerOptions reportOption)
        {
            // The report path comes from the client request, so it is confined to the Reports
            // folder before the viewer loads the file.
            string reportsFolder = HttpContext.Current.Server.MapPath("~/Reports/");
            reportOption.ReportModel.ReportPath = ResolveReportPath(reportsFolder, reportOption.ReportModel.ReportPath);
        }

        /// <summary>
        /// Method will be called when successfully report is loaded
        /// </summary>
        /// <param name="reportOption">Report Viewer option values like report type, report path, controller action and web api url.</param>
        public void OnReportLoaded(ReportViewerOptions reportOption)
        {
        }

        /*----- This part is used to get the report path in Syncfusion reports based value----*/
        public static string GetReportPath(string path)
        {
            string filePath = HttpContext.Current.Request.PhysicalApplicationPath;
            // Gives the same checks as OnInitReportOptions, rooted at the application's physical
            // path.
            filePath = ResolveReportPath(filePath + "\\Reports\\", path);
            return filePath;
        }

        /// <summary>
        /// Turns a relative report name into a full path and rejects any that leave the folder.
        /// Example: with root C:\app\Reports\, "Sales.rdl" gives C:\app\Reports\Sales.rdl, while
        /// "..\Web.config" gives C:\app\Web.config and fails with HTTP 400.
        /// </summary>
        private static string ResolveReportPath(string reportsFolder, string path)
        {
            string root = Path.GetFullPath(reportsFolder);
            // The trailing separator keeps a sibling folder such as C:\app\ReportsOld from passing
            // the prefix test.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            // A null path becomes the Reports folder itself; an absolute path replaces the root in
            // Combine and is then caught by the prefix check.
            string fullPath = Path.GetFullPath(Path.Combine(root, path ?? string.Empty));
            // Windows paths ignore case, so the comparison does too.
            if (!fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new HttpException(400, "Invalid report path.");
            return fullPath;
        }
        #endregion

    }
}
