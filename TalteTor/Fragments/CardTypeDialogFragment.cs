/*
 * Shows a single-choice list of card types in a dialog and reports the tapped type to a listener.
 * The type passed in only tells the adapter which row to mark. A tap replaces that type, closes
 * the dialog, then calls the listener.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using Android.Gms.Maps.Model;
using Android.Support.V4.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using TalteTor.Adapters;
using Android.Support.V7.Widget;
using TalteTor.UIHelpers;
using TalteTor.Client.Models;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace TalteTor.Fragments
{
    public class CardTypeDialogFragment : BaseDialogFragment
    {
        CardTypeRecyclerAdapter Adapter { get; set; }
        CARD_TYPE SelectedType{ get; set; }
        ICardTypeDialogListener DialogListener { get; set; }

        public CardTypeDialogFragment() : base()
        {
        }

        /// <summary>
        /// The listener may be null; a tap then only closes the dialog.
        /// </summary>
        public CardTypeDialogFragment(CARD_TYPE type, ICardTypeDialogListener listener)
        {
            SelectedType = type;
            DialogListener = listener;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            using (var builder = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogCustom))
            {
                var view = Activity.LayoutInflater.Inflate(Resource.Layout.card_type_dialog, null);
                var items = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
                SetupRecyclerView(items);

                builder.SetTitle(Resource.String.card_type);
                builder.SetView(view);
                return builder.Create();
            }
        }

        void SetupRecyclerView(RecyclerView recyclerView)
        {
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            Adapter = new CardTypeRecyclerAdapter(SelectedType, Activity);
            recyclerView.SetAdapter(Adapter);
            recyclerView.SetItemClickListener((rv, position, view) =>
            {
                // The row index is cast straight to the enum, so row 0 becomes the member with
                // value 0; this holds only while the adapter lists types in enum-value order.
                SelectedType = (CARD_TYPE)position;
                // Dismissing first means the listener runs while the dialog is already closing.
                Dismiss();
                if (DialogListener != null)
                {
                    DialogListener.OnFinishCardTypeDialog(SelectedType);
                }
            });
        }
    }
}
