// Stand-in for the host's custom report file: a saved report is an XML file in the custom
// reports folder holding its name, description, report type, workspace type and parameters.
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using VALNEVIK.Huxley.API.Entities;

namespace VALNEVIK.Huxley.RF.Data.Models.DataModelsService
{
    [XmlRoot("customreport")]
    public class CustomReport : ICustomReport
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(CustomReport));

        public string ReportName { get; set; }

        public string Description { get; set; }

        public int? ReportType { get; set; }

        /// <summary>
        /// The assembly-qualified name of the report workspace view model.
        /// </summary>
        public string WorkspaceType { get; set; }

        public string ExcelTemplateFilename { get; set; }

        [XmlArrayItem("parameter")]
        public List<CustomReportParameter> Parameters { get; set; } = new List<CustomReportParameter>();

        [XmlIgnore]
        public string FileName { get; set; }

        public void Save(string fileName)
        {
            using (var stream = File.Create(fileName))
            {
                Serializer.Serialize(stream, this);
            }

            FileName = fileName;
        }

        public static CustomReport Load(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                var report = (CustomReport)Serializer.Deserialize(stream);
                report.FileName = fileName;
                return report;
            }
        }
    }

    public class CustomReportParameter
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }
    }
}
