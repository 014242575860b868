// Stands in for android.app.Dialog and android.content.DialogInterface: a dialog is shown and dismissed;
// the open ones are listed for the host and tests. Nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Content
{
    public interface IDialogInterface : IJavaObject
    {
        void Dismiss();
        void Cancel();
    }

    public interface IDialogInterfaceOnClickListener : IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}

namespace Android.App
{
    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        static readonly List<Dialog> open = new List<Dialog>();

        public Dialog(Context context) { Context = context; }

        /// <summary>The dialogs that are showing, the last shown last.</summary>
        public static IReadOnlyList<Dialog> Open => open;

        public Context Context { get; }

        public string Title { get; private set; }

        public View ContentView { get; private set; }

        public bool IsShowing { get; private set; }

        public bool Cancelable { get; private set; } = true;

        internal IDialogInterfaceOnDismissListener DismissListener { get; set; }

        public event EventHandler DismissEvent;

        public virtual void SetTitle(string title) => Title = title;

        public void SetTitle(int titleId) => SetTitle(Context.GetString(titleId));

        public void SetContentView(View view) => ContentView = view;

        public void SetCancelable(bool flag) => Cancelable = flag;

        /// <summary>
        /// Ignored in this stub; Android sends this message when the dialog is dismissed.
        /// </summary>
        public void SetDismissMessage(Android.OS.Message msg) { }

        public View FindViewById(int id) => ContentView?.FindViewById(id);

        public virtual void Show()
        {
            if (IsShowing)
                return;
            IsShowing = true;
            open.Add(this);
        }

        public void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            open.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
            DismissListener?.OnDismiss(this);
        }

        /// <summary>
        /// Cancel only dismisses in this stub; Android's cancel also runs the cancel listener
        /// first.
        /// </summary>
        public void Cancel() => Dismiss();
    }
}

namespace Android.OS
{
    public sealed class Message : Java.Lang.Object
    {
    }
}
