// Stand-in for the bureau application's base library (Cyvevia.Bureau.Base): its Unity managers,
// culture, log and shared selection, with only the members that the add-in calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Cyvevia.Bureau.Base.Modules.CommunicationModule.ViewModels;
using Cyvevia.Bureau.Base.Services.Impl;
using Cyvevia.Bureau.Base.Services.SetupConfiguration;
using Cyvevia.Bureau.Base.Tasks;
using Cyvevia.Bureau.Data.Entities.Impl;
using Unity;

namespace Cyvevia.Bureau.Base
{
    public static class UnityForBureauBase
    {
        public static UnityManager Mgr = new UnityManager(container =>
        {
            container.RegisterType<IReadBureauConfigFileTask, ReadBureauConfigFileTask>();
            container.RegisterType<IReadWkRegisterKeysAndValuesTask, ReadWkRegisterKeysAndValuesTask>();
            container.RegisterType<IMailConflictPersonSelectionVM, MailConflictPersonSelectionVM>();
            container.RegisterType<ISetupConfigurator, SetupConfigurator>();
        });
    }

    public static class SetCultureTask
    {
        /// <summary>
        /// Sets the calling thread's culture and UI culture to sv-SE, the language of the strings.
        /// </summary>
        public static void Do()
        {
            var culture = new CultureInfo("sv-SE");
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }

    public static class L
    {
        private static readonly object LogLock = new object();

        private static readonly string LogFile = Path.Combine(Path.GetTempPath(), "WKBureau.log");

        public static void LogText(string text)
        {
            lock (LogLock)
            {
                File.AppendAllText(LogFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {text}{Environment.NewLine}");
            }
        }
    }

    /// <summary>
    /// The client selection shared with the rest of the application.
    /// </summary>
    public static class NjBureauService
    {
        public static List<Person> SelectedClientList { get; set; } = new List<Person>();
        public static Person SelectedClient { get; set; }
    }
}

namespace Cyvevia.Bureau.Base.Services.Impl
{
    /// <summary>
    /// Owns a container made from a registration action, and lends those registrations to others.
    /// </summary>
    public class UnityManager
    {
        private readonly Action<IUnityContainer> register;
        private readonly Lazy<IUnityContainer> container;

        public UnityManager(Action<IUnityContainer> register)
        {
            this.register = register;
            container = new Lazy<IUnityContainer>(() => Decorate(new UnityContainer()));
        }

        public IUnityContainer GetDecoratedContainer()
        {
            return container.Value;
        }

        /// <summary>
        /// Applies this manager's registrations to the given container, so that it resolves them too.
        /// </summary>
        public IUnityContainer Decorate(IUnityContainer target)
        {
            register(target);
            return target;
        }

        public T Resolve<T>()
        {
            return GetDecoratedContainer().Resolve<T>();
        }
    }

    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
