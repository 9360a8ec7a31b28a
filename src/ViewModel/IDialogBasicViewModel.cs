/*
 * Dialog contract that shows WPF content with a title and size, around a typed content model.
 */
using System.Windows;

namespace WKBureauOutlookAddIn.ViewModel
{
    public interface IDialogBasicViewModel<T>
    {
        T ContentModel { get; set; }
        int ShowDialog(FrameworkElement viewContent, string title, Size size);
    }
}
