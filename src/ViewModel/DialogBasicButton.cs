/*
 * One dialog button: the return Id, its caption and the command it runs.
 */
using System.Windows.Input;

namespace WKBureauOutlookAddIn.ViewModel
{
    public class DialogBasicButton
    {
        public int Id { get; set; }
        public string Caption { get; set; }
        public ICommand Command { get; set; }
    }
}
