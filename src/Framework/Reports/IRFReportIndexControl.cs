/*
 * Lets a report index control tell its host that close was clicked.
 */
using System;
namespace VALNEVIK.Huxley.RF.Framework.Reports
{
    public interface IRFReportIndexControl
    {
        event EventHandler ClosedClicked;
    }
}
