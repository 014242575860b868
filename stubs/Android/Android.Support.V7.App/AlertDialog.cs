// Stands in for android.support.v7.app.AlertDialog and its Builder: the title, message, items, view and
// buttons are kept, and a button or an item can be pressed (PerformButton, PerformItemClick) as a user would.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.App
{
    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
    }

    public partial class AlertDialog : AppCompatDialog
    {
        readonly Builder builder;

        AlertDialog(Builder builder) : base(builder.Context)
        {
            this.builder = builder;
            SetTitle(builder.title);
            // The builder's view becomes the whole content here; Android puts it in the custom
            // panel below the message.
            SetContentView(builder.view);
            SetCancelable(builder.cancelable);
            DismissListener = builder.dismissListener;
        }

        public string Message => builder.message;
        public string[] Items => builder.items;
        public int CheckedItem { get; private set; }
        public IListAdapter Adapter => builder.adapter;

        public string GetButtonText(DialogButtonType which) => builder.buttons[-(int)which - 1].Text;

        /// <summary>The button's view: its text and whether it is enabled.</summary>
        public Button GetButton(int whichButton)
        {
            int i = -whichButton - 1;
            // Here the view exists even before Show, unlike Android, where GetButton gives null
            // until the dialog is shown.
            return buttonViews[i] ??= new Button(Context) { Text = builder.buttons[i].Text ?? "" };
        }

        readonly Button[] buttonViews = new Button[3];

        /// <summary>Presses a button: its handler runs, then the dialog closes.</summary>
        public void PerformButton(DialogButtonType which)
        {
            if (buttonViews[-(int)which - 1]?.Enabled == false)
                return;
            var handler = builder.buttons[-(int)which - 1].Handler;
            handler?.Invoke(this, new DialogClickEventArgs((int)which));
            Dismiss();
        }

        /// <summary>Chooses an item of the list; a single-choice list stays open, a plain list closes.</summary>
        public void PerformItemClick(int which)
        {
            CheckedItem = which;
            builder.itemHandler?.Invoke(this, new DialogClickEventArgs(which));
            if (!builder.singleChoice)
                Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            internal string title, message;
            internal string[] items;
            internal IListAdapter adapter;
            internal View view;
            internal bool cancelable = true, singleChoice;
            internal EventHandler<DialogClickEventArgs> itemHandler;
            internal int checkedItem = -1;
            internal readonly (string Text, EventHandler<DialogClickEventArgs> Handler)[] buttons = new (string, EventHandler<DialogClickEventArgs>)[3];
            internal IDialogInterfaceOnDismissListener dismissListener;

            public Builder(Context context) : this(context, 0) { }
            /// <summary>
            /// The theme is ignored in this stub, where Android styles the dialog with it.
            /// </summary>
            public Builder(Context context, int themeResId) { Context = context; }

            public Context Context { get; }

            public Builder SetTitle(int titleId) => SetTitle(Context.GetString(titleId));
            public Builder SetTitle(string title) { this.title = title; return this; }
            public Builder SetMessage(int messageId) => SetMessage(Context.GetString(messageId));
            public Builder SetMessage(string message) { this.message = message; return this; }
            /// <summary>
            /// The icon is dropped in this stub, unlike Android, which shows it by the title.
            /// </summary>
            public Builder SetIcon(Drawable icon) => this;
            public Builder SetView(View view) { this.view = view; return this; }
            public Builder SetCancelable(bool cancelable) { this.cancelable = cancelable; return this; }
            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener) { dismissListener = listener; return this; }

            public Builder SetSingleChoiceItems(int itemsId, int checkedItem, EventHandler<DialogClickEventArgs> handler) => SetSingleChoiceItems(Context.Resources.GetStringArray(itemsId), checkedItem, handler);

            public Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
            {
                this.items = items;
                this.checkedItem = checkedItem;
                singleChoice = true;
                itemHandler = handler;
                return this;
            }

            public Builder SetAdapter(IListAdapter adapter, EventHandler<DialogClickEventArgs> handler)
            {
                this.adapter = adapter;
                itemHandler = handler;
                return this;
            }

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(Context.GetString(textId), handler);
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons[0] = (text, handler); return this; }
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(Context.GetString(textId), handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons[1] = (text, handler); return this; }

            public AlertDialog Create() => new AlertDialog(this) { CheckedItem = checkedItem };

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    public partial class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context) { }
    }
}
