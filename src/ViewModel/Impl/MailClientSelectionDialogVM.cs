/*
 * View model for the client selection dialog. The constructor adds Ok, an optional Send to mail
 * handler button, and Cancel. Assigning ContentModel replaces the Ok and Cancel commands with ones
 * that record the result and run the content model's own Ok and Cancel commands. Those two buttons
 * do not close the window themselves; the dialog closes when the content model raises its
 * CloseRequest, which is forwarded to OnCloseRequest. The mail handler button sets ReturnValue to
 * MailHandlerId and closes at once.
 */
using System.Linq;
using Cyvevia.Base.Commands.Impl;
using Cyvevia.Base.Services.DialogService.DialogProvider;
using Cyvevia.Base.Services.DialogService.DialogProvider.ShowDialogDefault;
using Cyvevia.Bureau.Base.Modules.CommunicationModule.ViewModels;
using Cyvevia.Bureau.Base.Services.SetupConfiguration;
using Cyvevia.Bureau.Data.Constants;
using Cyvevia.Bureau.Data.Services.DbFacades;



namespace WKBureauOutlookAddIn.ViewModel.Impl
{
    public class MailClientSelectionDialogVM : DialogBasicViewModel<IMailConflictPersonSelectionVM>, IMailClientSelectionDialogVM
    {
        /// <summary>
        /// The return value of the button that sends the mail to the mail handler.
        /// </summary>
        public const int MailHandlerId = 11;

        public MailClientSelectionDialogVM(ISetupConfigurator configurator)
        {
            DialogButtons.Add(CreateDialogButton(Properties.ResourcesBureauOutlookTracker.Underscore_Ok, DialogBasicButtonId.Ok));
            // The mail handler button is hidden only when the stored setting equals "False"
            // exactly; a missing value or any other text shows it.
            if (bool.FalseString != configurator.Resolve<ISettingDbFacade>().Get(null, SettingKeys.IsMailHandlerActive))
            {
                DialogButtons.Add(CreateDialogButton(Properties.ResourcesBureauOutlookTracker.Underscore_Send_To_Mail_Handler, MailHandlerId, configurator.CreateCommand(() => DefaultButtonCommandExec(MailHandlerId))));
            }

            DialogButtons.Add(CreateDialogButton(Properties.ResourcesBureauOutlookTracker.Underscore_Cancel, DialogBasicButtonId.Cancel));
        }

        public override IMailConflictPersonSelectionVM ContentModel
        {
            get => base.ContentModel;
            // The value must implement both ICanRequestClose and IOkCancelCommands; a cast fails
            // otherwise.
            set
            {
                ((ICanRequestClose)value).CloseRequest += (sender, e) => OnCloseRequest();
                // Relies on the constructor having added exactly one Ok button. Single throws
                // otherwise.
                DialogButtons.Single(x => x.Id == (int)DialogBasicButtonId.Ok).Command = new DelegateCommand(() =>
                {
                    // ReturnValue is set before the content's OkCommand runs, so it is already Ok
                    // if that command raises CloseRequest.
                    ReturnValue = (int)DialogBasicButtonId.Ok;
                    ((IOkCancelCommands)value).OkCommand.Execute(null);
                },
                    () => ((IOkCancelCommands)value).OkCommand.CanExecute(null));

                // Cancel is replaced the same way, and like Ok it must be present exactly once.
                DialogButtons.Single(x => x.Id == (int)DialogBasicButtonId.Cancel).Command = new DelegateCommand(() =>
                {
                    ReturnValue = (int)DialogBasicButtonId.Cancel;
                    ((IOkCancelCommands)value).CancelCommand.Execute(null);
                },
                    () => ((IOkCancelCommands)value).CancelCommand.CanExecute(null));
                // Stored last, after the content model's close event and commands are wired up.
                base.ContentModel = value;
            }
        }
    }
}
