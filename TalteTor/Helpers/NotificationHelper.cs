/*
 * Builds and posts the app's notices for changed route schemes, low card balance and visited
 * stops, and builds the notifications that the card and trip services show. Each method first
 * makes sure its channel exists through CreateNotificationChannel, then fills a NotificationCompat
 * builder. It then either posts the result under a fixed id from TripService or CardService, so a
 * newer notice of the same kind replaces the older one, or returns it to the caller. Route-change
 * notices also play the app's own sound through SoundUtils during daytime hours.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using TalteTor.Client.Models;
using TalteTor.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalteTor.Helpers
{
    public class NotificationHelper
    {
        public static void NotifyRoutesChanged(Context context, List<string> routesChanged, LANGUAGE lang)
        {
            // Nothing is posted for a null context or for a null or empty list.
            if (context != null && routesChanged != null && routesChanged.Count > 0)
            {
                string title = string.Empty;
                string message = string.Empty;
                
                // Kazakh puts the route names in the title and the changed phrase in the text;
                // every other language swaps the two. The phrase is chosen by count, so two routes
                // give route_schemes_changed and one gives route_scheme_changed.
                if (lang== LANGUAGE.KAZAKH)
                {
                    title = string.Join(", ", routesChanged);
                    message = routesChanged.Count > 1 ? context.GetString(Resource.String.route_schemes_changed) : context.GetString(Resource.String.route_scheme_changed);
                }
                else
                {
                    title = routesChanged.Count > 1 ? context.GetString(Resource.String.route_schemes_changed) : context.GetString(Resource.String.route_scheme_changed);
                    message = string.Join(", ", routesChanged);
                }

                // The channel name uses the plural phrase whatever the count.
                var channelId = CreateNotificationChannel(context, "routes_changed", context.GetString(Resource.String.route_schemes_changed));

                NotificationCompat.Builder notificationBuilder = new NotificationCompat.Builder(context, channelId)
                                                               .SetContentTitle(title)
                                                               .SetAutoCancel(true)
                                                               .SetContentText(message)
                                                               .SetSmallIcon(Resource.Drawable.notify_white);

                NotificationManager notificationManager = ((NotificationManager)context.GetSystemService(Android.Content.Context.NotificationService));
                // Because the id is fixed, a later change notice replaces the one still shown.
                notificationManager.Notify(TripService.ROUTE_SCHEME_CHANGED_ID, notificationBuilder.Build());

                var time = DateTime.Now;

                // Sound plays only when Hour is 6 to 21, from 06:00 through 21:59 local time, so
                // at 05:30 or 22:00 the notice is silent. It also waits for App.SettingsLoaded,
                // because the sound type, uri and volume come from those settings.
                if (time.Hour > 5 && time.Hour < 22 && App.SettingsLoaded)
                {
                    TalteTor.Helpers.SoundUtils.PlayNotification(context, App.NotificationType, App.NotificationUri, App.NotificationVolume, true);
                }
            }
        }

        public static void NotifyLowBalance(Context context, string title, string message)
        {
            var channelId = CreateNotificationChannel(context, "low_balance", context.GetString(Resource.String.low_cards_balance));

            // BigTextStyle lets a long message expand instead of being cut to one line.
            NotificationCompat.Builder notificationBuilder = new NotificationCompat.Builder(context, channelId)
                                                               .SetContentTitle(title)
                                                               .SetAutoCancel(true)
                                                               .SetStyle(new NotificationCompat.BigTextStyle().BigText(message))
                                                               .SetSmallIcon(Resource.Drawable.card_transp_054);

            NotificationManager notificationManager = ((NotificationManager)context.GetSystemService(Android.Content.Context.NotificationService));
            // Posting under CardService.LOW_BALANCE_ID replaces any low-balance notice already
            // shown.
            notificationManager.Notify(CardService.LOW_BALANCE_ID, notificationBuilder.Build());
        }

        public static void NotifyTripVisited(Context context, List<StopVisitView> visits, int tripId)
        {
            if (visits != null && visits.Count > 0)
            {
                var message = string.Empty;
                // Each visit becomes one line of the form Name: RouteNames, and lines are joined
                // with CRLF, so two visits give "Stop A: x\r\nStop B: y".
                foreach (var visit in visits)
                {
                    if (message != string.Empty)
                    {
                        message += "\r\n";
                    }
                    message += $"{visit.Name}: {visit.RouteNames}";
                }

                var title = visits.Count > 1 ? context.Resources.GetString(Resource.String.stops_visited) :context.Resources.GetString(Resource.String.stop_visited);

                var channelId = CreateNotificationChannel(context, "trips_visited", context.GetString(Resource.String.stops_visited));
                var notificationBuilder = new NotificationCompat.Builder(context, channelId)
                                                               .SetContentTitle(title)
                                                               .SetContentText(message)
                                                               .SetAutoCancel(true)
                                                               .SetSmallIcon(Resource.Mipmap.bus);
                // Only a positive trip id gives the notification a tap action, which opens
                // MainActivity with that id in the TripId extra.
                if (tripId > 0)
                {
                    var contentIntent = new Intent(context, typeof(MainActivity));
                    contentIntent.PutExtra("TripId", tripId);
                    // Request code 0 with UpdateCurrent reuses one pending intent for
                    // MainActivity, so its TripId extra is overwritten by the latest notice.
                    var contentPIntent = PendingIntent.GetActivity(context, 0, contentIntent, PendingIntentFlags.UpdateCurrent);
                    notificationBuilder.SetContentIntent(contentPIntent);
                }

                NotificationManager notificationManager = ((NotificationManager)context.GetSystemService(Android.Content.Context.NotificationService));
                notificationManager.Notify(TripService.STOP_VISITED_ID, notificationBuilder.Build());
            }
        }

        /// <summary>
        /// The notification is returned, not posted, and the caller decides how it is shown.
        /// </summary>
        public static Notification GetCardServiceNotification(Context context)
        {
            var sTitle = context.Resources.GetString(Resource.String.checking_balance);

			var channelId = CreateNotificationChannel(context, "CardServiceId", "Card Service");

			return new NotificationCompat.Builder(context, channelId).SetSmallIcon(Resource.Drawable.card_transp_054)
                                                               .SetContentTitle(sTitle)
                                                               .Build();
        }

        /// <summary>
        /// Has a fixed title with no text or tap action, and shares the TripServiceId channel with
        /// the overload below.
        /// </summary>
        public static Notification GetTripServiceNotification(Context context)
        {
			var channelId = CreateNotificationChannel(context, "TripServiceId", "Trip Service");

			return new NotificationCompat.Builder(context, channelId)
                                                               .SetSmallIcon(Resource.Mipmap.bus)
                                                               .SetContentTitle("TalteTor")
                                                               .Build();
        }

		public static Notification GetTripServiceNotification(Context context, int id, string name)
		{
			// With no name, the generic transport title is used; otherwise the name is inserted
			// into lblRouteFinishedFormat.
			string sMessage = string.IsNullOrEmpty(name) ? context.Resources.GetString(Resource.String.TransportTitle) : Java.Lang.String.Format(context.Resources.GetString(Resource.String.lblRouteFinishedFormat), name);

            // Tapping opens DialogActivity, which gets the same message shown as the title, along
            // with the trip id and name as extras.
            var intent = new Intent(context, typeof(DialogActivity));
            intent.PutExtra("Message", sMessage);
            intent.PutExtra("TripId", id);
            intent.PutExtra("TripName", name);
            var pIntent = PendingIntent.GetActivity(context, 0, intent, PendingIntentFlags.UpdateCurrent);

			// Creating a channel whose id already exists is allowed, and Android keeps the
			// existing channel's importance.
			var channelId = CreateNotificationChannel(context, "TripServiceId", "Trip Service");
			return new NotificationCompat.Builder(context, channelId)
                                                                .SetSmallIcon(Resource.Mipmap.bus)
                                                                .SetContentTitle(sMessage)
                                                                .SetContentText(context.Resources.GetString(Resource.String.lblRouteFinishedConfirm))
                                                                .SetContentIntent(pIntent)
																.Build();
        }

		/// <summary>
		/// On API 26+ the channel has importance Low: its notifications are shown without a sound of
		/// the channel's own (the app plays its own through SoundUtils). Below API 26 the id is
		/// simply returned.
		/// </summary>
		private static string CreateNotificationChannel(Context context, string channelId, string channelName)
		{
			if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
			{
				var channel = new NotificationChannel(channelId, channelName, NotificationImportance.Low);
				// Private visibility hides the notification's content on a secure lock screen.
				channel.LockscreenVisibility = NotificationVisibility.Private;

				var notificationManager = ((NotificationManager)context.GetSystemService(Android.Content.Context.NotificationService));
				notificationManager.CreateNotificationChannel(channel);
			}

			return channelId;
		}
    }
}
