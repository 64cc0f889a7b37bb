/*
 * Declares an empty DependencyObject class in System.Windows, with no members.
 */
namespace System.Windows
{
    public class DependencyObject
    {
    }
}
