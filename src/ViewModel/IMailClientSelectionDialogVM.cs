/*
 * Basic dialog contract whose content model is the mail conflict person selection view model.
 */
using Cyvevia.Bureau.Base.Modules.CommunicationModule.ViewModels;

namespace WKBureauOutlookAddIn.ViewModel
{
    public interface IMailClientSelectionDialogVM : IDialogBasicViewModel<IMailConflictPersonSelectionVM>
    {
    }
}
