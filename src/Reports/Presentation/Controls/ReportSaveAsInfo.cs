/*
 * Holds the report name and description typed into the save-as dialog and checks the name against
 * a fixed list of characters it may not contain. IsValid applies the same rules as the ReportName
 * setter but returns false instead of throwing, and the dialog uses it to enable Save.
 */
using System;
using System.Linq;

namespace VALNEVIK.Huxley.RF.Reports.Presentation.Controls
{
    public class ReportSaveAsInfo
    {
        #region Private fields

        /// <summary>
        /// Starts empty rather than null. IsReportNameValid calls ToCharArray on the name and is
        /// only reached after a blank check.
        /// </summary>
        private string _reportName = string.Empty;

        private static char[] InvalidChars = new char[] { '/', '\\', '\'', '|', '?', '*', '<', '>', '\"', ':' };

        #endregion

        #region Public Properties

        public string ReportName
        {
            get
            {
                return _reportName;
            }
            set
            {
                // Stored before validation, so a rejected value still replaces the name and
                // IsValid then reports false.
                _reportName = value;
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ApplicationException("Report name is mandatory.");
                }
                if (!IsReportNameValid)
                {
                    // The message lists every forbidden character in InvalidChars order, each
                    // followed by a space.
                    string errors = string.Empty;
                    foreach (var invalidChar in InvalidChars)
                    {
                        errors += invalidChar.ToString() + " ";
                    }
                    throw new ApplicationException("The report name can not contain any of the following " + Environment.NewLine + errors);
                }
            }
        }

        public string ReportDescription { get; set; }

        /// <summary>
        /// False for a null or blank name, or for a name containing any character in InvalidChars.
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool valid = !string.IsNullOrWhiteSpace(ReportName);
                if (valid)
                {
                    valid = IsReportNameValid;
                }
                return valid;
            }
        }

        private bool IsReportNameValid
        {
            get
            {
                bool valid = true;
                // Scans the name and stops at the first forbidden character. For example, "Q1/Q2"
                // fails at '/'.
                var chars = ReportName.ToCharArray();
                foreach (var c in chars)
                {
                    if (InvalidChars.Contains(c))
                    {
                        valid = false;
                        break;
                    }
                }
                return valid;
            }
        }

        #endregion

    }
}
