/*
 * Exercises the cards screens, the card editor with its barcode scanner, the scheduled balance
 * checks and session opening against the test's own transit server. Each test stores cards through
 * the shared database, drives the app by posting actions to the main looper and pumping, then
 * checks views, toasts, dialogs, alarms and notifications. Server-side cards are changed under a
 * lock on server.City, so the next server call sees the change. CleanUp deletes every stored card
 * once the screens are finished, so no test sees another's cards. The last two tests open sessions
 * against throwaway listeners rather than the transit server.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using TalteTor.BroadcastReceivers;
using TalteTor.Client.Models;
using TalteTor.Helpers;
using TalteTor.PlatformSpecific;
using TalteTor.Services;
using Thrift.Protocol;
using Thrift.Server;
using Xunit;
using ZXing;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using DialogButtonType = Android.Support.V7.App.DialogButtonType;

namespace TalteTor.Tests
{
    /// <summary>The cards list, the card editor with the scanner, and the balance checks.</summary>
    [Collection("App")]
    public class CardsTests : AppTest
    {
        /// <summary>
        /// The process-wide database; rows inserted here outlive the test unless CleanUp removes
        /// them.
        /// </summary>
        readonly DatabaseRepository db = DatabaseRepository.Instance;

        public CardsTests()
        {
            // The asserted texts, such as "60 tenge" and "Card type", are the English ones, so the
            // language is set before each test.
            App.Language = LANGUAGE.ENGLISH;
        }

        /// <summary>
        /// Called from Dispose after every activity has finished, so no screen writes a card back
        /// after the delete.
        /// </summary>
        protected override void CleanUp()
        {
            db.DeleteCards(db.GetCards().Select(c => c.Id).ToList());
        }

        /// <summary>
        /// Reads the server's number for a card id under the same lock the writers use; Single
        /// throws unless exactly one server card has that id.
        /// </summary>
        string Pan(int id)
        {
            lock (server.City)
                return server.City.Cards.Single(c => c.Id == id).Pan;
        }

        /// <summary>
        /// The failure message is the last toast actually shown, so a mismatch reports what
        /// appeared instead.
        /// </summary>
        static void Toasted(string text) => Assert.True(Looper.MainLooper.PumpUntil(() => Toast.Shown.LastOrDefault() == text), Toast.Shown.LastOrDefault());

        /// <summary>
        /// The newest open AlertDialog; each test reads it right after the action that opens it.
        /// </summary>
        static AlertDialog LastDialog => Dialog.Open.OfType<AlertDialog>().Last();

        /// <summary>
        /// A single Up event at 0,0, sent on the UI thread, for views that act on touch rather than
        /// on click.
        /// </summary>
        static void Tap(View view) => Ui(() => view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 0, 0, 0)));

        [Fact]
        public void CardsListChecksBalancesMarksLowCardAndDeletes()
        {
            // Stored with 5 trips; the later checks expect the server's answer to replace this
            // with 60 tenge, 1 trip and the social type.
            var low = db.InsertCard(new Card { Name = "Low", Pan = Pan(3), TripsLeft = 5 });
            // A number the server cannot answer for; the refresh later names this card in its
            // failure toast.
            db.InsertCard(new Card { Name = "Lost", Pan = "9643908503399999999", NotifyTripsLeft = -1 });
            db.InsertCard(new Card { Name = "Pass", Pan = Pan(4), NotifyTripsLeft = -1 });
            var cards = Start<CardsActivity>();
            var list = cards.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            // Rows are bound asynchronously, so this pumps until all three exist.
            Assert.True(Looper.MainLooper.PumpUntil(() => list.ChildCount == 3));
            // No balance has been checked yet, so no card notification is set.
            Assert.False(cards.CardNotificationSet);

            // Row 0 is the Low card; clicking a row checks that one card's balance.
            Ui(() => list.GetChildAt(0).PerformClick());
            Toasted("60 tenge");
            var stored = db.GetCard(low);
            // Compared as one tuple, so a failure shows all three stored values together.
            Assert.Equal((60, 1, (int)CARD_TYPE.CARD_SOCIAL), (stored.Balance, stored.TripsLeft, stored.Type));
            Assert.Equal("1", list.GetChildAt(0).FindViewById<TextView>(Resource.Id.tripsLeft).Text);
            // The notification is set only after the check's result has been handled, so this
            // pumps for it.
            Assert.True(Looper.MainLooper.PumpUntil(() => cards.CardNotificationSet));

            // Balance 120 and a pass window running from yesterday to tomorrow, which contains the
            // current time.
            lock (server.City)
            {
                server.City.Cards.Single(c => c.Id == 3).Balance = 120;
                // the low card gets a monthly pass too
                foreach (var pass in server.City.Cards.Where(c => c.Id == 3 || c.Id == 4))
                    (pass.PassBegin, pass.PassEnd) = (DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1));
            }
            // The pull-to-refresh checks every card; only the Lost card fails.
            Ui(() => cards.FindViewById<SwipeRefreshLayout>(Resource.Id.refresher).PerformRefresh());
            Toasted("Could not load the cards info:\r\n Lost");
            // At balance 120 the card now has 3 trips, where 60 gave 1.
            Assert.Equal(3, db.GetCard(low).TripsLeft);
            // Row 2 is the Pass card.
            Assert.Equal("monthly pass", list.GetChildAt(2).FindViewById<TextView>(Resource.Id.desc).Text);
            // its row was red: the pass shows in the normal colour
            Assert.Equal("monthly pass", list.GetChildAt(0).FindViewById<TextView>(Resource.Id.desc).Text);
            // The row uses the normal primary text colour once the pass is active.
            Assert.Equal(Android.Support.V4.Content.ContextCompat.GetColor(cards, Resource.Color.textColorPrimary),
                list.GetChildAt(0).FindViewById<TextView>(Resource.Id.tripsLeft).CurrentTextColor);

            // A long click selects row 1, the Lost card, for the menu's delete action.
            Ui(() => list.GetChildAt(1).PerformLongClick());
            Ui(() => cards.OnOptionsItemSelected(cards.OptionsMenu.FindItem(Resource.Id.delete)));
            Assert.Equal("Delete the card?", LastDialog.Message);
            // Confirming removes the card from both the database and the list, so 3 rows become 2.
            Ui(() => LastDialog.PerformButton(DialogButtonType.Positive));
            Assert.DoesNotContain("Lost", db.GetCards().Select(c => c.Name));
            Assert.Equal(2, list.ChildCount);
        }

        [Fact]
        public void AddedCardGetsFormattedNumberTypeAndPrefix()
        {
            var cards = Start<CardsActivity>();
            Ui(() => cards.FindViewById<View>(Resource.Id.addCardButton).PerformClick());
            var editor = Assert.IsType<CardActivity>(Application.CurrentActivity);
            var number = editor.FindViewById<EditText>(Resource.Id.number);
            // Typed digits are regrouped in fours: "12345678" shows as "1234 5678".
            Ui(() => number.Text = "12345678");
            Assert.Equal("1234 5678", number.Text);

            // The type field reacts to touch, so Tap is used here rather than a click.
            Tap(editor.FindViewById<View>(Resource.Id.type));
            Assert.Equal("Card type", LastDialog.Title);
            // The picker's rows follow CARD_TYPE order, so the enum value serves as the row index.
            Ui(() => ((RecyclerView)LastDialog.FindViewById(Resource.Id.recyclerView)).GetChildAt((int)CARD_TYPE.CARD_STUDENT).PerformClick());
            Assert.Equal("Student", editor.FindViewById<EditText>(Resource.Id.type).Text);
            Ui(() => editor.FindViewById<View>(Resource.Id.doneButton).PerformClick());

            // The stored number is the 11-digit prefix "96431085033" followed by the 8 typed
            // digits, 19 digits in all; the name defaults to the formatted number.
            var card = Assert.Single(db.GetCards());
            Assert.Equal(("9643108503312345678", (int)CARD_TYPE.CARD_STUDENT, "1234 5678"), (card.Pan, card.Type, card.Name));
            // Done closes the editor and returns to the same cards screen.
            Assert.Same(cards, Application.CurrentActivity);
            Assert.True(Looper.MainLooper.PumpUntil(() => cards.FindViewById<RecyclerView>(Resource.Id.recyclerView).ChildCount == 1));
        }

        [Fact]
        public void EditorRefusesWrongLengthAndStoredNumber()
        {
            db.InsertCard(new Card { Name = "Mine", Pan = Pan(1) });
            var editor = Start<CardActivity>();
            var number = editor.FindViewById<EditText>(Resource.Id.number);
            var done = editor.FindViewById<View>(Resource.Id.doneButton);

            // Seven digits is the wrong length, so Done shows a dialog and stores nothing.
            Ui(() => number.Text = "1234567");
            Ui(() => done.PerformClick());
            Assert.Equal("Wrong card number", LastDialog.Title);
            Ui(() => LastDialog.PerformButton(DialogButtonType.Positive));

            // Substring(11) drops the 11-digit prefix the editor adds, leaving the digits a user
            // types for the already stored card.
            Ui(() => number.Text = Pan(1).Substring(11));
            Ui(() => done.PerformClick());
            Assert.Equal("This card is already added", LastDialog.Message);
            Assert.Single(db.GetCards());
            Assert.Same(editor, Application.CurrentActivity);
        }

        [Fact]
        public void ScannedBarcodeFillsNumberAndLooksUpBalance()
        {
            var editor = Start<CardActivity>();
            // the scan awaits a frame: not pumped until idle
            Looper.MainLooper.Post(() => editor.OnOptionsItemSelected(editor.OptionsMenu.FindItem(Resource.Id.scan)));
            // Opening the scanner starts a ZXing activity.
            Assert.True(Looper.MainLooper.PumpUntil(() => Application.CurrentActivity is ZXing.Mobile.ZxingActivity));
            // Kept so a restarted scanner can be told apart from this one.
            var screen = Application.CurrentActivity;

            void Show(string text)
            {
                // Encodes the text as a 400 by 80 Code 128 barcode.
                var code = new MultiFormatWriter().encode(text, BarcodeFormat.CODE_128, 400, 80);
                // One grey byte per pixel, row-major: set modules become 0 (black) and the rest
                // 255 (white).
                var frame = new byte[code.Width * code.Height];
                for (int y = 0; y < code.Height; y++)
                    for (int x = 0; x < code.Width; x++)
                        frame[y * code.Width + x] = code[x, y] ? (byte)0 : (byte)255;
                // The frame goes to the camera that the scanner reads.
                Android.Hardware.Camera.ShowFrame(frame, code.Width, code.Height);
            }

            // a label that is no card number: still scanning
            Show("TALTETOR-42");
            // A code that is not a card number restarts the scan: a new ZXing screen replaces the
            // old one.
            Assert.True(Looper.MainLooper.PumpUntil(() => Application.CurrentActivity is ZXing.Mobile.ZxingActivity && Application.CurrentActivity != screen));
            // The app's own scan activity stays open while the scanner restarts.
            Assert.Contains(Application.Activities, a => a is ScanActivity && !a.IsFinishing);

            // A valid number ends the scan, looks up the balance and returns to the editor.
            Show(Pan(1));
            Toasted("1500 tenge");
            Assert.Same(editor, Application.CurrentActivity);
            Assert.Equal(Card.GetPanFormatted(Pan(1)), editor.FindViewById<EditText>(Resource.Id.number).Text);
            Assert.Equal("General", editor.FindViewById<EditText>(Resource.Id.type).Text);
            // Scanning only fills the form; nothing is stored until Done.
            Assert.Empty(db.GetCards());
        }

        /// <summary>
        /// SingleOrDefault throws if two such alarms are pending, so the schedule must keep at most
        /// one.
        /// </summary>
        static AlarmManager.Alarm CheckAlarm => AlarmManager.Alarms.SingleOrDefault(a => a.Operation.Intent.Component == typeof(CardCheckBalanceReceiver));

        /// <summary>Fires the balance check alarm and waits until the service it starts has set the next one and stopped.</summary>
        static void FireCheck()
        {
            // The old alarm object is kept so its replacement can be detected.
            var alarm = CheckAlarm;
            Ui(alarm.Operation.Send);
            // Done when a different alarm has been set and no CardService is left running.
            Assert.True(Looper.MainLooper.PumpUntil(() => CheckAlarm != null && CheckAlarm != alarm && !Service.Running.OfType<CardService>().Any()));
        }

        [Fact]
        public void BootSchedulesChecksThatUpdateCardsAndNotifyLowBalanceOnce()
        {
            // Card 3 with a notify limit of 2; the check drops it to 1 trip, below that limit.
            var low = db.InsertCard(new Card { Name = "Low", Pan = Pan(3), NotifyTripsLeft = 2 });
            var rich = db.InsertCard(new Card { Name = "Rich", Pan = Pan(1) });
            // Whatever notification is already posted under this id, or null, so a fresh one can
            // be told apart.
            var before = NotificationManager.Posted.GetValueOrDefault(CardService.LOW_BALANCE_ID);
            // a process started at boot has loaded no settings
            App.SettingsLoaded = false;
            App.CheckBalanceTimesADay = 0;

            // Java's clock is the one alarm trigger times use.
            var booted = Java.Lang.JavaSystem.CurrentTimeMillis();
            Ui(() => Application.Context.SendBroadcast(new Intent(Intent.ActionBootCompleted)));
            // The first check is set 5 minutes after boot, with up to 5 s of slack: 300000 to
            // 305000 ms.
            Assert.InRange(CheckAlarm.TriggerAtMillis - booted, 5 * 60000, 5 * 60000 + 5000);
            FireCheck();

            // The server's answers give 1 trip for card 3 and 18 for card 1.
            Assert.Equal((1, 18), (db.GetCard(low).TripsLeft, db.GetCard(rich).TripsLeft));
            var notice = NotificationManager.Posted[CardService.LOW_BALANCE_ID];
            Assert.NotSame(before, notice);
            Assert.Equal(("Low card balance", "Low    -    1 trip left"), (notice.Title, notice.BigText));
            // Integer hours between checks in ms; for example, 4 checks a day gives 24 / 4 = 6 h,
            // which is 21600000 ms.
            var period = 24 / App.CheckBalanceTimesADay * 60 * 60000L;
            // The next check falls up to an hour, plus a minute of slack, before a full period
            // from now.
            Assert.InRange(CheckAlarm.TriggerAtMillis - Java.Lang.JavaSystem.CurrentTimeMillis(), period - 3600000 - 60000, period);

            // the next check finds the card as low as before: no second alert
            FireCheck();
            // The same notification object still stands, so the repeated check posted nothing.
            Assert.Same(notice, NotificationManager.Posted[CardService.LOW_BALANCE_ID]);

            // topped up above its limit, then low again: a new alert
            foreach (var balance in new[] { 120, 40 })
            {
                // 120 takes the card above its limit and 40 makes it low again, with a check after
                // each.
                lock (server.City)
                    server.City.Cards.Single(c => c.Id == 3).Balance = balance;
                FireCheck();
            }
            // Falling low again after a top-up posts a fresh alert.
            Assert.NotSame(notice, NotificationManager.Posted[CardService.LOW_BALANCE_ID]);
        }

        /// <summary>
        /// The app's client certificate store, shared by the session tests.
        /// </summary>
        static CertificateManager Certificates => CertificateManager.Instance(Application.Context);

        [Fact]
        public void SessionRefusesServerWithoutPinnedCertificate()
        {
            // a TLS server that shows the app's own client certificate, not the pinned one
            var impostor = new TThreadPoolServer(new TMultiplexedProcessor(), 0, Certificates.Certificate);
            // Serving runs on a background thread so the assert below can connect.
            new Thread(impostor.Serve) { IsBackground = true }.Start();
            try
            {
                // The certificate differs from the pinned one, so opening the session fails.
                Assert.False(new CommunicationManager { Port = impostor.Port }.OpenSession(Certificates));
            }
            finally
            {
                // Stopped even when the assert fails, so the listener does not outlive the test.
                impostor.Stop();
            }
        }

        [Fact]
        public void RetriedSessionWaitsLonger()
        {
            // takes the connection, never answers the handshake
            var silent = new TcpListener(IPAddress.Loopback, 0);
            // The OS accepts connections on this listener, but nothing ever answers the handshake.
            silent.Start();
            var min = CommunicationManager.TIMEOUT_MILLISECONDS_MIN;
            // This is a static shared by every test, so it is saved here and restored in the
            // finally block.
            CommunicationManager.TIMEOUT_MILLISECONDS_MIN = 200;
            try
            {
                var manager = new CommunicationManager { Port = ((IPEndPoint)silent.LocalEndpoint).Port };
                // The first attempt times out.
                Assert.False(manager.OpenSession(Certificates));
                var watch = Stopwatch.StartNew();
                Assert.False(manager.OpenSession(Certificates));
                // The retry waits at least 300 ms, which is longer than the 200 ms minimum, and
                // returns within 3 s.
                Assert.InRange(watch.ElapsedMilliseconds, 300, 3000);
            }
            finally
            {
                CommunicationManager.TIMEOUT_MILLISECONDS_MIN = min;
                silent.Stop();
            }
        }
    }
}
