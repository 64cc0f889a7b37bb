// Stand-in for the host's report and form parameter collection: named values, plus the batch
// period a report batch runs for.
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Enums;

namespace VALNEVIK.Huxley.RF.API.Core.ViewModels
{
    public class RFDataParameterCollection : Dictionary<string, object>, ICloneable
    {
        public ReportBatchPeriod? ReportBatchParameterPeriod { get; set; }

        /// <summary>
        /// The report opens without loading its data.
        /// </summary>
        public bool RunWithNoData { get; set; }

        /// <summary>
        /// A report runs as part of a batch when a batch period is set.
        /// </summary>
        public bool IsReportBatchFlagOn => ReportBatchParameterPeriod.HasValue;

        public object Clone()
        {
            var copy = new RFDataParameterCollection { ReportBatchParameterPeriod = ReportBatchParameterPeriod, RunWithNoData = RunWithNoData };
            foreach (var pair in this)
            {
                copy.Add(pair.Key, pair.Value);
            }

            return copy;
        }
    }
}
