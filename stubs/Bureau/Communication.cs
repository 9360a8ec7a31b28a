// Stand-in for the bureau application's commands, dialog contracts, setup configurator and mail
// person selection (Cyvevia.Base.*, Cyvevia.Bureau.Base.*): the members that the add-in calls.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Cyvevia.Base.Commands.Impl;
using Cyvevia.Base.Services.DialogService.DialogProvider;
using Cyvevia.Base.Services.DialogService.DialogProvider.ShowDialogDefault;
using Cyvevia.Bureau.Base.Services.Impl;
using Cyvevia.Bureau.Data.Entities.Impl;
using Unity;

namespace Cyvevia.Base.Commands.Impl
{
    /// <summary>
    /// Runs an action. CanExecuteChanged follows WPF's requery, so bound buttons follow canExecute.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public DelegateCommand(Action execute) : this(execute, null)
        {
        }

        public DelegateCommand(Action execute, Func<bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute();
        }

        public void Execute(object parameter)
        {
            execute();
        }
    }
}

namespace Cyvevia.Base.Services.DialogService.DialogProvider
{
    public interface ICanRequestClose
    {
        event EventHandler CloseRequest;
    }
}

namespace Cyvevia.Base.Services.DialogService.DialogProvider.ShowDialogDefault
{
    public interface IOkCancelCommands
    {
        ICommand OkCommand { get; }
        ICommand CancelCommand { get; }
    }
}

namespace Cyvevia.Bureau.Base.Services.SetupConfiguration
{
    public interface ISetupConfigurator
    {
        T Resolve<T>();
        ICommand CreateCommand(Action action);
    }

    public class SetupConfigurator : ISetupConfigurator
    {
        private readonly IUnityContainer container;

        /// <summary>
        /// Unity hands in the container that this configurator is resolved from.
        /// </summary>
        public SetupConfigurator(IUnityContainer container)
        {
            this.container = container;
        }

        public T Resolve<T>()
        {
            return container.Resolve<T>();
        }

        public ICommand CreateCommand(Action action)
        {
            return new DelegateCommand(action);
        }
    }
}

namespace Cyvevia.Bureau.Base.Modules.CommunicationModule.ViewModels
{
    public interface IMailConflictPersonSelectionVM
    {
        IList<SlimPerson> MatchingClients { get; set; }
        SlimPerson SelectedSlimPerson { get; set; }
        int? SelectedContactPersonId { get; set; }
        int? ActiveAdministratorOfficeId { get; set; }
        bool CanCreateNewContactPerson { get; set; }
    }

    /// <summary>
    /// Chooses one of the matching clients. Ok, only while a client is selected, and Cancel each
    /// request the dialog to close.
    /// </summary>
    public class MailConflictPersonSelectionVM : ViewModelBase, IMailConflictPersonSelectionVM, ICanRequestClose, IOkCancelCommands
    {
        private SlimPerson selectedSlimPerson;

        public MailConflictPersonSelectionVM()
        {
            OkCommand = new DelegateCommand(OnCloseRequest, () => SelectedSlimPerson != null);
            CancelCommand = new DelegateCommand(OnCloseRequest);
        }

        public event EventHandler CloseRequest;
        public ICommand OkCommand { get; }
        public ICommand CancelCommand { get; }
        public IList<SlimPerson> MatchingClients { get; set; }
        public int? SelectedContactPersonId { get; set; }
        public int? ActiveAdministratorOfficeId { get; set; }
        public bool CanCreateNewContactPerson { get; set; }

        public SlimPerson SelectedSlimPerson
        {
            get => selectedSlimPerson;
            set
            {
                selectedSlimPerson = value;
                OnPropertyChanged();
            }
        }

        private void OnCloseRequest()
        {
            CloseRequest?.Invoke(this, EventArgs.Empty);
        }
    }
}
