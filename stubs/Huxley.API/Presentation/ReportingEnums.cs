// Stand-ins for the host's reporting enums that the report workspace generator and the reports
// factory write into report parameters.
namespace VALNEVIK.Huxley.API
{
    public enum TransactionType
    {
        RecurringSale,
        RecurringPurchase
    }
}

namespace VALNEVIK.Huxley.API.Utility
{
    public enum TaxCodeTypes
    {
        AllTaxCodes
    }
}

namespace VALNEVIK.Huxley.RF.API.Forms
{
    public enum BusinessEventOfType
    {
        SalesOrder,
        PurchaseOrder
    }
}

namespace VALNEVIK.Huxley.Presentation.API.Reporting.Reports.Accounts
{
    public enum SourceJournalTypes
    {
        NoSource,
        General,
        Checkbook,
        Deposit,
        Inventory,
        Purchase,
        Sale
    }
}

namespace VALNEVIK.Huxley.Presentation.API.Reporting.Reports.Payroll
{
    public enum Period13Options
    {
        On
    }
}

namespace VALNEVIK.Huxley.Presentation.API.Reporting.Reports.TimeBilling
{
    public enum ActivityType
    {
        All,
        TimeBilling
    }
}

namespace VALNEVIK.Huxley.Presentation.API.Reporting.Reports.Cards
{
    public enum RecurringOffice
    {
        RecurringChecks,
        RecurringDeposits,
        RecurringMemorisedTransactions,
        RecurringTimesheets,
        RecurringSales,
        RecurringPurchases
    }
}
