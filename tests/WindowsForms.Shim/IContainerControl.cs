/*
 * Declares an empty IContainerControl interface and a DialogResult enum with no named values.
 */
namespace System.Windows.Forms
{
    public interface IContainerControl
    {
    }

    public enum DialogResult
    {
    }
}
