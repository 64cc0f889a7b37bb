// Stand-in for the host's payroll report period enum.
namespace VALNEVIK.Huxley.UI.API.Enums
{
    public enum PayrollReportPeriod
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
}
