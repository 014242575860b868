/*
 * Binds a list of Card models to card_list_item rows in a RecyclerView. OnCreateViewHolder
 * inflates a row and CardViewHolder looks up its child views once, and OnBindViewHolder then fills
 * those views from the card at each position. The adapter keeps the caller's card list, a colour
 * table indexed by card type, and a Context that it uses to resolve strings and colours. Each row
 * shows either an active monthly pass or the remaining trips, with the trip count in a warning
 * colour once it reaches the card's notify threshold.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TalteTor.Client.Models;
using System;
using System.Collections.Generic;
using System.Globalization;


namespace TalteTor.Adapters
{
    public class CardRecyclerAdapter : RecyclerView.Adapter
    {
        private List<Card> Items { get; set; }

        /// <summary>
        /// Background colours for the type strip, indexed by Card.Type; a type at or past the end
        /// of the array gets light gray instead.
        /// </summary>
        private int[] Colors { get; set; }

        private Context Context { get; set; }

        public CardRecyclerAdapter(List<Card> cards, int[] colors, Context context)
        {
            // The list is held by reference, so the caller's later changes to it show up on the
            // next bind.
            Items = cards;
            Colors = colors;
            Context = context;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.card_list_item, parent, false);
            return new CardViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            Card card = Items[position];
            // Only CardViewHolder instances reach here, because OnCreateViewHolder creates no
            // other holder type.
            CardViewHolder view = holder as CardViewHolder;

            view.Name.Text = card.Name;
            view.Number.Text = Card.GetPanFormatted(card.Pan);
            // The amount is followed by the localised currency word, for example "1500 " plus the
            // tenge string.
            view.Balance.Text = $"{card.Balance} {Context.GetString(Resource.String.tenge)}";

            DateTime now = DateTime.Now;
            // A pass counts as active only while now lies strictly between PassBeg and PassEnd. In
            // that case the trip field shows the current month's English name, such as "March",
            // instead of a count.
            if (card.PassBeg < now && card.PassEnd > now)
            {
                // The text appearance is set in both branches because a recycled row keeps
                // whatever style it was last given.
                TextViewCompat.SetTextAppearance(view.TripsLeft, Resource.Style.CardUnlimitedStyle);
                view.TripsLeft.Text = now.ToString("MMMM", new CultureInfo("en-US"));
                view.Description.Text = Context.GetString(Resource.String.monthly_pass);
            }
            else
            {
                TextViewCompat.SetTextAppearance(view.TripsLeft, Resource.Style.CardTextStyle);
                view.TripsLeft.Text = card.TripsLeft.ToString();
                view.Description.Text = Context.GetString(Resource.String.trips_left);
                // A NotifyTripsLeft of -1 or lower turns the warning off. For example, with
                // NotifyTripsLeft 3 and TripsLeft 2 the count is drawn in the low-balance colour,
                // while TripsLeft 4 resets it to the primary colour so a recycled row doesn't stay
                // highlighted.
                if (card.NotifyTripsLeft > -1 && card.TripsLeft <= card.NotifyTripsLeft)
                {
                    view.TripsLeft.SetTextColor(new Color(ContextCompat.GetColor(Context, Resource.Color.colorLowBalance)));
                }
                else
                {
                    view.TripsLeft.SetTextColor(new Color(ContextCompat.GetColor(Context, Resource.Color.textColorPrimary)));
                }

            }

            // With three colours, types 0 to 2 take their own colour and type 3 falls back to
            // gray.
            if (card.Type < Colors.Length)
            {
                view.Type.SetBackgroundColor(new Color(Colors[card.Type]));
            }
            else
            {
                view.Type.SetBackgroundColor(new Color(ContextCompat.GetColor(Context, Resource.Color.colorLightGray)));
            }

            // The scrim overlay marks a selected card, and it is hidden again for unselected ones
            // because the view may be recycled.
            if (card.Selected)
                view.Scrim.Visibility = ViewStates.Visible;
            else
                view.Scrim.Visibility = ViewStates.Gone;
        }

        public override int ItemCount => Items.Count;

        public class CardViewHolder : RecyclerView.ViewHolder
        {
            public TextView Name { get; set; }
            public TextView Number { get; set; }
            public TextView Balance { get; set; }
            public TextView TripsLeft { get; set; }
            public TextView Description { get; set; }
            public View Type { get; set; }

            public View Scrim { get; set; }

            public CardViewHolder(View view) : base(view)
            {
                Name = view.FindViewById<TextView>(Resource.Id.name);
                Number = view.FindViewById<TextView>(Resource.Id.number);
                Balance = view.FindViewById<TextView>(Resource.Id.balance);
                TripsLeft = view.FindViewById<TextView>(Resource.Id.tripsLeft);
                Description = view.FindViewById<TextView>(Resource.Id.desc);
                Type = view.FindViewById<View>(Resource.Id.type);
                Scrim = view.FindViewById<View>(Resource.Id.scrim);
            }

        }



    }



}
