/*
 * Exposes RFFactory's static entry points as an instance of IReportFactoryWrapper. Callers reach
 * the report and form factories, window hide, show and close, and the open-window count through an
 * interface. Each member forwards straight to RFFactory and caches nothing.
 */
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.API;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;

namespace VALNEVIK.Huxley.RF.Framework
{
    // NOTE: This class exists to break dependency of RF Framework and Reportlibrary.
    public class ReportFactoryWrapper : IReportFactoryWrapper
    {
        public void CloseWindows()
        {
            RFFactory.CloseAllRFWindows(true);
        }

        public VALNEVIK.Huxley.RF.API.FormTemplates.IFormsFactory GetFormsFactory()
        {
            return RFFactory.GetFormsFactory();
        }

        public VALNEVIK.Huxley.RF.API.Reports.IReportsFactory GetReportsFactory()
        {
            return RFFactory.GetReportsFactory();
        }

        public void HideWindows()
        {
            RFFactory.HideWindows();
        }

        /// <summary>
        /// Must run before any factory call, because RFFactory throws InvalidOperationException
        /// while no presenter is set.
        /// </summary>
        public void Initalise(VALNEVIK.Huxley.UI.API.Base.IUIViewPresenter uIViewPresenter)
        {
            RFFactory.Initialise(uIViewPresenter);
        }

        public void ShowWindows()
        {
            RFFactory.ShowWindows();
        }

        public int GetCurrentlyOpenedWindowsCount()
        {
            return RFFactory.CurrentlyOpenedWindowsCount;
        }

        /// <summary>
        /// Builds a new reports factory with its own company data context for every call, then runs
        /// the report on it.
        /// </summary>
        public void RunReport(ReportTypes reportType, RFDataParameterCollection dataParams)
        {
            GetReportsFactory().RunReport(reportType, dataParams);
        }
    }
}
