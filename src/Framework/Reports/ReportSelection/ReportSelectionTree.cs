/*
 * Base control for report selection trees. It holds the currently selected report, exposes
 * visibility values derived from the product code and the active company file, and lets its
 * buttons raise ReportSelected or CustomReportSelected through the internal raise methods.
 */
using System.Windows;
using System.Windows.Controls;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.UI.Utilities;
using ProductCode = VALNEVIK.Huxley.API.Configuration.ProductCode;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection
{
    public class ReportSelectionTree : UserControl
    {
        public IReportSelectionRadioButton SelectedReport;

        public event ReportSelectedEventHandler ReportSelected;
        public event CustomReportSelectedEventHandler CustomReportSelected;

        public void UncheckAllItems()
        {
        }

        /// <summary>
        /// Selects the default report.
        /// </summary>
        public void SelectDefaultReport()
        {
            // Only assigns the field from GetDefaultReport; derived trees can override that method
            // to pick another button.
            SelectedReport = GetDefaultReport();
        }

        protected virtual IReportSelectionRadioButton GetDefaultReport()
        {
            // Takes the first ReportSelectionRadioButton found in this control's logical tree.
            return LogicalTreeHelperEx.GetFirstChildrenByType<ReportSelectionRadioButton>(this);
        }

        public Visibility AccountRightBasicsNoVisibility { get; internal set; }

        public virtual Visibility AccountRightStandardPlusNoVisibility
        {
            get
            {
                // Relies on the ordering of ProductCode values: Premier and any code ordered after
                // it count as visible.
                if (RFDataViewModelFactory.ProductProfile.ProductCode >= ProductCode.AccountRightPremier)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public virtual Visibility OnlineInvoicePaymentsVisibility
        {
            get
            {
                return RFApplicationService.UIViewPresenter.ActiveCompanyFile.IsOnlineFile
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }

        public virtual Visibility AccountRightStandardNoVisibility
        {
            get
            {
                // Visible from StandardPlus upward in ProductCode order, so Basics and Standard
                // are collapsed.
                if (RFDataViewModelFactory.ProductProfile.ProductCode >= ProductCode.AccountRightStandardPlus)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public virtual Visibility AccountRightStandardPlusPremierVisibility
        {
            get
            {
                // Lists the three products explicitly rather than comparing order, so Basics and
                // any other code are collapsed.
                if (RFDataViewModelFactory.ProductProfile.ProductCode == ProductCode.AccountRightPremier
                    || RFDataViewModelFactory.ProductProfile.ProductCode == ProductCode.AccountRightStandardPlus
                    || RFDataViewModelFactory.ProductProfile.ProductCode == ProductCode.AccountRightStandard)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        internal void RaiseReportSelectedEvent(ReportTypes selectedReportType, bool runReport, object content = null)
        {
            // With no subscribers the null-conditional call does nothing; content defaults to null
            // when callers omit it.
            ReportSelected?.Invoke(this, new ReportSelectedEventArgs(selectedReportType, runReport, content: content));
        }

        internal void RaiseCustomReportSelectedEvent(ICustomReport customReportFileInfo, bool runReport)
        {
            CustomReportSelected?.Invoke(this,new CustomReportSelectedEventArgs( customReportFileInfo, runReport));
        }
    }
}
