using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using TalteTor.BroadcastReceivers;
using TalteTor.Client.Models;
using TalteTor.Helpers;
using TalteTor.PlatformSpecific;
using TalteTor.UIHelpers;
using Java.Lang;
using TalteTor.Protocol.Thrift;
using static Android.Manifest;

namespace TalteTor.Services
{
    /// <summary>
    /// Foreground service that, on each start, refreshes every stored card from the server, raises
    /// a single low-balance broadcast, schedules the next check with an alarm and then stops
    /// itself.
    /// </summary>
    [Service(Name = "taltetor.almaty.ralritec.CardService")]
    public class CardService : Service
    {
        /// <summary>
        /// SERVICE_ID is both the foreground notification id and the request code of the alarm
        /// PendingIntent, so every RescheduleCheck call targets the same alarm.
        /// </summary>
        public static int SERVICE_ID = 10003, LOW_BALANCE_ID = 10004;
        /// <summary>
        /// Action of the ordered broadcast sent for low balances; a receiver must filter on this
        /// string to get the title and message extras.
        /// </summary>
        public static string CardsLowBalanceAction = "CardsLowBalanceAction";
        /// <summary>
        /// Built in OnStartCommand before the notification and the worker thread, which both read
        /// it for translated strings.
        /// </summary>
        Context LocalizedContext;

        System.Threading.Thread CardThread { get; set; }

        public override void OnCreate()
        {
            base.OnCreate();
        }

        public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
            App.Language = (LANGUAGE)App.LoadIntSetting((int)Setting.KEYS.LANGUAGE, (int)LANGUAGE.NOT_SET);
            // Recreate the context with the selected culture
            LocalizedContext = LocaleManager.UpdateResources(this.BaseContext, App.Language.ToLocaleString());

            // Calls the private overload; on Android O and later this must follow
            // StartForegroundService soon, which is how Run starts the service.
            StartForeground();
            // Network and database work runs off the main thread, so OnStartCommand returns at
            // once; every start makes a new thread and overwrites this property.
            CardThread = new System.Threading.Thread(CardServiceThread);
            CardThread.Start();
            return base.OnStartCommand(intent, flags, startId);
        }

        private void Stop()
        {
            // Removes the foreground notification and ends the service; the worker thread calls
            // this as its last step.
            StopForeground(true);
            StopSelf();
        }

        private void StartForeground()
        {
            StartForeground(SERVICE_ID, NotificationHelper.GetCardServiceNotification(LocalizedContext));
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Card balance check thread
        /// </summary>
        void CardServiceThread()
        {
            var client = new CommunicationManager();
            try
            {
                // The finally block closes the session whether opening it, reading cards or
                // sending the broadcast fails.
                client.OpenSession(CertificateManager.Instance(this));
                var cardTypes = Card.GetCardTypeMap();
                var lowBalanceCards = new List<Card>();

                foreach (var card in DatabaseRepository.Instance.GetCards(null))
                {
                    // Cards with no reply or an unsuccessful reply are neither changed nor saved.
                    var cardInfo = client.GetCardInfo(card.Pan);
                    if (cardInfo != null && cardInfo.Success)
                    {
                        card.UpdateCardInfo(cardInfo.ToModel());
                        // A card's type is filled in from the server only while it is still 0 and
                        // the server type is in the map.
                        if (card.Type == 0 && cardTypes.ContainsKey(cardInfo.Type))
                            card.Type = cardTypes[cardInfo.Type];
                        // A limit of -1 turns alerts off. LastTripsNotified keeps a card from
                        // alerting on every run while it stays at or under its limit: only a lower
                        // trip count alerts again, and a card back above its limit is reset.
                        if ((card.NotifyTripsLeft > -1) && (card.TripsLeft <= card.NotifyTripsLeft) && (card.LastTripsNotified < 0 || card.TripsLeft < card.LastTripsNotified))
                        {
                            // Example: limit 3, 2 trips left, LastTripsNotified -1 alerts and
                            // stores 2; the next run at 2 trips stays silent, and 1 trip alerts
                            // again.
                            lowBalanceCards.Add(card);
                            card.LastTripsNotified = card.TripsLeft;
                        }
                        else if (!card.NotificationRequired)
                            card.LastTripsNotified = -1;
                        DatabaseRepository.Instance.UpdateCard(card);
                    }
                }

                if (lowBalanceCards.Count > 0)
                {
                    // The plural title is used when more than one card is low.
                    var title = lowBalanceCards.Count > 1 ? LocalizedContext.Resources.GetString(Resource.String.low_cards_balance) : LocalizedContext.Resources.GetString(Resource.String.low_card_balance);
                    var notification = GetLowBalanceNotification(lowBalanceCards, LocalizedContext);
                    SendLowBalanceBroadcast(title, notification);
                }
            }
            finally
            {
                client.CloseSession();
            }

            // A start by an alarm or at boot has not loaded the settings yet.
            if (!App.SettingsLoaded)
                App.LoadSettings();
            if (App.CheckBalanceTimesADay > 0)
            {
                var random = new Random();
                // Integer hours between checks minus one, in minutes, plus 0 to 59 random minutes;
                // 4 checks a day gives (6 - 1) * 60 + 0..59 = 300 to 359 minutes.
                var nextCheck = ((24 / App.CheckBalanceTimesADay) - 1) * 60 + random.Next(60);
                RescheduleCheck(this, nextCheck);
            }
            // Reached only after the alarm is set, so the next start comes from
            // CardCheckBalanceReceiver.
            Stop();
        }

        string GetLowBalanceNotification(List<Card> lowBalanceCards, Context context)
        {
            string text = string.Empty;
            if (lowBalanceCards != null && context != null && lowBalanceCards.Count > 0)
            {
                var tripsLeft = context.Resources.GetStringArray(Resource.Array.cards_tripsleft);
                foreach (var card in lowBalanceCards)
                {
                    // The string array is indexed by TripsLeft + 1, so entry 0 is for -1 trips;
                    // cards past the array's end are left out of the message.
                    if (card.TripsLeft + 1 < tripsLeft.Length)
                    {
                        if (!string.IsNullOrEmpty(text))
                            text += "\r\n";
                        text = text + card.Name + "    -    " + tripsLeft[card.TripsLeft + 1];
                    }
                }
            }
            return text;
        }

        void SendLowBalanceBroadcast(string title, string notification)
        {
            // Nothing is sent when every low card was left out of the message.
            if (!string.IsNullOrEmpty(title) && !string.IsNullOrEmpty(notification))
            {
                var intent = new Intent(CardsLowBalanceAction);
                intent.PutExtra("Title", title);
                intent.PutExtra("Message", notification);
                // Sent ordered with no required permission, so receivers run one at a time by
                // priority.
                this.SendOrderedBroadcast(intent, null);
            }
        }

        public static void RescheduleCheck(Context context, int checkInMinutes)
        {
            if (context == null)
                return;
            var now = DateTime.Now;
            var next = now.AddMinutes(checkInMinutes);
            var intent = new Intent(context, typeof(CardCheckBalanceReceiver));
            // Same request code and UpdateCurrent give the existing PendingIntent, and the Cancel
            // below drops any alarm already set with it.
            var pendingIntent = PendingIntent.GetBroadcast(context, CardService.SERVICE_ID, intent, PendingIntentFlags.UpdateCurrent);
            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            alarmManager.Cancel(pendingIntent);

            // The offset is checkInMinutes in milliseconds, e.g. 300 minutes is 18,000,000 ms,
            // added to the Java wall clock for an RTC alarm.
            long timeLeft = (long)(next - now).TotalMilliseconds;
            long datetimeToAlarm = JavaSystem.CurrentTimeMillis() + timeLeft;
            if (datetimeToAlarm > 0)
            {
                // From Android M the alarm may fire during Doze, from Lollipop it is exact, and
                // older versions use the inexact Set.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                    alarmManager.SetAndAllowWhileIdle(AlarmType.RtcWakeup, datetimeToAlarm, pendingIntent);
                else if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                    alarmManager.SetExact(AlarmType.RtcWakeup, datetimeToAlarm, pendingIntent);
                else
                    alarmManager.Set(AlarmType.RtcWakeup, datetimeToAlarm, pendingIntent);
            }
        }

        public static void Run(Context context)
        {
            try
            {
                var cardsIntent = new Intent(context, typeof(CardService));
                // Android O and later require StartForegroundService for a background start; any
                // failure is only traced.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                    context.StartForegroundService(cardsIntent);
                else
                    context.StartService(cardsIntent);

            }
            catch (Exception ex)
            {
                App.Trace(ex.ToString());
            }
        }

        public static void Trace(Context context, string message)
        {
            using (Handler handler = new Handler(Looper.MainLooper))
            {
                // Posts to the main looper so the toast can be shown from the worker thread.
                handler.Post(() => Toast.MakeText(context, message, ToastLength.Long).Show());
            }
        }

        void Trace(string message)
        {
            Trace(this, message);
        }

        public override IBinder OnBind(Intent intent)
        {
            // Returning null means the service can only be started, not bound.
            return null;
        }
    }
}
