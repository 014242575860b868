/*
 * Lists the stored cards: it loads them from DatabaseRepository into Cards, which
 * CardRecyclerAdapter shows, and refreshes them through CommunicationManager, one card on tap or
 * all of them on pull-to-refresh. A long press starts a selection mode, editMode, where taps
 * toggle Card.Selected and the toolbar shows delete for any selection and edit for exactly one.
 * Adding and editing open CardActivity for a result, and OnActivityResult reads its CardId and
 * Deleted extras to add, replace or remove list entries. Background work runs in Task.Run. Cards
 * and the adapter are changed only after an await or in a Progress callback, both of which run on
 * the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using LiteDB;
using TalteTor.Adapters;
using TalteTor.Client.Models;
using TalteTor.Helpers;
using TalteTor.Fragments;
using TalteTor.Interfaces;
using TalteTor.PlatformSpecific;
using TalteTor.Protocol.Thrift;
using TalteTor.UIHelpers;
using Android.Support.Design.Widget;

namespace TalteTor
{
    [Activity(Label = "@string/cards", Theme = "@style/TalteTorTheme")]
    public class CardsActivity : NavigationDrawerActivity, IDialogListener
    {
        /// <summary>
        /// Dialog id checked in OnDialogPositiveResult to recognise the delete confirmation.
        /// </summary>
        private const int CONFIRM_DELETE_DIALOG = 1;
        private int[] typeColors;
        private ImageView bgImage;
        /// <summary>
        /// True while cards are being selected. Taps then toggle selection instead of loading card
        /// info.
        /// </summary>
        private bool editMode;
        /// <summary>
        /// Kept from OnCreateOptionsMenu so RefreshActionBarMenu can show or hide them as the
        /// selection changes.
        /// </summary>
        private IMenuItem deleteItem, editItem;
        private SwipeRefreshLayout refresher;
        private TextView refreshTime;
                        
        public CardRecyclerAdapter Adapter { get; set; }
        /// <summary>
        /// The same list instance is handed to CardRecyclerAdapter. Afterwards the code only
        /// changes its contents and then notifies the adapter.
        /// </summary>
        private List<Card> Cards { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Cards);

            // InitUI must come first, because LoadData uses the refresher, refreshTime and Adapter
            // it creates.
            InitUI();
            LoadData();
        }       

        private void InitUI()
        {
            try
            {
                InitDrawerUI(Resource.Id.cards, false);                

                refresher = FindViewById<SwipeRefreshLayout>(Resource.Id.refresher);
                refresher.SetColorSchemeResources(new int[] {
                                    Resource.Color.cardBlue200,
                                    Resource.Color.refresher_dark,
                                    Resource.Color.cardGreen300,
                                    Resource.Color.cardRed300 });
                refresher.Refresh += this.Refresher_Refresh;
                // Pull-to-refresh stays off until at least one card is loaded.
                refresher.Enabled = false;
                
                refreshTime = FindViewById<TextView>(Resource.Id.refreshTime);
                refreshTime.Visibility = ViewStates.Gone;

                bgImage = FindViewById<ImageView>(Resource.Id.bgImage);

                var recycler = FindViewById<RecyclerView>(Resource.Id.recyclerView);
                recycler.SetLayoutManager(new LinearLayoutManager(this));
                Cards = new List<Card>();
                typeColors = Resources.GetIntArray(Resource.Array.CardTypeColors);
                Adapter = new CardRecyclerAdapter(Cards, typeColors, this);
                recycler.SetAdapter(Adapter);

                // In selection mode a tap toggles that card's selection. Otherwise it fetches
                // fresh info for the tapped card.
                recycler.SetItemClickListener((rv, position, view) =>
                {                                   
                    if (editMode)
                    {
                        Cards[position].Selected = !Cards[position].Selected;
                        Adapter.NotifyItemChanged(position);
                        RefreshActionBarMenu();
                    }
                    else
                    {
                        LoadCardInfo(position);
                    }
                });

                // A long press outside selection mode selects the pressed card and starts
                // selection mode. During selection mode long presses do nothing.
                recycler.SetItemLongClickListener((rv, position, view) =>
                {
                    if (!editMode)
                    {
                        Cards[position].Selected = true;
                        Adapter.NotifyItemChanged(position);
                        RefreshActionBarMenu();
                        editMode = true;
                    }
                });

                var fab = FindViewById<FloatingActionButton>(Resource.Id.addCardButton);
                fab.Click += Fab_Click;
            }
            catch { }
        }

        private void Refresher_Refresh(object sender, EventArgs e)
        {
            // With an empty list there is nothing to refresh, so the pull does nothing.
            if (Cards.Count > 0)
            {
                LoadCardsInfo();
            }
        }

        /// <summary>
        /// Shows the oldest Updated time among all cards. If any card has never been updated, its
        /// DateTime.MinValue is the minimum and the label is hidden. For example, cards updated at
        /// 10:00 and 12:00 on one day show 10:00.
        /// </summary>
        private void RefreshLastUpdatedDate()
        {
            if (Cards.Count > 0)
            {
                var minDate = Cards.Min(c => c.Updated);
                if (minDate != DateTime.MinValue)
                {
                    refreshTime.Text = minDate.ToString("dd.MM.yyyy HH:mm");
                    refreshTime.Visibility = ViewStates.Visible;
                }
                else
                    refreshTime.Visibility = ViewStates.Invisible;
            }
            else
                refreshTime.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Reads all cards from the database in the background. An empty result leaves Cards as it
        /// is.
        /// </summary>
        private async void LoadData()
        {
            try
            {
                List<Card> loadedCards = new List<Card>();
                refresher.Refreshing = true;
                refreshTime.Visibility = ViewStates.Gone;

                await Task.Run(() =>
                {
                    loadedCards = DatabaseRepository.Instance.GetCards();
                });

                if (loadedCards.Count > 0)
                {
                    Cards.Clear();
                    Cards.AddRange(loadedCards);
                    Adapter.NotifyDataSetChanged();
                    // Fades the background image whenever there are cards on top of it.
                    FadeBackgroundImage(Cards.Count > 0);
                }

                if (Cards.Count > 0)
                {
                    RefreshLastUpdatedDate();
                    // Pull-to-refresh is enabled only once there are cards.
                    refresher.Enabled = true;
                }
            }
            catch { }
            finally
            {
                // The spinner is stopped even when loading throws.
                refresher.Refreshing = false;
            }
        }

        /// <summary>
        /// Refreshes every stored card in one session, saves each success and swaps it into Cards
        /// through the progress callback. Afterwards it reports failures in a toast and rechecks
        /// notifications if the notify flag differs from CardNotificationSet.
        /// </summary>
        private async void LoadCardsInfo()
        {
            refresher.Refreshing = true;

            List<Card> updatedCards = new List<Card>();
            List<Card> failedCards = new List<Card>();
            bool notify = false;

            // Progress created on the UI thread runs this callback there, so changing Cards and
            // the adapter is allowed; the background loop only adds to updatedCards, under its
            // lock, which the callback takes too.
            IProgress<int> progress = new Progress<int>(value => 
            {
                Card updCard;
                lock (updatedCards)
                    updCard = updatedCards.FirstOrDefault(c => c.Id == value);
                if (updCard != null)
                {
                    int index = Cards.FindIndex(c => c.Id == value);
                    if (index > -1)
                    {
                        Cards[index] = updCard;
                        Adapter.NotifyDataSetChanged();
                    }
                }
            });

            await Task.Run(() =>
            {
                var manager = new CommunicationManager();
                try
                {
                    var typeMap = Card.GetCardTypeMap();
                    manager.OpenSession(CertificateManager.Instance(this));
                    // The loop runs over fresh database records rather than Cards, and the
                    // progress callback matches them to list entries by Id.
                    var allCards = DatabaseRepository.Instance.GetCards();
                    foreach (var card in allCards)
                    {
                        var info = manager.GetCardInfo(card.Pan);
                        if (info != null && info.Success)
                        {
                            card.UpdateCardInfo(info.ToModel());
                            // The remote type is applied only while the card's type is still
                            // unidentified, so a type the user chose is kept.
                            if (card.Type == (int)CARD_TYPE.CARD_UNIDENTIFIED && typeMap.ContainsKey(info.Type))
                                card.Type = typeMap[info.Type];
                            DatabaseRepository.Instance.UpdateCard(card);

                            lock (updatedCards)
                                updatedCards.Add(card);
                            // Reported after the card is added under the lock, so the callback can
                            // find it in updatedCards.
                            progress.Report(card.Id);

                            // Set when any refreshed card reports NotificationRequired.
                            if (card.NotificationRequired)
                                notify = true;
                        }
                        else
                            failedCards.Add(card);
                    }
                }
                finally
                {
                    manager.CloseSession();
                }
            });

            refresher.Refreshing = false;

            RefreshLastUpdatedDate();

            if (failedCards.Count > 0)
            {
                string msg = string.Empty;
                // If every card failed, one general message is shown, singular or plural by list
                // size. If only some failed, the message lists their names, one per line.
                if (failedCards.Count == Cards.Count)
                {
                    if (Cards.Count == 1)
                    {
                        msg = Resources.GetString(Resource.String.failed_loading_card_info);
                    }
                    else
                    {
                        msg = Resources.GetString(Resource.String.failed_loading_cards_info);
                    }
                }
                else
                {
                    msg = $"{Resources.GetString(Resource.String.failed_loading_cards_info)}:\r\n {string.Join("\r\n", failedCards.Select(c => c.Name))}";
                }
                Toast.MakeText(this, msg, ToastLength.Long).Show();
            }
            else
                Toast.MakeText(this, "OK", ToastLength.Short).Show();

            // CheckCardNotifications runs only when the flag found here differs from
            // CardNotificationSet.
            if (notify != CardNotificationSet)
                CheckCardNotifications();
        }

        /// <summary>
        /// Refreshes a single card on tap. The list entry is replaced only if the database reports
        /// a change.
        /// </summary>
        private async void LoadCardInfo(int position)
        {
            // Guards against a position past the end of the list.
            if (Cards.Count > position)
            {
                refresher.Refreshing = true;                
                bool cardChanged = false;
                bool cardInfoLoaded = false;
                // Works on a copy, so the shown card is not changed from the background thread.
                Card card = new Card(Cards[position]);
                await Task.Run(() =>
                {
                    CommunicationManager manager = new CommunicationManager();
                    manager.OpenSession(CertificateManager.Instance(this));
                    try
                    {
                        var info = manager.GetCardInfo(card.Pan);
                        if (info != null && info.Success)
                        {
                            card.UpdateCardInfo(info.ToModel());
                            if (card.Type == (int)CARD_TYPE.CARD_UNIDENTIFIED)
                            {
                                var typeMap = Card.GetCardTypeMap();
                                if (typeMap.ContainsKey(info.Type))
                                    card.Type = typeMap[info.Type];
                            }
                            cardInfoLoaded = true;
                            // UpdateCard's result decides whether the list entry is swapped after
                            // the await.
                            cardChanged = DatabaseRepository.Instance.UpdateCard(card);
                        }
                    }
                    finally
                    {
                        manager.CloseSession();
                    }
                });

                if (cardChanged)
                {
                    Cards[position] = card;
                    Adapter.NotifyDataSetChanged();
                }
                refresher.Refreshing = false;

                if (cardInfoLoaded)
                {
                    // A successful load shows the balance and updates the refresh time and
                    // notifications, even when nothing changed in the database.
                    Toast.MakeText(this, $"{card.Balance} {Resources.GetString(Resource.String.tenge)}", ToastLength.Long).Show();
                    RefreshLastUpdatedDate();
                    CheckCardNotifications();
                }
                else
                {
                    Toast.MakeText(this, Resources.GetString(Resource.String.failed_loading_card_info), ToastLength.Long).Show();                    
                }
            }
        }

        private void DisplayCardInfoLoadingErrorDialog()
        {
            try
            {
                ConfirmDialogFragment dialog = new ConfirmDialogFragment(-1,
                                                                         0,
                                                                         Resource.String.failed_loading_card_info,
                                                                         0,
                                                                         Resource.String.ok,
                                                                         this);
                dialog.Show(SupportFragmentManager, "CardInfoLoadingErrorDialog");
            }
            catch { }            
        }

        /// <summary>
        /// Delete shows for one or more selected cards and edit for exactly one. A count of -1
        /// means the selection is counted from Cards. For example, with two cards selected,
        /// deselecting one gives a count of 1 and edit appears. When the selection becomes empty,
        /// selection mode ends.
        /// </summary>
        private void RefreshActionBarMenu(int count = -1)
        {
            int selectedCount = count >= 0 ? count : Cards.Count(t => t.Selected);
            deleteItem.SetVisible(selectedCount > 0);
            editItem.SetVisible(selectedCount == 1);

            if (editMode)
            {
                if (selectedCount == 0)
                {
                    editMode = false;
                }
            }
        }                

        private void Fab_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(CardActivity));
            // Passes the current card count to CardActivity, with no CardId, so it opens in add
            // mode.
            intent.PutExtra("Cards", Cards.Count);
            // Request code 0. The outcome is handled in OnActivityResult.
            StartActivityForResult(intent, 0);
        }        

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.delete_edit_toolbar_menu, menu);
            deleteItem = menu.FindItem(Resource.Id.delete);
            editItem = menu.FindItem(Resource.Id.edit);
            // Sets the initial visibility of delete and edit from the current selection.
            RefreshActionBarMenu();
            return true;
        }

        public override void OnBackPressed()
        {
            // In selection mode, Back clears every selection and leaves selection mode instead of
            // leaving the screen.
            if (editMode)
            {
                for (int i=0; i<Cards.Count; i++)
                {
                    if (Cards[i].Selected)
                    {
                        Cards[i].Selected = false;                        
                    }
                }
                Adapter.NotifyDataSetChanged();
                // 0 is passed because every selection was just cleared, which saves a recount.
                RefreshActionBarMenu(0);
                editMode = false;
            }
            else
            {
                // Outside selection mode, the first Back opens the drawer and a Back with the
                // drawer open closes the activity.
                if (!base.DrawerIsOpen)
                {
                    base.OpenDrawer();
                }
                else
                {
                    this.Finish();
                }
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode == Result.Ok)
            {
                // A CardId of 0 means no card was saved, so only the background and refresher are
                // updated.
                int cardId = data.GetIntExtra("CardId", 0);
                if (cardId > 0)
                {
                    // A deleted card is removed from the list by id and selection mode ends.
                    if (data.HasExtra("Deleted"))
                    {
                        var removedIndex = Cards.FindIndex(c => c.Id == cardId);
                        if (removedIndex > -1)
                        {
                            Cards.RemoveAt(removedIndex);
                            Adapter.NotifyDataSetChanged();
                            RefreshActionBarMenu(-1);
                            editMode = false;
                        }
                    }
                    else
                    {
                        // A saved card is reloaded from the database. It replaces the entry with
                        // the same Id, or is appended when it is new.
                        var newCard = DatabaseRepository.Instance.GetCard(cardId);
                        if (newCard != null)
                        {
                            int index = Cards.FindIndex(c => c.Id == newCard.Id);
                            if (index > -1)
                            {
                                Cards[index] = newCard;
                                // The replaced entry is marked selected, so the check below runs
                                // OnBackPressed, which clears all selections and leaves selection
                                // mode.
                                Cards[index].Selected = true;
                            }
                            else
                                Cards.Add(newCard);
                            Adapter.NotifyDataSetChanged();
                        }
                    }
                }
                FadeBackgroundImage(Cards.Count > 0);
                UpdateRefresherState();                
            }

            // OnBackPressed runs when a cancelled result leaves the list empty, which opens the
            // drawer or closes the screen, or when any card is still selected, which clears the
            // selection.
            if ((resultCode != Result.Ok && Cards.Count == 0) || Cards.Any(t => t.Selected))
            {
                OnBackPressed();
            }            
        }

        private void UpdateRefresherState()
        {
            // Pull-to-refresh and the refresh time follow whether any cards remain.
            refresher.Enabled = Cards.Count > 0;
            RefreshLastUpdatedDate();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            switch (id)
            {
                case Resource.Id.delete:
                    DisplayDeleteDialog();
                    return true;
                case Resource.Id.edit:
                    // Edit applies to the first selected card, found by its position in the list.
                    int pos = Cards.FindIndex(t => t.Selected);
                    if (pos > -1)
                    {
                        var card = Cards[pos];
                        Intent intent = new Intent(this, typeof(CardActivity));
                        intent.PutExtra("CardId", card.Id);
                        StartActivityForResult(intent, 0);
                    }
                    return true;                    
            }
            return base.OnOptionsItemSelected(item);
        }

        private void DisplayDeleteDialog()
        {
            try
            {
                // Picks the plural confirmation text when more than one card is selected.
                int msgRes = Cards.Count(t => t.Selected) > 1 ? Resource.String.cards_delete_confirm : Resource.String.card_delete_confirm;
                ConfirmDialogFragment dialog = new ConfirmDialogFragment(CONFIRM_DELETE_DIALOG,
                                                                         0,
                                                                         msgRes,
                                                                         Resource.String.delete,
                                                                         0,
                                                                         this);
                dialog.Show(SupportFragmentManager, "ConfirmDeleteDialog");
            }
            catch { }
        }

        public void OnDialogPositiveResult(int dialogId, int choice, bool confirmed)
        {
            if (dialogId == CONFIRM_DELETE_DIALOG)
            {
                Delete();
            }
        }

        /// <summary>
        /// Deletes all selected cards from the database in one background call, then removes them
        /// from the list and updates the menu, background and notifications.
        /// </summary>
        private async void Delete()
        {
            try
            {
                var cards = Cards.Where(c => c.Selected).ToList();
                if (cards.Count > 0)
                {
                    refresher.Refreshing = true;
                    await Task.Run(() =>
                    {
                        DatabaseRepository.Instance.DeleteCards(cards.Select(c => c.Id).ToList());
                    });

                    foreach (var c in cards)
                    {
                        // Remove works by reference because cards holds the same objects that are
                        // in Cards.
                        Cards.Remove(c);
                    }
                    Adapter.NotifyDataSetChanged();
                    UpdateRefresherState();
                    RefreshActionBarMenu(0);
                    FadeBackgroundImage(Cards.Count > 0);
                    // The removed cards may have required notifications, so the notification state
                    // is checked again.
                    CheckCardNotifications();
                    refresher.Refreshing = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// Dims the background image when fade is true. From API 16 ImageAlpha takes 0 to 255, and
        /// older versions use the float Alpha, so 90 / 255f, about 0.35, gives the same level.
        /// </summary>
        private void FadeBackgroundImage(bool fade)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBean)
            {
                bgImage.ImageAlpha = fade ? 90 : 255;
            }
            else
            {
                bgImage.Alpha = fade ? 90 / 255f : 1f;
            }
        }
    }
}
