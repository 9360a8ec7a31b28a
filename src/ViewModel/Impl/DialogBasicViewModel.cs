/*
 * Generic view model behind the modal DialogBasicView window. It holds the button list, the
 * content view, the content view model and the return value. ShowDialog binds the content view to
 * ContentModel and the window to this view model, and closes the window when CloseRequest fires.
 * It blocks until the window closes, then returns ReturnValue. Buttons made with the enum overload
 * set ReturnValue to their id and raise CloseRequest, so one click both chooses a result and
 * closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Cyvevia.Base.Commands.Impl;
using Cyvevia.Bureau.Base.Services.Impl;
using WKBureauOutlookAddIn.Views;

namespace WKBureauOutlookAddIn.ViewModel.Impl
{
    public class DialogBasicViewModel<T> : ViewModelBase, IDialogBasicViewModel<T>
    {
        public DialogBasicViewModel()
        {
            DialogButtons = new ObservableCollection<DialogBasicButton>();
        }

        public ObservableCollection<DialogBasicButton> DialogButtons { get; private set; }

        /// <summary>
        /// The setter refills the existing collection instead of replacing it, so bindings on
        /// DialogButtons keep their instance; null or empty leaves no buttons.
        /// </summary>
        public IList<DialogBasicButton> Buttons
        {
            get => DialogButtons;
            set
            {
                DialogButtons.Clear();
                if (value != null && value.Count > 0)
                {
                    foreach (var btn in value)
                    {
                        DialogButtons.Add(btn);
                    }
                }
            }
        }

        public FrameworkElement ContentView { get; set; }
        public virtual T ContentModel { get; set; }
        public event EventHandler CloseRequest;

        /// <summary>
        /// The value of the dialog.
        /// </summary>
        public int ReturnValue { get; set; }

        /// <summary> 
        /// Displays a dialog hosting provided content control model. 
        /// </summary> 
        /// <param name="viewContent"> 
        /// A UserControl to be used as a content template of a dialog. 
        /// </param> 
        /// <param name="title">Title of the dialog.</param>
        /// <param name="size">Size of the dialog.</param> 
        /// <returns>Return value, which is a button ID assigned by the dialog view model.</returns> 
        public int ShowDialog(FrameworkElement viewContent, string title, Size size)
        {
            ContentView = viewContent;
            // ContentModel must be assigned before this call, because the content view takes it as
            // its DataContext here.
            viewContent.DataContext = ContentModel;
            var view = new DialogBasicView();
            CloseRequest += (sender, e) => view.Close();
            view.DataContext = this;
            // A zero or negative dimension keeps the window's own size; for example, 620 by 385 is
            // applied, but 0 by 385 is ignored.
            if (size.Width > 0 && size.Height > 0)
            {
                view.Width = size.Width;
                view.Height = size.Height;
            }
            view.Title = title;
            // Window.ShowDialog blocks until the window closes, either through CloseRequest or by
            // the user.
            view.ShowDialog();
            // If the window closes without a button, ReturnValue keeps its previous value, which
            // is 0 on a new instance.
            return ReturnValue;
        }

        protected DialogBasicButton CreateDialogButton(string caption, DialogBasicButtonId returnValue)
        {
            // The enum value, cast to int, serves as both the button Id and the ReturnValue set on
            // click.
            return CreateDialogButton(caption, (int)returnValue, new DelegateCommand(() => DefaultButtonCommandExec((int)returnValue)));
        }
        protected DialogBasicButton CreateDialogButton(string caption, int id, ICommand command)
        {
            return new DialogBasicButton { Id = id, Caption = caption, Command = command };
        }

        /// <summary>
        /// Stores the result before raising CloseRequest, so ShowDialog returns the id of the
        /// button that was clicked.
        /// </summary>
        protected void DefaultButtonCommandExec(int returnValue)
        {
            ReturnValue = returnValue;
            OnCloseRequest();
        }

        protected void OnCloseRequest()
        {
            CloseRequest?.Invoke(this, new EventArgs());
        }

    }
}
