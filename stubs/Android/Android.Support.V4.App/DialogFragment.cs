// Stands in for android.support.v4.app.DialogFragment and android.support.v7.app.AppCompatDialogFragment:
// a fragment whose Dialog (from OnCreateDialog) shows while the fragment is started; dismissing the dialog
// removes the fragment.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public partial class DialogFragment : Fragment, IDialogInterfaceOnDismissListener
    {
        public Dialog Dialog { get; private set; }

        /// <summary>
        /// A later change does not reach an existing dialog in this stub; Android passes it on.
        /// </summary>
        public bool Cancelable { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public virtual void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();

        public void Dismiss()
        {
            if (Dialog != null && Dialog.IsShowing)
                Dialog.Dismiss();
            else
                FragmentManager?.Remove(this);
        }

        public virtual void OnDismiss(IDialogInterface dialog) => FragmentManager?.Remove(this);

        internal override LayoutInflater GetLayoutInflater()
        {
            // OnCreateDialog always gets null here, where Android passes the saved state.
            Dialog = OnCreateDialog(null);
            Dialog.DismissListener = this;
            Dialog.SetCancelable(Cancelable);
            return base.GetLayoutInflater();
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            if (View != null)
                Dialog.SetContentView(View);
        }

        public override void OnStart() => Dialog?.Show();

        public override void OnDestroyView()
        {
            if (Dialog != null && Dialog.IsShowing)
            {
                Dialog.DismissListener = null;
                Dialog.Dismiss();
            }
        }
    }
}

namespace Android.Support.V7.App
{
    public partial class AppCompatDialogFragment : Android.Support.V4.App.DialogFragment
    {
    }
}
