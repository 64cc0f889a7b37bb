// Stand-in for the host's ribbon command names and command service.
namespace VALNEVIK.Huxley.RF.API.Core.Commands
{
    public static class RFRibbonCommandName
    {
        public const string Print = "Print";
        public const string Exit = "Exit";
        public const string Zoom100p = "Zoom100p";
        public const string ZoomOnePage = "ZoomOnePage";
        public const string ZoomTwoPages = "ZoomTwoPages";
        public const string ZoomPageWidth = "ZoomPageWidth";
        public const string NextPage = "NextPage";
        public const string PreviousPage = "PreviousPage";
        public const string AppManagerReportPreviewFormPrint = "AppManagerReportPreviewFormPrint";
        public const string AppManagerReportPreviewFormClose = "AppManagerReportPreviewFormClose";
        public const string AppManagerReportPreviewFormZoom100 = "AppManagerReportPreviewFormZoom100";
        public const string AppManagerReportPreviewFormZoomOnePage = "AppManagerReportPreviewFormZoomOnePage";
        public const string AppManagerReportPreviewFormZoomTwoPages = "AppManagerReportPreviewFormZoomTwoPages";
        public const string AppManagerReportPreviewFormZoomPageWidth = "AppManagerReportPreviewFormZoomPageWidth";
        public const string AppManagerReportPreviewFormZoomNextPage = "AppManagerReportPreviewFormZoomNextPage";
        public const string AppManagerReportPreviewFormZoomPreviousPage = "AppManagerReportPreviewFormZoomPreviousPage";
    }
}

namespace VALNEVIK.Huxley.RF.API.Core.Services
{
    /// <summary>
    /// The commands a workspace's ribbon and dialogs run.
    /// </summary>
    public interface IRFCommandService
    {
    }
}
