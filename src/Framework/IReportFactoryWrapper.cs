/*
 * Declares what this framework calls on a reports implementation: closing, showing, hiding and
 * counting its windows, providing report and form factories, initialising with a view presenter,
 * and running a report by type with optional parameters.
 */
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.Reports;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.RF.Framework
{
    /// <summary>
    /// interface to be implemented by Reports project
    /// </summary>
    public interface IReportFactoryWrapper
    {
        void CloseWindows();
        void ShowWindows();
        void HideWindows();

        IReportsFactory GetReportsFactory();
        IFormsFactory GetFormsFactory();

        void Initalise(IUIViewPresenter uIViewPresenter);

        int GetCurrentlyOpenedWindowsCount();

        void RunReport(ReportTypes reportType, RFDataParameterCollection dataParms = null);

    }
}
