/*
 * Records the outcome of running one batch line. The constructor copies the line's name, report
 * type and order, and the timing, success and error fields stay null until a run fills them.
 */
using VALNEVIK.Huxley.API.Entities;
using System;

namespace VALNEVIK.Huxley.RF.Framework.Reports.Batchs
{
  public class BatchItemResult : IBatchItemResult
  {
    public string Name { get; set; }

    public VALNEVIK.Huxley.API.Enums.ReportTypes ReportType { get; set; }

    public int? Order { get; set; }

    public DateTime? StartTime { get; set; }

    public DateTime? EndTime { get; set; }

    public bool? Succeed { get; set; }

    public string ErrorMessage { get; set; }

    /// <summary>
    /// The item must be non-null; its members are read directly.
    /// </summary>
    public BatchItemResult(IRptBatchLine item)
    {
      this.Name = item.Name;
      this.ReportType = item.ReportType;
      this.Order = item.Order;
    }
  }
}
