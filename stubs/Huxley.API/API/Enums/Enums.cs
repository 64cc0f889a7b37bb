// Stand-in for the host's API enums that the framework names.
using System.Xml.Serialization;

namespace VALNEVIK.Huxley.API.Enums
{
    public enum ReportGroups
    {
        NoGroup,
        [XmlIgnore] Undefined = NoGroup,
        Accounts,
        Banking,
        Gst,
        Sales,
        TimeBilling,
        Purchases,
        Payroll,
        Inventory,
        Card,
        CustomReports
    }

    public enum ReportBatchPeriod
    {
        January,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December,
        Q1,
        Q2,
        Q3,
        Q4,
        FullYear
    }

    public enum SystemEntitlementId
    {
        ARRDIL,
        ARRDER,
        ARRDIP,
        ARRDIS,
        ARRDPL,
        ARRDPR,
        ARRDPP,
        ARRDPS,
        ARRDFL,
        ARRDFR
    }

    public enum EntitlementCheckResult
    {
        NotFound,
        Found
    }

    public enum CompanyDefaultFormType
    {
        ContinuousForms,
        BankCheques,
        LoansPayRcv,
        JobCheques,
        SingleJobCheque,
        IncSIPLN,
        IncIIPRE,
        IncPIPLN,
        IncTIPLN,
        IncSPSPL,
        IncPSIPL,
        IncPSPPL,
        Shipping64Labels,
        Shipping99Labels,
        Shipping24Labels,
        Shipping21Labels,
        Mailing14Labels,
        SingleEtpReport,
        PaySlipSummary,
        IncSPPLN,
        IncIPPLN,
        IncPPPLN,
        CashReceipts,
        PayBills,
        SpendMoney,
        CreditRefunds,
        MPSMonthlyStatement,
        MPSActivityStatement
    }
}
