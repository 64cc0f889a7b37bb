/*
 * Declares a public class with no members in the forms namespace.
 */
namespace VALNEVIK.Huxley.RF.Framework.Forms
{
    public class EmptyClass
    {
    }
}
