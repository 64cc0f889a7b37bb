/*
 * Turns a report batch period into a concrete date range inside the selected fiscal year, plus the
 * matching payroll period value. All the work happens in the constructor. It builds the start date
 * of each of the twelve fiscal months, then picks one month or a span of months. Periods it does
 * not handle leave FromDate and ToDate null.
 */
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.UI.API.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace VALNEVIK.Huxley.RF.Framework.Reports.Batchs
{
  public class DataParamManipulator
  {
    /// <summary>
    /// Kept only so PeriodType can map the same period later.
    /// </summary>
    private VALNEVIK.Huxley.API.Enums.ReportBatchPeriod _reportBatchPeriod;

    public DateTime? FromDate { get; set; }

    public DateTime? ToDate { get; set; }

    /// <summary>
    /// Maps by matching name. Any other batch period returns -1 cast to PayrollReportPeriod, so
    /// callers should check before use.
    /// </summary>
    public PayrollReportPeriod PeriodType
    {
      get
      {
        switch (this._reportBatchPeriod)
        {
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.January:
            return PayrollReportPeriod.January;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.February:
            return PayrollReportPeriod.February;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.March:
            return PayrollReportPeriod.March;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.April:
            return PayrollReportPeriod.April;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.May:
            return PayrollReportPeriod.May;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.June:
            return PayrollReportPeriod.June;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.July:
            return PayrollReportPeriod.July;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.August:
            return PayrollReportPeriod.August;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.September:
            return PayrollReportPeriod.September;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.October:
            return PayrollReportPeriod.October;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.November:
            return PayrollReportPeriod.November;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.December:
            return PayrollReportPeriod.December;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.Q1:
            return PayrollReportPeriod.Q1;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.Q2:
            return PayrollReportPeriod.Q2;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.Q3:
            return PayrollReportPeriod.Q3;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.Q4:
            return PayrollReportPeriod.Q4;
          case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.FullYear:
            return PayrollReportPeriod.FullYear;
          default:
            return (PayrollReportPeriod)(-1);
        }
      }
    }

    public DataParamManipulator(VALNEVIK.Huxley.API.Enums.ReportBatchPeriod period)
    {
      this._reportBatchPeriod = period;
      int fiscalYear = VALNEVIK.Huxley.RF.Data.Models.DataModelsService.RFDataViewModelFactory.GetFiscalYear();
      DateTime date = VALNEVIK.Huxley.RF.Data.Models.DataModelsService.RFDataViewModelFactory.CurrentFinancialYearStartDate;
      // Moves the current financial year's start by the number of years between the selected
      // fiscal year and the current one. For example, a difference of -1 moves a 1 July start back
      // one year.
      DateTime startDate = date.AddYears(fiscalYear - VALNEVIK.Huxley.RF.Data.Models.DataModelsService.RFDataViewModelFactory.CurrentFinancialYear);
      DateTime monthStart = startDate;
      // Key is the fiscal month index (1 to 12) and the value is that month's first day. With a 1
      // July start, key 1 is 1 July and key 12 is the following 1 June.
      Dictionary<int, DateTime> fiscalYearStartDateDict = new Dictionary<int, DateTime>(12);
      for (int index = 1; index <= 12; ++index)
      {
        fiscalYearStartDateDict.Add(index, monthStart);
        monthStart = monthStart.AddMonths(1);
      }
                switch (period)
                {
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.January:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.February:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.March:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.April:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.May:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.June:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.July:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.August:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.September:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.October:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.November:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.December:
                    // The enum name is compared with month names from the en-US culture (LCID
                    // 1033), so the match does not depend on the user's locale. If no name
                    // matches, month stays 1.
                    CultureInfo cultureInfo = CultureInfo.GetCultureInfo(1033);
                    string name = period.ToString();
                    int month = 1;
                    for (int index = 1; index <= 12; ++index)
                    {
                        if (name == new DateTime(2000, index, 1).ToString("MMMM", cultureInfo))
                        {
                            month = index;
                            break;
                        }
                    }
                    // Finds the fiscal month whose calendar month matches, so January resolves to
                    // the January inside the fiscal year. With a July 2022 start, that is 1
                    // January 2023, not 2022.
                    KeyValuePair<int, DateTime> keyValuePair = fiscalYearStartDateDict.First(i => i.Value.Month == month);
                    this.FromDate = keyValuePair.Value;
                    // The end is the last second of that month, e.g. 31 January 2023 23:59:59.
                    this.ToDate = this.FromDate.Value.AddMonths(1).AddSeconds(-1.0);
                    return;
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.Q1:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.Q2:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.Q3:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.Q4:
                case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.FullYear:
                    // Quarters count fiscal months, not calendar months. With a 1 July start, Q1
                    // runs from 1 July to 30 September 23:59:59. FullYear keeps the defaults 1 and
                    // 12, so it covers the whole fiscal year.
                    int firstMonth = 1;
                    int lastMonth = 12;
                    switch (period)
                    {
                        case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.Q1:
                            firstMonth = 1;
                            lastMonth = 3;
                            break;
                        case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.Q2:
                            firstMonth = 4;
                            lastMonth = 6;
                            break;
                        case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.Q3:
                            firstMonth = 7;
                            lastMonth = 9;
                            break;
                        case VALNEVIK.Huxley.API.Enums.ReportBatchPeriod.Q4:
                            firstMonth = 10;
                            lastMonth = 12;
                            break;
                    }
                    this.FromDate = fiscalYearStartDateDict[firstMonth];
                    // Adds one month to the last month's start and takes away one second, giving
                    // an inclusive end one second before the next period begins.
                    this.ToDate = fiscalYearStartDateDict[lastMonth].AddMonths(1).AddSeconds(-1.0);
                    return;
                default:
                    // Unhandled periods return with both dates still null.
                    return;
            }
    }
  }
}
