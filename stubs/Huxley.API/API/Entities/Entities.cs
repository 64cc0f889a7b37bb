// Stand-in for the host's entity interfaces: the company, report batches, custom reports and
// custom forms.
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Enums;

namespace VALNEVIK.Huxley.API.Entities
{
    public enum EditMode
    {
        ForView,
        ForUpdate
    }

    /// <summary>
    /// Which record of which entity a host view opens, and how.
    /// </summary>
    public class EntityInfo
    {
        public EntityInfo(Type entityType, int id, EditMode editMode, object[] arguments)
        {
            EditMode = editMode;
        }

        public EditMode EditMode { get; }
    }

    public interface ICompany
    {
        string CompanyName { get; }

        string PayeeNumber { get; }
    }

    public interface IRptBatch
    {
        string Name { get; }

        ReportBatchPeriod? Period { get; }

        IEnumerable<IRptBatchLine> BatchLines { get; }
    }

    public interface IRptBatchLine
    {
        string Name { get; }

        ReportTypes ReportType { get; }

        int Order { get; }
    }

    public interface IBatchResult
    {
        string Name { get; set; }

        IEnumerable<IBatchItemResult> Items { get; set; }

        int ItemsCount { get; }

        IEnumerable<IBatchItemResult> SortedItemsList { get; }

        bool? IsExecutedSuccessfully { get; }

        IEnumerable<IBatchItemResult> NotExecutedItems { get; }

        IEnumerable<IBatchItemResult> FailedExecutedItems { get; }
    }

    public interface IBatchItemResult
    {
        string Name { get; set; }

        ReportTypes ReportType { get; set; }

        int? Order { get; set; }

        DateTime? StartTime { get; set; }

        DateTime? EndTime { get; set; }

        bool? Succeed { get; set; }

        string ErrorMessage { get; set; }
    }

    public interface ICustomReport
    {
        string ReportName { get; }

        string Description { get; }

        int? ReportType { get; }
    }

    public interface ICustomForm
    {
        string FormName { get; }

        string Description { get; }

        int? FormCategory { get; }

        /// <summary>
        /// The form template type the custom form was saved from.
        /// </summary>
        int? FormSubCategory { get; }

        IEnumerable<byte> FormData { get; }
    }
}
