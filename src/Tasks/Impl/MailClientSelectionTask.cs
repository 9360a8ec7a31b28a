/*
 * Shows a modal dialog in which the user picks the client, and optionally the contact person, that
 * a mail belongs to, and returns that choice. Do resolves the dialog and content view models and
 * links them. It preloads the candidate clients as SlimPerson rows, records the logged-in
 * administrator in the search settings and shows the dialog. The static constructor copies the
 * multi-office flag into PersonSearchSettings once, before the first Do call.
 */
using System.Collections.Generic;
using System.Linq;
using Cyvevia.Bureau.Base.Modules.CommunicationModule.ViewModels;
using Cyvevia.Bureau.Base.Modules.CommunicationModule.Views;
using Cyvevia.Bureau.Controls.Providers;
using Cyvevia.Bureau.Data.Entities.Impl;
using Cyvevia.Bureau.Modules.VersionManagerModule.Source.Services.Impl;
using WKBureauOutlookAddIn.ViewModel;
using WKBureauOutlookAddIn.ViewModel.Impl;



namespace WKBureauOutlookAddIn.Tasks.Impl
{
    public static class MailClientSelectionTask
    {
        /// <summary>
        /// Do returns null on cancel; a mail handler result has both Ids null, and Ok fills both.
        /// </summary>
        public class MailClientInfo
        {
            public int? ClientId { get; set; }
            public int? ContactPersonId { get; set; }
        }

        static MailClientSelectionTask()
        {
            PersonSearchSettings.IsMultiOfficesActivated = BureauGeneralVersionSettings.IsMyOfficesActive;
        }

        public static MailClientInfo Do(Person admin, IList<Person> clientList)
        {
            // Assigning ContentModel runs the dialog view model's setter, which wires its Ok and
            // Cancel buttons to this content model.
            var dialogVm = UnityForWKBureauOutlookAddIn.Mgr.Resolve<IMailClientSelectionDialogVM>();
            var contentVm = UnityForWKBureauOutlookAddIn.Mgr.Resolve<IMailConflictPersonSelectionVM>();
            dialogVm.ContentModel = contentVm;
            contentVm.ActiveAdministratorOfficeId = admin.OfficeFk;
            contentVm.CanCreateNewContactPerson = false;
            // A null or empty list leaves MatchingClients unset, so the dialog opens with no
            // candidates.
            if (clientList != null && clientList.Any())
            {
                contentVm.MatchingClients = clientList.Select(TranslatePersonToSlimPerson).ToArray();
                // With exactly one candidate it is preselected; with two or more the user must
                // choose.
                if (clientList.Count == 1)
                {
                    contentVm.SelectedSlimPerson = TranslatePersonToSlimPerson(clientList.First());
                }
            }

            PersonSearchSettings.LoggedInUserId = admin.Id;
            // The dialog blocks until closed; 620 by 385 is passed as the window size.
            var returnValue = dialogVm.ShowDialog(new MailConflictPersonView(), Properties.ResourcesBureauOutlookTracker.Save_To_Application_Bureau, new System.Windows.Size(620, 385));

            // Any other return value, such as Cancel or a window closed without a button, yields
            // null.
            if (returnValue == (int)DialogBasicButtonId.Ok || returnValue == MailClientSelectionDialogVM.MailHandlerId)
            {
                var resultInfo = new MailClientInfo();
                if (returnValue == (int)DialogBasicButtonId.Ok)
                {
                    // These are read straight from the content model, so an Ok result relies on a
                    // person being selected.
                    resultInfo.ClientId = dialogVm.ContentModel.SelectedSlimPerson.Id;
                    resultInfo.ContactPersonId = dialogVm.ContentModel.SelectedContactPersonId;
                }

                return resultInfo;
            }

            return null;
        }

        /// <summary>
        /// ClientFullName is copied into Name; the other fields keep their meaning.
        /// </summary>
        private static SlimPerson TranslatePersonToSlimPerson(Person entity)
        {
            return new SlimPerson { Id = entity.Id, Name = entity.ClientFullName, SSN = entity.Ssn, Email = entity.Email, Email2 = entity.Email2, EmailInvoice = entity.EmailInvoice };
        }
    }
}
