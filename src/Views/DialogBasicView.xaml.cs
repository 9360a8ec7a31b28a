/*
 * Code-behind for the modal dialog window; InitializeComponent loads its XAML layout.
 */
using System.Windows;

namespace WKBureauOutlookAddIn.Views
{
    public partial class DialogBasicView : Window
    {
        public DialogBasicView()
        {
            InitializeComponent();
        }
    }
}
