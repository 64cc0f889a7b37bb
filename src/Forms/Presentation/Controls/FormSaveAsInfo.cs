/*
 * Holds the name and description entered when saving a form and checks the name: it must be
 * non-empty and contain none of the characters in InvalidChars. The FormName setter stores the
 * value first and only then throws ApplicationException if a rule is broken, so a rejected name
 * stays readable. IsValid runs the same checks without throwing.
 */
using System;
using System.Globalization;
using System.Linq;

namespace VALNEVIK.Huxley.RF.Forms.Presentation.Controls
{
    public class FormSaveAsInfo
    {
        private string _formName = string.Empty;
        private static readonly char[] InvalidChars = new[] { '/', '\\', '\'', '|', '?', '*', '<', '>', '"' };

        public string FormName
        {
            get { return _formName; }
            set
            {
                // Assigned before the checks so the rejected value is still kept; IsFormNameValid
                // reads it back through FormName.
                _formName = value;
                if (string.IsNullOrEmpty(value))
                {
                    throw new ApplicationException("Form name is mandatory.");
                }
                if (!IsFormNameValid)
                {
                    string chars = string.Empty;
                    foreach (char c in InvalidChars)
                    {
                        chars = chars + c.ToString(CultureInfo.InvariantCulture) + " ";
                    }
                    throw new ApplicationException("The form name can not contain any of the following " + Environment.NewLine + chars);
                }
            }
        }

        public string FormDescription { get; set; }

        public bool IsValid
        {
            get
            {
                // The empty check must come first, because IsFormNameValid calls ToCharArray on
                // FormName, which throws on null.
                bool valid = !string.IsNullOrEmpty(FormName);

                if (valid)
                {
                    valid = IsFormNameValid;
                }

                return valid;   
            }
        }

        private bool IsFormNameValid
        {
            get {

                char[] compare = FormName.ToCharArray();
                bool valid = true;
                foreach (char c in compare)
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
    }
}
