// Stand-ins for the host report library's gstsalestax report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.GSTReports;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.GstSalesTax
{
    public class GstCollectedAdjustmentWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public GstCollectedAdjustmentWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new GstCollectedAdjustmentDataViewModel())
        {
        }
    }

    public class GstDetailAccrualWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public GstDetailAccrualWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new GstDetailAccrualDataViewModel())
        {
        }
    }

    public class GstDetailCashWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public GstDetailCashWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new GstDetailCashDataViewModel())
        {
        }
    }

    public class GstDetailDebitNotesAndCreditNotesWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public GstDetailDebitNotesAndCreditNotesWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new GstDetailDebitNotesAndCreditNotesDataViewModel())
        {
        }
    }

    public class GstPaidAdjustmentWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public GstPaidAdjustmentWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new GstPaidAdjustmentDataViewModel())
        {
        }
    }

    public class GstSummaryAccrualWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public GstSummaryAccrualWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new GstSummaryAccrualDataViewModel())
        {
        }
    }

    public class GstSummaryCashWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public GstSummaryCashWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new GstSummaryCashDataViewModel())
        {
        }
    }

    public class TaxAmountVarianceWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public TaxAmountVarianceWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new TaxAmountVarianceDataViewModel())
        {
        }
    }

    public class TaxInformationReconciliationDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public TaxInformationReconciliationDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new TaxInformationReconciliationDetailDataViewModel())
        {
        }
    }

    public class TaxInformationReconciliationSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public TaxInformationReconciliationSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new TaxInformationReconciliationSummaryDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.GSTReports
{
    public class GstCollectedAdjustmentDataViewModel : ReportDataViewModel
    {
    }

    public class GstDetailAccrualDataViewModel : ReportDataViewModel
    {
    }

    public class GstDetailCashDataViewModel : ReportDataViewModel
    {
    }

    public class GstDetailDebitNotesAndCreditNotesDataViewModel : ReportDataViewModel
    {
    }

    public class GstPaidAdjustmentDataViewModel : ReportDataViewModel
    {
    }

    public class GstSummaryAccrualDataViewModel : ReportDataViewModel
    {
    }

    public class GstSummaryCashDataViewModel : ReportDataViewModel
    {
    }

    public class TaxAmountVarianceDataViewModel : ReportDataViewModel
    {
    }

    public class TaxInformationReconciliationDetailDataViewModel : ReportDataViewModel
    {
    }

    public class TaxInformationReconciliationSummaryDataViewModel : ReportDataViewModel
    {
    }
}
