/*
 * Summarises a batch run from its item results. It exposes counts, a sorted list and success or
 * failure views, and each one is recomputed from Items on every read.
 */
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
        // Items has a public setter, so a null list is counted as zero here.
        if (this.Items == null)
          return 0;
        return this.Items.Count();
      }
    }

    public IEnumerable<IBatchItemResult> SortedItemsList
    {
      get
      {
        // Sorts by Order, then by Name; unlike the properties below, this does not guard against a
        // null Items.
        return this.Items.OrderBy(i => i.Order).ThenBy(i => i.Name);
      }
    }

    public bool? IsExecutedSuccessfully
    {
      get
      {
        // Null means "no items", not failure. False is returned if any item never ran (Succeed is
        // null) or any item failed, and true only when every item has Succeed true.
        if (this.ItemsCount == 0)
          return null;
        if (this.Items.Any(i => !i.Succeed.HasValue))
          return false;
        if (this.Items.Any(i =>
        {
          if (i.Succeed.HasValue)
            return !i.Succeed.Value;
          return false;
        }))
          return false;
        return true;
      }
    }

    public IEnumerable<IBatchItemResult> NotExecutedItems
    {
      get
      {
        // An empty batch yields null rather than an empty sequence, so callers must check for
        // null.
        if (this.ItemsCount == 0)
          return null;
        return this.Items.Where(i => !i.Succeed.HasValue).OrderBy(i => i.Order).ThenBy(i => i.Name);
      }
    }

    public IEnumerable<IBatchItemResult> FailedExecutedItems
    {
      get
      {
        // Same null-on-empty rule; an item counts as failed only when Succeed has a value and it
        // is false.
        if (this.ItemsCount == 0)
          return null;
        return this.Items.Where(i =>
        {
          if (i.Succeed.HasValue)
            return !i.Succeed.Value;
          return false;
        }).OrderBy(i => i.Order).ThenBy(i => i.Name);
      }
    }

    public BatchResult()
    {
      // The List<BatchItemResult> is accepted as IEnumerable<IBatchItemResult> through interface
      // covariance.
      this.Items = new List<BatchItemResult>();
    }
  }
}
