/*
 * Drives the settings, about and navigation-drawer screens inside the AppTest harness. The App
 * collection keeps these tests from running in parallel with other tests in that collection, so
 * the shared settings and database are used by one test at a time. The constructor stores English
 * as the language before each test, and CleanUp waits for any sync to end, deletes every card and
 * writes back the default settings. The tests act on screens through Ui, then pump the main looper
 * until stored values, intents, alarms or activities show the result.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Media;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Widget;
using Com.Vellevio.Shaperipplelibrary;
using TalteTor.BroadcastReceivers;
using TalteTor.Client.Models;
using TalteTor.Helpers;
using Xunit;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using DialogButtonType = Android.Support.V7.App.DialogButtonType;
using MediaColumns = Android.Provider.MediaStore.MediaColumns;

namespace TalteTor.Tests
{
    /// <summary>The settings screen, the about screen and the drawer.</summary>
    [Collection("App")]
    public class SettingsTests : AppTest
    {
        readonly DatabaseRepository db = DatabaseRepository.Instance;

        public SettingsTests()
        {
            // a user who chose English on the first run
            App.SaveSetting((int)Setting.KEYS.LANGUAGE, (int)LANGUAGE.ENGLISH);
            // The settings are reloaded after the save, so App's values match what was just
            // stored.
            App.LoadSettings();
        }

        protected override void CleanUp()
        {
            // a sync that a screen started ends before the server goes
            Looper.MainLooper.PumpUntil(() => !DataUpdater.Updating);
            // Once the sync has ended, any remaining queued main-looper work is drained before the
            // database is touched.
            Looper.MainLooper.PumpUntilIdle();
            // This removes every stored card, including the low card inserted by the drawer test.
            db.DeleteCards(db.GetCards().Select(c => c.Id).ToList());
            // back to the defaults and the first run, for the other tests
            App.SaveSetting((int)Setting.KEYS.LANGUAGE, (int)LANGUAGE.NOT_SET);
            App.SaveSetting((int)Setting.KEYS.MAP_TYPE, (int)MAP_TYPE.GOOGLE_MAPS_SILVER);
            App.SaveSetting((int)Setting.KEYS.LOCATION_COLOR, -43230);
            App.SaveSetting((int)Setting.KEYS.CHECK_BALANCE_TIMES_A_DAY, 2);
            App.SaveSetting((int)Setting.KEYS.NOTIFICATION_TYPE, (int)NOTIFICATION_TYPE.STANDARD);
            App.SaveSetting((int)Setting.KEYS.CUSTOM_NOTIFICATION_URI, null);
            App.SaveSetting((int)Setting.KEYS.CUSTOM_NOTIFICATION_FILE_NAME, null);
            App.SaveSetting((int)Setting.KEYS.NOTIFICATION_VOLUME, 100);
            App.SaveSetting((int)Setting.KEYS.DISPLAY_VEHICLES_IN_BOTH_DIRECTIONS, 0);
            App.LoadSettings();
        }

        /// <summary>
        /// Returns the most recently opened AlertDialog among those that are open.
        /// </summary>
        static AlertDialog LastDialog => Dialog.Open.OfType<AlertDialog>().Last();

        /// <summary>
        /// Pumps the main looper until the stored int equals value. The default is int.MinValue, so
        /// a key that is missing never matches.
        /// </summary>
        static bool Saved(Setting.KEYS key, int value) => Looper.MainLooper.PumpUntil(() => App.LoadIntSetting((int)key, int.MinValue) == value);

        [Fact]
        public void SettingsAreSavedAndUsed()
        {
            // Balance checks are turned off first, so the back press later is what schedules their
            // alarm.
            App.SaveSetting((int)Setting.KEYS.CHECK_BALANCE_TIMES_A_DAY, 0);
            App.LoadSettings();
            var settings = Start<SettingsActivity>();
            var rows = settings.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            // Value reads the value text of a list row. Rows 0 to 6 are used here as language, map
            // type, colour, balance checks, notification type, volume and the both-directions
            // switch.
            string Value(int row) => rows.GetChildAt(row).FindViewById<TextView>(Resource.Id.value).Text;

            Ui(() => rows.GetChildAt(0).PerformClick());
            // The item index passed is the enum value itself, so each list's items are in enum
            // order.
            Ui(() => LastDialog.PerformItemClick((int)LANGUAGE.RUSSIAN));
            Assert.True(Saved(Setting.KEYS.LANGUAGE, (int)LANGUAGE.RUSSIAN));
            // After Russian is picked, the title, the row caption, the row value and the drawer
            // menu all show Russian text, while the same screen is still open.
            Assert.Equal(("Настройки", "Язык", "Русский", "Маршруты"), (settings.Title, rows.GetChildAt(0).FindViewById<TextView>(Resource.Id.caption).Text,
                Value(0), settings.NavigationView.Menu.FindItem(Resource.Id.routes).TitleFormatted));

            Ui(() => rows.GetChildAt(1).PerformClick());
            Ui(() => LastDialog.PerformItemClick((int)MAP_TYPE.GOOGLE_MAPS_STANDARD));
            Assert.Equal("Стандартная", Value(1));

            Ui(() => rows.GetChildAt(2).PerformClick());
            var picker = LastDialog;
            // Clicks the fourth swatch (index 3), which the check after reloading expects as
            // ColorSwatch.Instance.Colors[3].
            Ui(() => picker.ContentView.FindViewById<RecyclerView>(Resource.Id.recyclerView).GetChildAt(3).PerformClick());
            Ui(() => picker.PerformButton(DialogButtonType.Positive));

            Ui(() => rows.GetChildAt(3).PerformClick());
            Ui(() => LastDialog.PerformItemClick(4));
            Assert.Equal("4 раза в день", Value(3));

            // the sound previews at the volume on the seek bar, before it is saved
            Ui(() => rows.GetChildAt(5).FindViewById<SeekBar>(Resource.Id.value).PerformProgressChange(50));
            Ui(() => rows.GetChildAt(4).PerformClick());
            Ui(() => LastDialog.PerformItemClick((int)NOTIFICATION_TYPE.STANDARD));
            // Only the volume that the preview plays at is checked, rounded to two places.
            Assert.Equal(("horn.wav", 0.15f), (MediaPlayer.Started.Last().Source, (float)Math.Round(MediaPlayer.Started.Last().LeftVolume, 2)));

            // "Other" asks the device's ringtone picker; the picked sound is listed by its name
            var ringtone = Android.Net.Uri.Parse("content://media/internal/audio/media/7");
            // A one-column cursor holding the display name is served for the ringtone URI, and the
            // screen lists the picked sound by that name.
            var row = new MatrixCursor(new[] { MediaColumns.DisplayName });
            row.AddRow(new Java.Lang.Object[] { "Chime.ogg" });
            ContentResolver.Provide(ringtone, row);
            Ui(() => rows.GetChildAt(4).PerformClick());
            Ui(() => LastDialog.PerformItemClick((int)NOTIFICATION_TYPE.OTHER));
            // The picker request is recorded as an external intent. It is answered with Result.Ok
            // and the picked URI as the extra.
            var ask = Application.ExternalIntents.Last();
            Assert.Equal(RingtoneManager.ActionRingtonePicker, ask.Action);
            Ui(() => Application.AnswerExternal(ask, Result.Ok, new Intent().PutExtra(RingtoneManager.ExtraRingtonePickedUri, ringtone)));
            Assert.Equal("Chime.ogg", Value(4));
            Ui(() => rows.GetChildAt(4).PerformClick());
            // The picked sound's name now appears as the fourth item in the list.
            Assert.Equal(new[] { "Другой", "Стандартный", "Системный", "Chime.ogg" }, LastDialog.Items);
            Ui(() => LastDialog.PerformItemClick((int)NOTIFICATION_TYPE.CUSTOM));
            Assert.Equal(ringtone.ToString(), MediaPlayer.Started.Last().Source);
            // the sound is gone from the device: its preview plays nothing, and the screen goes on
            ContentResolver.Provide(ringtone, null);
            // The count of started players is taken before the click, to show that the custom
            // choice starts none.
            var sounds = MediaPlayer.Started.Count;
            Ui(() => rows.GetChildAt(4).PerformClick());
            Ui(() => LastDialog.PerformItemClick((int)NOTIFICATION_TYPE.CUSTOM));
            Assert.Equal(sounds, MediaPlayer.Started.Count);
            // The cursor is restored so the saved file name is still found later.
            ContentResolver.Provide(ringtone, row);

            Ui(() => rows.GetChildAt(6).PerformClick());
            // The switch starts off because the default is 0, so one click turns it on.
            Assert.True(rows.GetChildAt(6).FindViewById<SwitchCompat>(Resource.Id.value).Checked);

            // back saves volume and switch, and starts the balance checks that were off
            Ui(settings.OnBackPressed);
            // The first back press leaves the screen open with the drawer shown. The saving is
            // then checked by pumping.
            Assert.True(settings.DrawerIsOpen);
            Assert.True(Saved(Setting.KEYS.NOTIFICATION_VOLUME, 50) && Saved(Setting.KEYS.DISPLAY_VEHICLES_IN_BOTH_DIRECTIONS, 1));
            // Waits for an alarm aimed at CardCheckBalanceReceiver that fires between 299 and 360
            // minutes from now, with no service left running.
            Assert.True(Looper.MainLooper.PumpUntil(() => AlarmManager.Alarms.Any(a => a.Operation.Intent.Component == typeof(CardCheckBalanceReceiver)
                && a.TriggerAtMillis - Java.Lang.JavaSystem.CurrentTimeMillis() is > 299 * 60000 and < 360 * 60000) && !Service.Running.Any()));
            // The second back press closes the screen, leaving no activities.
            Ui(settings.OnBackPressed);
            Assert.Empty(Application.Activities);

            // The notification type is pumped for until it is stored, after the screen has closed.
            Assert.True(Saved(Setting.KEYS.NOTIFICATION_TYPE, (int)NOTIFICATION_TYPE.CUSTOM));
            App.LoadSettings();
            Assert.Equal((MAP_TYPE.GOOGLE_MAPS_STANDARD, ColorSwatch.Instance.Colors[3].ToArgb(), 4, ringtone.ToString(), "Chime.ogg", 50, true),
                (App.MapType, App.LocationColor, App.CheckBalanceTimesADay, App.NotificationUri, App.NotificationFileName, App.NotificationVolume, App.DisplayVehiclesInBothDirections));

            // a map screen draws in the chosen style, with my location in the chosen colour
            var stops = Start<StopsActivity>();
            var map = ((SupportMapFragment)stops.SupportFragmentManager.FindFragmentById(Resource.Id.map)).Map;
            Assert.Equal(MapStyleOptions.LoadRawResourceStyle(stops, Resource.Raw.Map_Style_No_Stops).Json, map.MapStyle.Json);
            // The ripple that marks the current location uses the colour that was picked and
            // reloaded above.
            Assert.Equal(App.LocationColor, stops.FindViewById<ShapeRipple>(Resource.Id.ripple).RippleColor);
        }

        [Fact]
        public void AboutShowsVersionOpensLicenceAndMails()
        {
            var about = Start<AboutActivity>();
            Assert.Matches(@"^Version \d+\.\d+", about.FindViewById<TextView>(Resource.Id.version).Text);
            Ui(() => about.FindViewById(Resource.Id.privacyPolicyLink).PerformClick());
            Ui(() => about.FindViewById(Resource.Id.emailButton).PerformClick());
            // ^2 and ^1 are the last two intents, in click order: the privacy link first, then the
            // mail.
            var (licence, mail) = (Application.ExternalIntents[^2], Application.ExternalIntents[^1]);
            Assert.Equal((Intent.ActionView, "https://example.com/privacy"), (licence.Action, licence.Data.ToString()));
            Assert.Equal((Intent.ActionSendto, "mailto:support%40example.com"), (mail.Action, mail.Data.ToString()));
        }

        [Fact]
        public void DrawerOpensEachScreenMarksItAndDotsALowCard()
        {
            // TripsLeft 1 is below NotifyTripsLeft 2, so this card counts as low, and the drawer's
            // cards item is expected to get a drawable.
            db.InsertCard(new Card { Name = "Low", Pan = "9643908503399999999", TripsLeft = 1, NotifyTripsLeft = 2 });
            var screens = new (int Item, Type Screen)[] { (Resource.Id.trips, typeof(TripsActivity)), (Resource.Id.find_routes, typeof(MainActivity)),
                (Resource.Id.routes, typeof(RoutesActivity)), (Resource.Id.stops, typeof(StopsActivity)), (Resource.Id.cards, typeof(CardsActivity)),
                (Resource.Id.settings, typeof(SettingsActivity)), (Resource.Id.about, typeof(AboutActivity)) };
            // The walk starts on About, so its last step goes from Settings back to About.
            NavigationDrawerActivity current = Start<AboutActivity>();
            foreach (var (item, screen) in screens)
            {
                // The screen is copied into a local so the lambda uses this iteration's screen,
                // even though current is reassigned below.
                var from = current;
                Ui(() => from.NavigationView.PerformItemSelected(item));
                // Exactly one activity of the expected type must remain, which shows that the
                // previous screen has finished. The screen's name is the failure message.
                Assert.True(Looper.MainLooper.PumpUntil(() => Application.Activities.Count == 1 && Application.CurrentActivity.GetType() == screen), screen.Name);
                Looper.MainLooper.PumpUntilIdle();
                current = (NavigationDrawerActivity)Application.CurrentActivity;
                var menu = current.NavigationView.Menu;
                // Of all the drawer items, only the selected one is checked.
                Assert.Equal(new[] { item }, screens.Select(s => s.Item).Where(id => menu.FindItem(id).IsChecked));
                Assert.True(Looper.MainLooper.PumpUntil(() => ((ImageView)menu.FindItem(Resource.Id.cards).ActionView).Drawable != null), screen.Name);
            }

            // the current screen's own item leaves it open
            Ui(() => current.NavigationView.PerformItemSelected(Resource.Id.about));
            // Selecting the current screen's own item opens nothing new and finishes nothing.
            Assert.Equal(new Activity[] { current }, Application.Activities);
        }
    }
}
