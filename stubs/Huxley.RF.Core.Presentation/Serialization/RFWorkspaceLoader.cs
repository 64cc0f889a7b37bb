// Stand-in for the host's workspace loader: builds the workspace view model that a custom report
// file was saved from, with the parameters it was saved with.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;

namespace VALNEVIK.Huxley.RF.Core.Presentation.Serialization
{
    public interface IRFWorkspaceLoader
    {
        IRFWorkspaceViewModel WorkspaceViewModel { get; }

        void LoadReport(ICustomReport customReport, bool forDisplay);

        void LoadReportDefinitionOnly(ICustomReport customReport);

        void LoadFormDefinitionOnly(ICustomForm customForm);
    }

    public class RFWorkspaceLoader : IRFWorkspaceLoader
    {
        private readonly IRFCompanyDataContext _context;

        public RFWorkspaceLoader()
        {
        }

        public RFWorkspaceLoader(IRFCompanyDataContext context)
        {
            _context = context;
        }

        public IRFWorkspaceViewModel WorkspaceViewModel { get; private set; }

        /// <summary>
        /// A report for display starts without its data, which the viewer then refreshes; one
        /// for printing loads it when bound.
        /// </summary>
        public void LoadReport(ICustomReport customReport, bool forDisplay)
        {
            LoadReportDefinitionOnly(customReport);
            if (WorkspaceViewModel is ReportWorkspaceViewModel report)
            {
                report.DataParameters.RunWithNoData = forDisplay;
            }
        }

        /// <summary>
        /// Leaves no workspace for a report that is not a saved custom report file; a report the
        /// host names is found among the saved ones by its name.
        /// </summary>
        public void LoadReportDefinitionOnly(ICustomReport customReport)
        {
            var saved = (customReport as CustomReport) ?? (customReport == null ? null : RFDataViewModelFactory.GetCustomReportByName(customReport.ReportName) as CustomReport);
            var type = saved?.WorkspaceType == null ? null : Type.GetType(saved.WorkspaceType);
            if (type == null)
            {
                WorkspaceViewModel = null;
                return;
            }

            var parameters = new RFDataParameterCollection();
            foreach (var parameter in saved.Parameters)
            {
                parameters[parameter.Name] = parameter.Value;
            }

            var report = (ReportWorkspaceViewModel)Activator.CreateInstance(type, _context, parameters);
            report.ReportType = (ReportTypes)saved.ReportType.GetValueOrDefault();
            report.ExcelTemplateFilename = saved.ExcelTemplateFilename;
            report.CustomName = saved.ReportName;
            report.CustomDescription = saved.Description;
            WorkspaceViewModel = report;
        }

        /// <summary>
        /// A custom form's design names the form workspace it was saved from.
        /// </summary>
        public void LoadFormDefinitionOnly(ICustomForm customForm)
        {
            var design = XElement.Load(new MemoryStream(customForm.FormData.ToArray()));
            var type = Type.GetType((string)design.Attribute("workspace"));
            WorkspaceViewModel = type == null ? null : (IRFWorkspaceViewModel)Activator.CreateInstance(type, (RFDataParameterCollection)null);
        }
    }
}