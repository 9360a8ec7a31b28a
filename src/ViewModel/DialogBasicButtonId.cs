/*
 * Numeric ids for a basic dialog's Ok and Cancel buttons.
 */
namespace WKBureauOutlookAddIn.ViewModel
{
    public enum DialogBasicButtonId
    {
        Ok = 1,
        Cancel = 2
    }
}
