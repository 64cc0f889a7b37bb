namespace System.Windows.Forms
{
    public interface IContainerControl
    {
    }
}
