/*
 * Shows way options in a RecyclerView inside a non-cancelable alert dialog and reports the result
 * to a single-choice listener under the WAY_OPTIONS_DIALOG id. A tapped option reports its
 * position, OK reports POSITIVE_BUTTON_VALUE and Cancel reports -1, each after the dialog is
 * dismissed. The title and button texts come from the context passed to the constructor, which may
 * differ from the activity's own.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TalteTor.Adapters;
using TalteTor.Client.Models;
using TalteTor.UIHelpers;
using System.Collections.Generic;

using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace TalteTor.Fragments
{
    public class WayOptionsDialogFragment : BaseDialogFragment
    {
        #region Properties

        private List<Client.Models.WayOptionView> Items { get; set; }
        private WayOptionRecyclerAdapter Adapter { get; set; }
        private ISingleChoiceDialogListener DialogListener { get; set; }
        private Context LocalizedContext { get; set; }
        /// <summary>
        /// The dialog id, and the result value for OK, both passed to the listener so it can tell
        /// OK apart from a tapped option.
        /// </summary>
        public static int WAY_OPTIONS_DIALOG = 101;
        public static int POSITIVE_BUTTON_VALUE = 10001;

        #endregion Properties


        #region Constructors

        public WayOptionsDialogFragment() { }

        public WayOptionsDialogFragment(Context context, List<WayOptionView> wayOptionViews, ISingleChoiceDialogListener listener)
        {
            LocalizedContext = context;
            Items = wayOptionViews;
            DialogListener = listener;
        }

        #endregion Constructors

        #region DialogFragment Overrides

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Back presses and taps outside do not close the dialog, so it closes only through an
            // option or one of the buttons.
            this.Cancelable = false; 
            using (var builder = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogTheme))
            {
                View view = Activity.LayoutInflater.Inflate(Resource.Layout.WayOptionsDialog, null);
                var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);

                SetupRecyclerView(recyclerView);

                // All texts come from LocalizedContext, so the constructor that takes a context
                // must have been used; the parameterless one leaves it null.
                builder.SetTitle(this.LocalizedContext.Resources.GetString(Resource.String.way_options));
                builder.SetView(view);
                builder.SetNegativeButton(this.LocalizedContext.Resources.GetString(Resource.String.cancel), (s, e) => {
                    this.Dismiss();

                    if (DialogListener != null)
                    {
                        DialogListener.OnFinishSingleChoiceDialog(WayOptionsDialogFragment.WAY_OPTIONS_DIALOG, -1);
                    }

                });

                builder.SetPositiveButton(this.LocalizedContext.Resources.GetString(Resource.String.ok), (s, e) => {
                    this.Dismiss();

                    if (DialogListener != null)
                    {
                        DialogListener.OnFinishSingleChoiceDialog(WayOptionsDialogFragment.WAY_OPTIONS_DIALOG, POSITIVE_BUTTON_VALUE);
                    }
                });

                return builder.Create();
            }
        }

        private void SetupRecyclerView(RecyclerView recyclerView)
        {
            recyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity));


            // The items and the context from the constructor are handed to the adapter as given.
            this.Adapter = new WayOptionRecyclerAdapter(Items, this.LocalizedContext);
            recyclerView.SetAdapter(Adapter);
            recyclerView.SetItemClickListener((rv, position, itemView) => {

                // An option tap closes the dialog and reports the tapped position as the choice.
                this.Dismiss();
                if (DialogListener != null)
                {
                    DialogListener.OnFinishSingleChoiceDialog(WayOptionsDialogFragment.WAY_OPTIONS_DIALOG, position);
                }
            });
        }


        #endregion DialogFragment Overrides
    }
}
