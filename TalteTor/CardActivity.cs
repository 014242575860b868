/*
 * Adds or edits one card: with a CardId extra above zero it loads that card from
 * DatabaseRepository, and without one it builds a new card. The card field is the shared state.
 * The number field's change handler, the type and notification dialog callbacks and a camera scan
 * result all write into it, and DoneButton_Click checks it and stores it. Saving or deleting ends
 * the activity with a result Intent that carries CardId, plus Deleted after a delete, and
 * CardsActivity reads these to update its list. A scanned 19-digit number also starts a
 * CommunicationManager lookup that refreshes the in-memory card before it is saved.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using TalteTor.Client.Models;
using TalteTor.Fragments;
using TalteTor.Helpers;
using TalteTor.Interfaces;
using TalteTor.Protocol.Thrift;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using LiteDB;

namespace TalteTor
{
    /// <summary>
    /// The three listener interfaces let the type, confirm and single-choice dialog fragments call
    /// back into this activity.
    /// </summary>
    [Activity(Label = "@string/add_card", Theme = "@style/TalteTorTheme")]
    public class CardActivity : BaseActivity, ICardTypeDialogListener, IDialogListener, ISingleChoiceDialogListener
    {
        /// <summary>
        /// Dialog id given to ConfirmDialogFragment and handed back in OnDialogPositiveResult, so
        /// the callback can tell the delete confirmation apart from info-only dialogs, which use
        /// -1.
        /// </summary>
        private const int CONFIRM_DELETE_DIALOG = 1;
        /// <summary>
        /// Id of the notification dialog. InitUI also passes it straight to
        /// OnFinishSingleChoiceDialog to fill the field without showing the dialog.
        /// </summary>
        private const int SETUP_NOTIFICATION_DIALOG = 2;
        /// <summary>
        /// The card being built or edited. Its Pan keeps digits only, without the spaces shown in
        /// numberEditText.
        /// </summary>
        private Card card;
        private EditText nameEditText;
        private EditText typeEditText;
        private EditText notifyEditText;
        private EditText numberEditText;
        private SwipeRefreshLayout refresher;
        private FloatingActionButton doneButton;
        /// <summary>
        /// Display names and swatch colors, both indexed by the integer value of CARD_TYPE, so both
        /// resource arrays must follow that enum's order.
        /// </summary>
        private string[] typeNames;
        private int[] typeColors;
        /// <summary>
        /// Set when the activity was opened with a CardId above zero. It picks the title, shows the
        /// delete item and chooses update over insert on save.
        /// </summary>
        private bool editMode;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Card);

            // A missing CardId extra gives Id 0, which means add mode.
            card = new Card()
            {
                Id = Intent.GetIntExtra("CardId", 0),
            };
            editMode = card.Id > 0;
            
            // InitUI must run after card.Id is set, because in edit mode it reloads the card by
            // that Id.
            InitUI();
        }
                       
        private void InitUI()
        {            
            typeNames = Resources.GetStringArray(Resource.Array.CardTypeNames);
            typeColors = Resources.GetIntArray(Resource.Array.CardTypeColors);

            refresher = FindViewById<SwipeRefreshLayout>(Resource.Id.refresher);
            // The refresher only serves as a spinner while LoadCardInfo runs, so pull gestures are
            // switched off.
            refresher.Enabled = false;

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            base.SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            if (editMode)
            {
                SupportActionBar.SetTitle(Resource.String.edit_card);
            }

            nameEditText = FindViewById<EditText>(Resource.Id.name);

            numberEditText = FindViewById<EditText>(Resource.Id.number);
            numberEditText.TextChanged += NumberEditText_TextChanged;

            typeEditText = FindViewById<EditText>(Resource.Id.type);
            ((GradientDrawable)typeEditText.GetCompoundDrawables()[2]).SetColor(ContextCompat.GetColor(this, Resource.Color.separator));
            typeEditText.Touch += TypeEditText_Touch;

            notifyEditText = FindViewById<EditText>(Resource.Id.notify);
            notifyEditText.Touch += this.NotifyEditText_Touch;

            doneButton = FindViewById<FloatingActionButton>(Resource.Id.doneButton);
            doneButton.Click += DoneButton_Click;

            if (editMode)
            {
                // Replaces the Id-only placeholder with the stored record. If no record is found,
                // a fresh Card is used instead.
                card = DatabaseRepository.Instance.GetCard(card.Id);
                if (card != null)
                {
                    nameEditText.Text = card.Name;
                    numberEditText.Text = card.Pan;
                    // Reuses the type dialog callback so the type text, swatch color and card.Type
                    // are filled the same way as after a user choice.
                    OnFinishCardTypeDialog((CARD_TYPE)(card.Type));
                }
                else
                    card = new Card();
            }
            // Shows the current notification setting through the dialog callback. The +1 offsets
            // the -1 in that callback, so NotifyTripsLeft -1 maps to item 0 and comes back as -1.
            OnFinishSingleChoiceDialog(SETUP_NOTIFICATION_DIALOG, card.NotifyTripsLeft + 1);
        }

        private void HideSoftKeyboard()
        {
            var imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
            View view = this.CurrentFocus;
            // With no focused view, a new View supplies the window token handed to
            // HideSoftInputFromWindow.
            if (view == null)
            {
                view = new View(this);
            }
            else
            {
                // Clearing focus takes the caret out of the field that had the keyboard.
                view.ClearFocus();
            }
            imm.HideSoftInputFromWindow(view.WindowToken, 0);
        }

        private void NotifyEditText_Touch(object sender, View.TouchEventArgs e)
        {
            // Acts only on the finger-up event, so one tap opens one dialog rather than one for
            // each down or move event.
            if (e.Event.Action == MotionEventActions.Up)
            {
                HideSoftKeyboard();
                DisplayNotificationsDialog();
            }
        }

        /// <summary>
        /// Regroups the typed number with spaces through Card.GetPanFormatted and keeps the caret
        /// near where the user was typing.
        /// </summary>
        private void NumberEditText_TextChanged(object sender, TextChangedEventArgs e)
        {
            int selectStart = numberEditText.SelectionStart;
            string input = e.Text.ToString();

            // Spaces are stripped first so that already formatted text is regrouped from bare
            // digits.
            string noSpaces = input.Replace(" ", string.Empty);
            string formatted = Card.GetPanFormatted(noSpaces);
            // When the edit inserted text and formatting made the text longer, the caret moves
            // forward by the added length. For example, if one typed digit makes formatting insert
            // one space, the caret moves one place further than where Android left it.
            if (formatted.Length > input.Length && e.AfterCount > e.BeforeCount)
            {
                selectStart += formatted.Length - input.Length;
            }

            // Setting Text raises TextChanged again. The nested call sees text that is already
            // formatted, so formatted equals input and no further change happens.
            if (formatted != input)
            {
                numberEditText.Text = formatted;
                // The caret is clamped so SetSelection never gets a position past the end of the
                // text.
                if (selectStart > formatted.Length)
                {
                    numberEditText.SetSelection(formatted.Length);
                }
                else
                {
                    numberEditText.SetSelection(selectStart);
                }
                
            }
            // card.Pan always receives the space-free digits, whatever the displayed formatting.
            card.Pan = noSpaces;
        }

        private void TypeEditText_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Up)
            {
                HideSoftKeyboard();
                DisplayCardTypeDialog();
            }
        }

        /// <summary>
        /// Checks the number, completes it and then either updates the stored card or inserts a new
        /// one. An invalid number shows the wrong-number dialog and leaves the activity open.
        /// </summary>
        private void DoneButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(card.Pan))
            {
                int panLength = card.Pan.Length;
                // Only 8-digit short numbers and 19-digit full numbers are accepted.
                if (panLength == 8 || panLength == 19)
                {
                    card.Name = nameEditText.Text;
                    // An 8-digit number gets one of two 11-digit prefixes, chosen by the selected
                    // card type, which makes 19 digits. The type must therefore be chosen before
                    // saving to pick the prefix.
                    if (card.Pan.Length == 8)
                        card.Pan = ((card.Type == (int)CARD_TYPE.CARD_STUDENT) || (card.Type == (int)CARD_TYPE.CARD_SOCIAL)) ? "96431085033" + card.Pan : "96439085033" + card.Pan;
                    // With no name typed, the name becomes the tail of the formatted number after
                    // its 14th character.
                    if (string.IsNullOrEmpty(card.Name))
                    {
                        string panFormatted = Card.GetPanFormatted(card.Pan);
                        if (panFormatted.Length > 14)
                            card.Name = panFormatted.Substring(14);
                    }
                    if (editMode)
                    {
                        DatabaseRepository.Instance.UpdateCard(card);
                        FinishWithResult(card.Id, false);
                    }
                    else
                    {
                        // In add mode a card whose Pn field equals the full number already exists,
                        // so the user is told and the activity stays open.
                        var existingCard = DatabaseRepository.Instance.GetCard(Query.EQ("Pn", card.Pan));
                        if (existingCard != null)
                        {
                            DisplayCardExistsDialog();
                        }
                        else
                        {
                            var id = DatabaseRepository.Instance.InsertCard(card);
                            FinishWithResult(id, false);
                        }
                    }
                }
                else
                {
                    DisplayCardNumberWrongDialog();
                }
            }
            else
            {
                DisplayCardNumberWrongDialog();
            }            
        }

        /// <summary>
        /// Returns the card id to CardsActivity and closes this screen. CardsActivity reloads the
        /// card by that id, or removes it when Deleted is present.
        /// </summary>
        private void FinishWithResult(int cardId, bool deleted)
        {
            Intent intent = new Intent(this, typeof(CardsActivity));
            intent.PutExtra("CardId", cardId);

            if (deleted)
            {
                // CardsActivity only checks whether Deleted is present, not its value.
                intent.PutExtra("Deleted", true);
            }

            SetResult(Result.Ok, intent);
            Finish();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.delete_scan_toolbar_menu, menu);

            // A new card has nothing to delete, so the delete item shows only in edit mode.
            if (!editMode)
                menu.FindItem(Resource.Id.delete).SetVisible(false);
            
            // Scanning needs a camera, so the scan item is hidden on devices without one.
            if (!PackageManager.HasSystemFeature(PackageManager.FeatureCamera))
            {
                menu.FindItem(Resource.Id.scan).SetVisible(false);
            }

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The up arrow closes the screen without setting a result.
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
                case Resource.Id.delete:
                    DisplayDeleteDialog();
                    return true;
                case Resource.Id.scan:
                    // Request code 0. The scanned number comes back in the CardPan extra handled
                    // by OnActivityResult.
                    StartActivityForResult(new Intent(this, typeof(ScanActivity)), 0);
                    return true;                    
            }
            return base.OnOptionsItemSelected(item);
        }       

        private void DisplayCardTypeDialog()
        {
            try
            {
                // Preselects the card's current type, or CARD_UNIDENTIFIED when there is no card.
                CardTypeDialogFragment dialog = new CardTypeDialogFragment((card != null) ? (CARD_TYPE)card.Type : CARD_TYPE.CARD_UNIDENTIFIED, this);
                dialog.Show(SupportFragmentManager, "CardTypeDialog");
            }
            catch { }
        }

        private void DisplayCardExistsDialog()
        {
            try
            {
                // Id -1 and a null listener make this an info-only dialog with no callback.
                ConfirmDialogFragment dialog = new ConfirmDialogFragment(-1,
                                                                         0,
                                                                         Resource.String.card_exists,                                                                         
                                                                         0,
                                                                         Resource.String.ok,
                                                                         null);
                dialog.Show(SupportFragmentManager, "CardExistsDialog");
            }
            catch { }
        }

        private void DisplayDeleteDialog()
        {
            try
            {                
                // This activity is the listener, so a confirmed delete comes back through
                // OnDialogPositiveResult with CONFIRM_DELETE_DIALOG.
                ConfirmDialogFragment dialog = new ConfirmDialogFragment(CONFIRM_DELETE_DIALOG,
                                                                         0,
                                                                         Resource.String.card_delete_confirm,
                                                                         Resource.String.delete,
                                                                         0,
                                                                         this);
                dialog.Show(SupportFragmentManager, "ConfirmDeleteDialog");
            }
            catch { }
        }

        private void DisplayCardNumberWrongDialog()
        {
            try
            {
                ConfirmDialogFragment dialog = new ConfirmDialogFragment(-1,
                                                                         Resource.String.card_number_wrong,
                                                                         Resource.String.card_number_wrong_desc,
                                                                         0,
                                                                         Resource.String.ok,
                                                                         null);
                dialog.Show(SupportFragmentManager, "CardExistsDialog");
            }
            catch { }
        }

        private void DisplayNotificationsDialog()
        {
            try
            {                
                // The preselected item is NotifyTripsLeft + 1, the same offset that
                // OnFinishSingleChoiceDialog removes.
                SingleChoiceDialogFragment dialog = new SingleChoiceDialogFragment(SETUP_NOTIFICATION_DIALOG,    
                                                                                   Resource.String.notify_trips_left,
                                                                                   Resource.Array.NotifyNames,
                                                                                   card.NotifyTripsLeft + 1, this, LocalizedContext);
                dialog.Show(SupportFragmentManager, "NotificationsDialog");
            }
            catch { }
        }

        /// <summary>
        /// Only the delete confirmation is handled here. Other dialog ids are ignored.
        /// </summary>
        public void OnDialogPositiveResult(int dialogId, int choice, bool confirmed)
        {
            switch(dialogId)
            {
                case CONFIRM_DELETE_DIALOG:
                    Delete();
                    // card.Id is still set after the database delete, so the list screen can find
                    // and remove the matching entry.
                    FinishWithResult(card.Id, true);
                    break;
            }
        }

        private void Delete()
        {
            DatabaseRepository.Instance.DeleteCard(card.Id);
        }

        public void OnFinishCardTypeDialog(CARD_TYPE type)
        {
            // The type value indexes both arrays directly, so a value outside their length throws
            // IndexOutOfRangeException.
            typeEditText.Text = typeNames[(int)type];
            ((GradientDrawable)typeEditText.GetCompoundDrawables()[2]).SetColor(typeColors[(int)type]);
            card.Type = (int)type;
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Only a successful scan that carries a CardPan extra is used.
            if (resultCode == Result.Ok && data.HasExtra("CardPan"))
            {
                var result = data.GetStringExtra("CardPan");
                if (!string.IsNullOrEmpty(result))
                {
                    // Setting the formatted text also runs NumberEditText_TextChanged, and
                    // card.Pan is then set to the raw result.
                    numberEditText.Text = Card.GetPanFormatted(result);
                    card.Pan = result;
                    LoadCardInfo();
                }
            }
        }

        /// <summary>
        /// Fetches balance and type for a full 19-digit number on a background thread. Shorter
        /// numbers are skipped, since they are only completed on save.
        /// </summary>
        private async void LoadCardInfo()
        {
            if (!string.IsNullOrEmpty(card.Pan) && card.Pan.Length == 19)
            {
                refresher.Enabled = true;
                refresher.Refreshing = true;
                // The lookup works on a copy, so the card on screen is not changed from the
                // background thread.
                Card updCard = new Card(card);

                bool updated = false;
                await Task.Run(() =>
                {
                    CommunicationManager manager = new CommunicationManager();
                    try
                    {
                        // The session is closed in finally, even when GetCardInfo throws.
                        manager.OpenSession(PlatformSpecific.CertificateManager.Instance(this));
                        var info = manager.GetCardInfo(updCard.Pan);
                        if (info != null && info.Success)
                        {
                            updated = true;
                            updCard.UpdateCardInfo(info.ToModel());
                            // Maps the remote type code to a local card type. Codes missing from
                            // the map keep the current type.
                            var typeMap = Card.GetCardTypeMap();
                            if (typeMap.ContainsKey(info.Type))
                                updCard.Type = typeMap[info.Type];
                        }
                    }
                    finally
                    {
                        manager.CloseSession();
                    }
                });
                // The updated copy replaces card, so the loaded details reach the database only
                // when Done is pressed.
                card = updCard;
                OnFinishCardTypeDialog((CARD_TYPE)(card.Type));
                refresher.Refreshing = false;
                refresher.Enabled = false;

                // On success the toast shows the balance followed by the currency string.
                if (updated)
                    Toast.MakeText(this, $"{card.Balance} {Resources.GetString(Resource.String.tenge)}", ToastLength.Long).Show();
                else
                    Toast.MakeText(this, Resources.GetString(Resource.String.failed_loading_card_info), ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Maps a list index to NotifyTripsLeft = choice - 1. For example, index 3 stores 2.
        /// </summary>
        public void OnFinishSingleChoiceDialog(int dialogId, int choice)
        {
            card.NotifyTripsLeft = choice - 1;
            var choices = Resources.GetStringArray(Resource.Array.NotifyNames);
            // The text is set only for an index inside the array, but NotifyTripsLeft is stored
            // either way.
            if (choice < choices.Length)
            {
                notifyEditText.Text = choices[choice];
                // Puts the caret at the end of the new text.
                notifyEditText.SetSelection(notifyEditText.Length());
            }            
        }
    }
}
