/*
 * Declares how a report workspace view model is built from a service context and report type, with
 * data parameters, a batch flag and a DataParamManipulator.
 */
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Reports.ViewModels;
using VALNEVIK.Huxley.RF.Framework.Reports.Batchs;
namespace VALNEVIK.Huxley.RF.Framework.Reports
{
    public interface IReportWorkspaceGenerator
    {
        IReportWorkspaceViewModel GetReportWorkspaceViewModel(IRFServiceContext context, ReportTypes reportType, RFDataParameterCollection dataParms, bool isRptBatchOn, DataParamManipulator dpm);
    }
}
