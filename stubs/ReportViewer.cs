// Stand-in for Syncfusion.EJ.ReportViewer (a report renderer that needs a paid licence): it loads
// the report definition that the viewer asks for and answers with what the file declares, its
// name and its data sets with their fields; it renders nothing.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Syncfusion.EJ.ReportViewer
{
    public interface IReportController
    {
        void OnInitReportOptions(ReportViewerOptions reportOption);
        void OnReportLoaded(ReportViewerOptions reportOption);
    }

    public class ReportModel
    {
        public string ReportPath { get; set; }
    }

    public class ReportViewerOptions
    {
        public ReportModel ReportModel { get; } = new ReportModel();
    }

    public static class ReportHelper
    {
        private static readonly ConcurrentDictionary<string, object> Loaded = new ConcurrentDictionary<string, object>();

        public static object ProcessReport(Dictionary<string, object> jsonResult, IReportController controller)
        {
            object reportPath;
            jsonResult.TryGetValue("reportPath", out reportPath);
            var options = new ReportViewerOptions();
            options.ReportModel.ReportPath = reportPath as string;
            controller.OnInitReportOptions(options);
            XDocument report = XDocument.Load(options.ReportModel.ReportPath);
            controller.OnReportLoaded(options);

            string key = Guid.NewGuid().ToString("N");
            var loaded = new Dictionary<string, object>
            {
                { "key", key },
                { "reportName", Path.GetFileNameWithoutExtension(options.ReportModel.ReportPath) },
                { "dataSets", report.Descendants().Where(e => e.Name.LocalName == "DataSet").Select(dataSet => new Dictionary<string, object>
                    {
                        { "name", (string)dataSet.Attribute("Name") },
                        { "fields", dataSet.Descendants().Where(e => e.Name.LocalName == "Field").Select(field => (string)field.Attribute("Name")).ToList() }
                    }).ToList() }
            };
            Loaded[key] = loaded;
            return loaded;
        }

        /// <summary>
        /// resourcetype and isPrint are ignored: a known key gives back what ProcessReport stored
        /// and anything else gives null, where Syncfusion's helper returns the resource asked for.
        /// </summary>
        public static object GetResource(string key, string resourcetype, bool isPrint)
        {
            object loaded;
            return key != null && Loaded.TryGetValue(key, out loaded) ? loaded : null;
        }
    }
}
