/*
 * Declares an empty FixedDocument class in System.Windows.Documents, with no members.
 */
namespace System.Windows.Documents
{
    public class FixedDocument
    {
    }
}
