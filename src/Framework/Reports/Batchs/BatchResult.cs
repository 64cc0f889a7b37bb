using VALNEVIK.Huxley.API.Entities;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.Huxley.RF.Framework.Reports.Batchs
{
  public class BatchResult : IBatchResult
  {
    public string Name { get; set; }

    public IEnumerable<IBatchItemResult> Items { get; set; }

    public int ItemsCount
    {
      get
      {
        if (this.Items == null)
          return 0;
        return this.Items.Count<IBatchItemResult>();
      }
    }

    public IEnumerable<IBatchItemResult> SortedItemsList
    {
      get
      {
        // Orders by Order, then by Name; this throws if Items has been set to null, unlike
        // ItemsCount.
        return this.Items.OrderBy<IBatchItemResult, int?>((System.Func<IBatchItemResult, int?>) (i => i.Order)).ThenBy<IBatchItemResult, string>((System.Func<IBatchItemResult, string>) (i => i.Name));
      }
    }

    /// <summary>
    /// Null when there are no items; false if any item has not run (Succeed null) or has failed;
    /// true only when every item succeeded.
    /// </summary>
    public bool? IsExecutedSuccessfully
    {
      get
      {
        if (this.ItemsCount == 0)
          return new bool?();
        if (this.Items.Any<IBatchItemResult>((System.Func<IBatchItemResult, bool>) (i => !i.Succeed.HasValue)))
          return new bool?(false);
        if (this.Items.Any<IBatchItemResult>((System.Func<IBatchItemResult, bool>) (i =>
        {
          if (i.Succeed.HasValue)
            return !i.Succeed.Value;
          return false;
        })))
          return new bool?(false);
        return new bool?(true);
      }
    }

    public IEnumerable<IBatchItemResult> NotExecutedItems
    {
      get
      {
        // Returns null, not an empty sequence, when there are no items, so callers must check for
        // null.
        if (this.ItemsCount == 0)
          return (IEnumerable<IBatchItemResult>) null;
        return this.Items.Where<IBatchItemResult>((System.Func<IBatchItemResult, bool>) (i => !i.Succeed.HasValue)).OrderBy<IBatchItemResult, int?>((System.Func<IBatchItemResult, int?>) (i => i.Order)).ThenBy<IBatchItemResult, string>((System.Func<IBatchItemResult, string>) (i => i.Name));
      }
    }

    public IEnumerable<IBatchItemResult> FailedExecutedItems
    {
      get
      {
        // Failed means Succeed is false; items that never ran are left out here and listed by
        // NotExecutedItems.
        if (this.ItemsCount == 0)
          return (IEnumerable<IBatchItemResult>) null;
        return this.Items.Where<IBatchItemResult>((System.Func<IBatchItemResult, bool>) (i =>
        {
          if (i.Succeed.HasValue)
            return !i.Succeed.Value;
          return false;
        })).OrderBy<IBatchItemResult, int?>((System.Func<IBatchItemResult, int?>) (i => i.Order)).ThenBy<IBatchItemResult, string>((System.Func<IBatchItemResult, string>) (i => i.Name));
      }
    }

    public BatchResult()
    {
      this.Items = (IEnumerable<IBatchItemResult>) new List<BatchItemResult>();
    }
  }
}
