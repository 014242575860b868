/*
 * Checks the trip alerts from start to end, using a route of the server's City that has exactly
 * two vehicles. The constructor makes those vehicles fast enough to be found at a stop on the
 * first poll and saves a trip over all of the route's stops. Each test starts a TripService,
 * either through boot scheduling or through the trip alarm broadcast. It gets the service from
 * RunningService, which also records it in services, and then drives the service through its
 * notification and dialog. CleanUp depends on that list: it ends a trip that is still running,
 * joins each recorded service's poll thread, deletes the trip and cancels the alarms the test
 * added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Media;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Widget;
using TalteTor.BroadcastReceivers;
using TalteTor.Client.Models;
using TalteTor.Helpers;
using TalteTor.PlatformSpecific;
using TalteTor.Server;
using TalteTor.Services;
using Xunit;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using DialogButtonType = Android.Support.V7.App.DialogButtonType;

namespace TalteTor.Tests
{
    /// <summary>A trip's alerts from the trip service, and the map that follows an active trip.</summary>
    [Collection("App")]
    public class TripAlertsTests : AppTest
    {
        /// <summary>
        /// The one route the trip follows, chosen in the constructor while the server's City lock
        /// is held.
        /// </summary>
        readonly CityRoute route;
        /// <summary>
        /// Distinct ids of every stop that a direction of the route starts from, in first-seen
        /// order; both the trip's StopIds and the expected notification lines come from it.
        /// </summary>
        readonly List<int> stops;
        readonly int tripId;
        /// <summary>
        /// The alarms that exist before the test, read when the test class is built; CleanUp
        /// cancels only the alarms of AlarmManager.Alarms that are not found in this list.
        /// </summary>
        readonly IReadOnlyList<AlarmManager.Alarm> alarms = AlarmManager.Alarms;
        /// <summary>
        /// Every TripService that RunningService hands out, so CleanUp can stop their poll threads
        /// even after they have left Service.Running.
        /// </summary>
        readonly List<TripService> services = new List<TripService>();

        public TripAlertsTests()
        {
            // The local database must hold the server's routes and stops before a trip can refer
            // to them; the test fails here if the update does not succeed.
            Assert.True(DataUpdater.Update(CertificateManager.Instance(Application.Context), true));
            lock (server.City)
            {
                // the route's vehicles drive so fast that they stand at a stop at any time, one in each
                // direction: the first poll sees them at stops
                route = server.City.Routes.First(r => !r.Deleted && server.City.Vehicles.Count(v => v.Route == r.Id) == 2);
                // Speed is raised only on this route's vehicles, and the count check above ensures
                // there are exactly two of them.
                foreach (var vehicle in server.City.Vehicles.Where(v => v.Route == route.Id))
                    vehicle.Speed = 1000000;
                stops = route.Directions.SelectMany(d => d.Select(s => s.From)).Distinct().ToList();
            }
            // The trip gets one TripRoute with no direction set and all of the route's stops as
            // control stops; its id is what CleanUp deletes.
            tripId = DatabaseRepository.Instance.InsertTrip(new Trip { Name = "Work", RouteIds = { new TripRoute { Id = route.Id } }, StopIds = stops });
        }

        protected override void CleanUp()
        {
            // a trip still tracked after its map is gone is ended as the user ends it
            if (Service.Running.OfType<TripService>().Any())
                Ui(() => Application.Context.SendBroadcast(Alarm(0)));
            // a gone service's poll loop ends at once when its trip is dropped: waited for, so that the
            // next test's service does not keep it running
            foreach (var service in services.Where(s => s.Trip != null))
            {
                service.SetTrip(null);
                ((Thread)typeof(TripService).GetProperty("TripThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service))?.Join(10000);
            }
            DatabaseRepository.Instance.DeleteTrip(tripId);
            var alarmManager = (AlarmManager)Application.Context.GetSystemService(Context.AlarmService);
            foreach (var alarm in AlarmManager.Alarms.Except(alarms))
                alarmManager.Cancel(alarm.Operation);
        }

        /// <summary>The trip service that runs now.</summary>
        TripService RunningService()
        {
            // Single fails the test unless exactly one TripService is running.
            var service = Service.Running.OfType<TripService>().Single();
            services.Add(service);
            return service;
        }

        [Fact]
        public void BootSchedulesTripWhoseServiceNotifiesStopVisitsUntilTheTripIsOver()
        {
            var trip = DatabaseRepository.Instance.GetTrip(tripId);
            var start = DateTime.Now.AddMinutes(2);
            (trip.HourStart, trip.MinuteStart, trip.DaysOfWeek) = (start.Hour, start.Minute, 127);
            DatabaseRepository.Instance.UpdateTrip(trip);
            // The boot broadcast is what makes the app schedule trips, so the alarm found below
            // comes from the saved trip's schedule.
            Ui(() => Application.Context.SendBroadcast(new Intent(Intent.ActionBootCompleted)));

            var alarm = AlarmManager.Alarms.Single(a => a.Operation.Intent.Component == typeof(TripActivateReceiver));
            Assert.Equal(tripId, alarm.Operation.Intent.GetIntExtra("TripId", 0));
            // The expected trigger drops the seconds: if now is 10:14:37, start is 10:16:37 and
            // the alarm is expected at 10:16:00, within ±1 s.
            var startMillis = new DateTimeOffset(start.Date.AddHours(start.Hour).AddMinutes(start.Minute)).ToUnixTimeMilliseconds();
            Assert.InRange(alarm.TriggerAtMillis, startMillis - 1000, startMillis + 1000);

            // The notification in that slot before the alarm fires (or the default if there is
            // none), so the wait below needs a new post and not an old one.
            var before = NotificationManager.Posted.GetValueOrDefault(TripService.STOP_VISITED_ID);
            var sounds = MediaPlayer.Started.Count;
            // Fires the alarm at its trigger time, which starts the service without waiting two
            // real minutes.
            Ui(() => AlarmManager.FireDue(alarm.TriggerAtMillis));
            var service = RunningService();
            Assert.Equal("Trip Work is on", service.ForegroundNotification.Title);

            // The first poll already finds vehicles at stops, so a stop-visit notice is expected
            // within 20 s.
            Assert.True(Looper.MainLooper.PumpUntil(() => NotificationManager.Posted.GetValueOrDefault(TripService.STOP_VISITED_ID) != before, 20000));
            var notice = NotificationManager.Posted[TripService.STOP_VISITED_ID];
            var stopNames = stops.Select(id => DatabaseRepository.Instance.GetStop(id).NameEn).ToList();
            // The text is split on CRLF, and each line must read as one of the trip's stop names,
            // then a colon, then the route name.
            Assert.All(notice.Text.Split("\r\n"), line => Assert.Contains(line, stopNames.Select(name => name + ": " + route.Name)));
            Assert.True(MediaPlayer.Started.Count > sounds);

            // the map opened from the trip's notification and closed again: the trip is still tracked
            AnswerTripNotification(service, DialogButtonType.Positive);
            var main = Assert.IsType<MainActivity>(Application.CurrentActivity);
            Ui(() => { main.OnBackPressed(); main.OnBackPressed(); });
            Assert.DoesNotContain(main, Application.Activities);
            // A new notice after the map has closed shows that the service still polls; the 60 s
            // wait covers the stand times given below.
            notice = NotificationManager.Posted[TripService.STOP_VISITED_ID];
            // vehicles stand 20 s at a stop, 40 s at a direction's end
            Assert.True(Looper.MainLooper.PumpUntil(() => NotificationManager.Posted[TripService.STOP_VISITED_ID] != notice, 60000));

            // the trip's end time comes
            (service.Trip.HourEnd, service.Trip.MinuteEnd) = (DateTime.Now.Hour, DateTime.Now.Minute);
            Assert.True(Looper.MainLooper.PumpUntil(() => !Service.Running.Contains(service), 20000));
            Assert.Null(service.ForegroundNotification);
        }

        /// <summary>The trip alarm goes off: the trip service starts for the trip and shows its notification.</summary>
        TripService Activate()
        {
            // The broadcast goes through TripActivateReceiver, the same path the scheduled alarm
            // takes.
            Ui(() => Application.Context.SendBroadcast(Alarm(tripId)));
            return RunningService();
        }

        /// <summary>The trip alarm's broadcast; trip 0 ends the trip, as the notification's Cancel does.</summary>
        static Intent Alarm(int tripId)
        {
            // An explicit intent to the receiver, with the trip id carried in the "TripId" extra.
            var alarm = new Intent(Application.Context, typeof(TripActivateReceiver));
            alarm.PutExtra("TripId", tripId);
            return alarm;
        }

        /// <summary>Taps the trip service's notification and answers the dialog it opens.</summary>
        static void AnswerTripNotification(TripService service, DialogButtonType answer)
        {
            // The notification's content intent opens DialogActivity; its dialog asks about the
            // running trip, and the button chosen decides whether the map opens or the trip ends.
            Ui(() => service.ForegroundNotification.ContentIntent.Send());
            Assert.IsType<DialogActivity>(Application.CurrentActivity);
            var dialog = Dialog.Open.OfType<AlertDialog>().Last();
            Assert.Equal("Trip Work is on", dialog.Message);
            Ui(() => dialog.PerformButton(answer));
        }

        [Fact]
        public void TripNotificationOpensMapWithTripRoutesLiveVehiclesVisitsAndSavesSwappedDirection()
        {
            // These counters are taken before activation so that the waits below need a new
            // snackbar and a new sound, not earlier ones.
            var sounds = MediaPlayer.Started.Count;
            var snackbars = Snackbar.Shown.Count;
            AnswerTripNotification(Activate(), DialogButtonType.Positive);
            var main = Assert.IsType<MainActivity>(Application.CurrentActivity);
            var map = ((SupportMapFragment)main.SupportFragmentManager.FindFragmentById(Resource.Id.map)).Map;

            // The map shows this trip alone: one route choice, and the trip's name in the bottom
            // panel.
            Assert.Equal(1, main.FindViewById<RadioGroup>(Resource.Id.routesRadioGroup).ChildCount);
            Assert.Equal("Work", main.FindViewById<TextView>(Resource.Id.panelBottomLabel).Text);
            Assert.NotEmpty(map.Polylines);

            // vehicles come from the trip service, and their visits of the trip's stops show while the map is open
            Assert.True(Looper.MainLooper.PumpUntil(() => map.Markers.Any(m => m.ZIndex == 23 && m.Visible) && Snackbar.Shown.Count > snackbars, 20000));
            var stopNames = stops.Select(id => DatabaseRepository.Instance.GetStop(id).NameEn + ": " + route.Name).ToList();
            Assert.Contains(Snackbar.Shown.Last().Text, stopNames);
            Assert.True(MediaPlayer.Started.Count > sounds);

            // Swapping the direction on the map is written back to the saved trip: its first
            // TripRoute's Dr must become 1.
            Ui(() => main.OnOptionsItemSelected(main.OptionsMenu.FindItem(Resource.Id.swap)));
            Assert.True(Looper.MainLooper.PumpUntil(() => DatabaseRepository.Instance.GetTrip(tripId).RouteIds[0].Dr == 1));
        }

        [Fact]
        public void TripNotificationCancelEndsTheTrip()
        {
            var service = Activate();
            // Negative is the dialog's Cancel; it must stop the service at once, with no wait.
            AnswerTripNotification(service, DialogButtonType.Negative);
            Assert.DoesNotContain(service, Service.Running);
            Assert.Null(service.ForegroundNotification);
        }

        [Fact]
        public void TripWhoseTimeHasPassedTodayIsScheduledNextWeekAndUnscheduledTripSetsNoAlarm()
        {
            var trip = DatabaseRepository.Instance.GetTrip(tripId);
            // Two minutes ago, with only that day's bit set: today's time has passed, so the next
            // start falls on the same weekday a week later.
            var start = DateTime.Now.AddMinutes(-2);
            (trip.HourStart, trip.MinuteStart, trip.DaysOfWeek) = (start.Hour, start.Minute, (byte)(1 << (int)start.DayOfWeek));
            DatabaseRepository.Instance.UpdateTrip(trip);
            Ui(() => Application.Context.SendBroadcast(new Intent(Intent.ActionBootCompleted)));
            var alarm = AlarmManager.Alarms.Single(a => a.Operation.Intent.Component == typeof(TripActivateReceiver));
            // Example: if start is Tuesday 08:58, the alarm is expected the following Tuesday at
            // 08:58:00, within ±1 s.
            var startMillis = new DateTimeOffset(start.Date.AddDays(7).AddHours(start.Hour).AddMinutes(start.Minute)).ToUnixTimeMilliseconds();
            Assert.InRange(alarm.TriggerAtMillis, startMillis - 1000, startMillis + 1000);

            // With no schedule, boot must set no activation alarm at all.
            trip.ClearSchedule();
            DatabaseRepository.Instance.UpdateTrip(trip);
            Ui(() => Application.Context.SendBroadcast(new Intent(Intent.ActionBootCompleted)));
            Assert.DoesNotContain(AlarmManager.Alarms, a => a.Operation.Intent.Component == typeof(TripActivateReceiver));
        }
    }
}
