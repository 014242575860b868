/*
 * Shows the app's settings as seven rows in a RecyclerView and applies changes to the shared App
 * values, saving each through App.SaveSetting or SaveSettingAsync. Rows are built from App's
 * current values and resource string arrays. Tapping a row opens a single-choice dialog or a
 * colour picker, or toggles the switch row's text in place. Single-choice results come back
 * through OnFinishSingleChoiceDialog, the colour through the Dismissed event and a custom sound
 * through OnActivityResult. Volume and the vehicle switch are read back from the adapter and saved
 * only on back press, and a language change swaps LocalizedContext and relabels every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalteTor.Adapters;
using TalteTor.UIHelpers;
using TalteTor.Client.Models;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using TalteTor.Helpers;
using TalteTor.Fragments;
using AlertDialog = Android.App.AlertDialog;
using Fragment = Android.Support.V4.App.Fragment;
using DialogFragment = Android.Support.V4.App.DialogFragment;
using TalteTor.Services;
using static TalteTor.App;

namespace TalteTor
{
    [Activity(Label = "@string/settings", Theme = "@style/TalteTorTheme")]
    public class SettingsActivity : NavigationDrawerActivity, ISingleChoiceDialogListener
    {
        RecyclerView recyclerView;
        /// <summary>
        /// Rows are in a fixed order: language, map style, location colour, balance check,
        /// notification sound, volume, all vehicles.
        /// </summary>
        SettingRecyclerAdapter Adapter { get; set; }
        /// <summary>
        /// Choices for the notification sound row: the notification_types array, plus the custom
        /// sound's file name as the last entry when one is stored.
        /// </summary>
        List<string> NotificationTypes { get; set; }
        /// <summary>
        /// The balance-check count as it was when the screen opened, compared on back press.
        /// </summary>
        int LastCheckBalanceInterval { get; set; }

        /// <summary>
        /// Each dialog id also serves as the position of the row it edits, e.g. 3 is both the
        /// balance-check dialog and row 3, which OnFinishSingleChoiceDialog relies on; 10 is only
        /// the request code for the ringtone picker.
        /// </summary>
        const int SELECT_MAP_TYPE_DIALOG = 1;
        const int SELECT_LOCATION_COLOR_DIALOG = 2;
        const int SELECT_CHECK_BALANCE_DIALOG = 3;
        const int SELECT_NOTIFICATION_TYPE_DIALOG = 4;
        const int SELECT_NOTIFICATION_VOLUME_VALUE = 5;
        const int SELECT_DISPLAY_ALL_VEHICLES_VALUE = 6;
        const int SELECT_NOTIFICATION_SOUND_DIALOG = 10;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Settings);
            NotificationTypes = new List<string>();
            InitUI();

            // Read after the UI is built, so it holds the interval in force before any change made
            // on this screen.
            LastCheckBalanceInterval = App.CheckBalanceTimesADay;
        }

        void InitUI()
        {
            InitDrawerUI(Resource.Id.settings);
            recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            SetupRecyclerView(recyclerView);
        }

        void SetupRecyclerView(RecyclerView recyclerView)
        {
            // Any exception while building the list is caught and traced.
            try
            {
                string[] languages = Resources.GetStringArray(Resource.Array.languages);
                string[] mapTypes = Resources.GetStringArray(Resource.Array.map_types);
                string[] balanceIntervals = Resources.GetStringArray(Resource.Array.check_balance_intervals);
                BuildNotificationTypes(Resources);

                recyclerView.SetLayoutManager(new LinearLayoutManager(this));
                recyclerView.AddItemDecoration(new DividerItemDecoration(this, DividerItemDecoration.Vertical));

                // Each stored setting is an index into its string array, e.g. MapType 1 shows
                // map_types[1]; an index past the end shows an empty string.
                var language = (int)App.Language < languages.Length ? languages[(int)App.Language] : string.Empty;
                var mapType = (int)App.MapType < mapTypes.Length ? mapTypes[(int)App.MapType] : string.Empty;
                var checkBalance = App.CheckBalanceTimesADay < balanceIntervals.Length ? balanceIntervals[App.CheckBalanceTimesADay] : string.Empty;
                var notificationType = (int)App.NotificationType < NotificationTypes.Count ? NotificationTypes[(int)App.NotificationType] : string.Empty;
                var notificationVolume = App.NotificationVolume.ToString();
                // The colour is shown as its integer value and the switch as "True" or "False".
                var locationColor = App.LocationColor.ToString();
                var displayAllVehicles = App.DisplayVehiclesInBothDirections.ToString();

                var items = new List<SettingView>()
                {
                    new SettingView { Caption = GetString(Resource.String.language), Value = language, IconId = Resource.Drawable.lang_transp_054, Type = SettingType.Choice },
                    new SettingView { Caption = GetString(Resource.String.map_style), Value = mapType, IconId = Resource.Drawable.map_transp_054, Type = SettingType.Choice },
                    new SettingView { Caption = GetString(Resource.String.my_location_color), Value = locationColor, IconId = Resource.Drawable.gps_transp_054, Type = SettingType.Color },
                    new SettingView { Caption = GetString(Resource.String.check_balance), Value = checkBalance, IconId = Resource.Drawable.sched_transp_054, Type = SettingType.Choice },
                    new SettingView { Caption = GetString(Resource.String.notify_sound), Value = notificationType, IconId = Resource.Drawable.notify_transp_054, Type = SettingType.Choice },
                    new SettingView { Caption = GetString(Resource.String.notify_volume), Value = notificationVolume, IconId = Resource.Drawable.vol_transp_054, Type = SettingType.SeekBar },
                    new SettingView { Caption = GetString(Resource.String.display_all_vehicles), Value = displayAllVehicles, IconId = Resource.Drawable.bus_transp_054, Type = SettingType.Switch },
                };

                Adapter = new SettingRecyclerAdapter(items);

                recyclerView.SetAdapter(Adapter);
                // Position 5 (volume) has no click action, and position 6 only flips the switch
                // text; both are saved on back press.
                recyclerView.SetItemClickListener((rv, position, view) =>
                {
                    if (position == 0)
                    {
                        DisplayLanguageDialog();
                    }
                    else if (position == 1)
                    {
                        DisplayMapTypeDialog();
                    }
                    else if (position == 2)
                    {
                        DisplayLocationColorDialog();
                    }
                    else if (position == 3)
                    {
                        DisplayCheckBalanceDialog();
                    }
                    else if (position == 4)
                    {
                        DisplayNotificationTypeDialog();
                    }
                    else if (position == 6)
                    {
                        ChangeDisplayAllVehiclesSetting(position);
                    }
                });
            }
            catch (Exception e)
            {
                Trace(e.ToString());
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var id = item.ItemId;
            if (id == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            // Pending row values are saved before either branch, so they are stored whether the
            // drawer opens or the activity finishes.
            CheckVolumeSetting();
            CheckAllVehiclesSetting();
            CheckBalanceIntervalSetting();

            // The first back press opens the navigation drawer; only a press while it is open
            // finishes the screen.
            if (!DrawerIsOpen)
            {
                OpenDrawer();
            }
            else
            {
                Finish();
            }
        }

        void CheckAllVehiclesSetting()
        {
            bool newVal;
            // The switch row's text is saved as 1 or 0 only when it parses and differs from the
            // current value, so repeated back presses do not write again.
            if (bool.TryParse(Adapter.GetItem(SELECT_DISPLAY_ALL_VEHICLES_VALUE).Value, out newVal) && newVal != App.DisplayVehiclesInBothDirections)
            {
                App.DisplayVehiclesInBothDirections = newVal;
                App.SaveSettingAsync((int)Setting.KEYS.DISPLAY_VEHICLES_IN_BOTH_DIRECTIONS, newVal ? 1 : 0);
            }
        }

        void CheckVolumeSetting()
        {
            int newVolume;
            // The volume row's text is saved only when it parses and differs from
            // App.NotificationVolume.
            if (int.TryParse(Adapter.GetItem(SELECT_NOTIFICATION_VOLUME_VALUE).Value, out newVolume) && newVolume != App.NotificationVolume)
            {
                App.NotificationVolume = newVolume;
                App.SaveSettingAsync((int)Setting.KEYS.NOTIFICATION_VOLUME, newVolume);
            }
        }

        void CheckBalanceIntervalSetting()
        {
            // The card service is started only when balance checks go from off to on during this
            // visit, e.g. from 0 to 2; going from 2 to 3 starts nothing here.
            if (LastCheckBalanceInterval == 0 && App.CheckBalanceTimesADay > 0)
            {
                CardService.Run(BaseContext);
            }
        }

        void DisplayLanguageDialog()
        {
            // The current value is passed as the preselected choice, and LocalizedContext supplies
            // strings in the chosen language.
            var dialog = new SingleChoiceDialogFragment(SELECT_LANGUAGE_DIALOG, Resource.String.language, Resource.Array.languages, (int)Language, this, LocalizedContext);
            dialog.Show(SupportFragmentManager, "LanguageDialog");
        }

        void DisplayMapTypeDialog()
        {
            var dialog = new SingleChoiceDialogFragment(SELECT_MAP_TYPE_DIALOG, Resource.String.map_style, Resource.Array.map_types, (int)MapType, this, LocalizedContext);
            dialog.Show(SupportFragmentManager, "MapTypeDialog");
        }

        void DisplayCheckBalanceDialog()
        {
            var dialog = new SingleChoiceDialogFragment(SELECT_CHECK_BALANCE_DIALOG, Resource.String.check_balance, Resource.Array.check_balance_intervals, App.CheckBalanceTimesADay, this, LocalizedContext);
            dialog.Show(SupportFragmentManager, "CheckBalanceDialog");
        }

        void DisplayLocationColorDialog()
        {
            var dialog = new ColorPickerDialogFragment(LocalizedContext, ColorSwatch.Instance.Colors, new Color(App.LocationColor));
            // The chosen colour is applied when the picker is dismissed, not through the
            // single-choice listener.
            dialog.Dismissed += Dialog_Dismissed;
            dialog.Show(SupportFragmentManager, "ColorPickerDialog");
        }

        void Dialog_Dismissed(object sender, DialogEventArgs args)
        {
            // ToArgb gives a signed int, e.g. opaque red 0xFFFF0000 becomes -65536, which is both
            // saved and shown in the row.
            var color = args.Color.ToArgb();
            App.LocationColor = color;
            App.SaveSettingAsync((int)Setting.KEYS.LOCATION_COLOR, color);

            // The dialog id doubles as the colour row's position.
            if (SELECT_LOCATION_COLOR_DIALOG < Adapter.ItemCount)
            {
                Adapter.GetItem(SELECT_LOCATION_COLOR_DIALOG).Value = color.ToString();
                Adapter.NotifyDataSetChanged();
            }
        }

        void ChangeDisplayAllVehiclesSetting(int position)
        {
            // Only the row's text is toggled here; App and storage are updated later by
            // CheckAllVehiclesSetting.
            var item = position < Adapter.ItemCount ? Adapter.GetItem(position) : null;
            bool val;
            if (null != item && bool.TryParse(item.Value, out val))
            {
                item.Value = (!val).ToString();
                Adapter.NotifyDataSetChanged();
            }
        }

        void DisplayNotificationTypeDialog()
        {
            // Uses the built list, so a stored custom file name appears as the last choice.
            var dialog = new SingleChoiceDialogFragment(SELECT_NOTIFICATION_TYPE_DIALOG, Resource.String.notify_sound, NotificationTypes.ToArray(), false, (int)NotificationType, this, LocalizedContext);
            dialog.Show(SupportFragmentManager, "NotificationTypeDialog");
        }

        void DisplayNotificationSoundDialog()
        {
            Intent ringtoneIntent = new Intent(RingtoneManager.ActionRingtonePicker);
            // Opens the system ringtone picker for notification sounds; the pick arrives in
            // OnActivityResult under request code 10.
            ringtoneIntent.PutExtra(RingtoneManager.ExtraRingtoneType, (int)RingtoneType.Notification);
            ringtoneIntent.PutExtra(RingtoneManager.ExtraRingtoneTitle, GetString(Resource.String.notify_sound));
            StartActivityForResult(ringtoneIntent, SELECT_NOTIFICATION_SOUND_DIALOG);
        }

        public void OnFinishSingleChoiceDialog(int dialogId, int choice)
        {
            // dialogId is used as the row position, and item is null when that position is past
            // the last row.
            var item = dialogId < Adapter.ItemCount ? Adapter.GetItem(dialogId) : null;

            switch (dialogId)
            {
                case SELECT_LANGUAGE_DIALOG:
                    {
                        App.Language = (LANGUAGE)choice;
                        // Language is saved with SaveSetting rather than SaveSettingAsync, and the
                        // localized context is then rebuilt from it.
                        App.SaveSetting((int)Setting.KEYS.LANGUAGE, (int)App.Language);
                        LocalizedContext = LocaleManager.UpdateResources(BaseContext, App.Language.ToLocaleString());
                        // The rows still hold text in the old language, so ReloadUI relabels rows
                        // and drawer with the new context.
                        ReloadUI(LocalizedContext);

                        break;
                    }
                case SELECT_MAP_TYPE_DIALOG:
                    {
                        App.MapType = (MAP_TYPE)choice;
                        App.SaveSettingAsync((int)Setting.KEYS.MAP_TYPE, (int)App.MapType);

                        if (null != item)
                        {
                            // Labels come from LocalizedContext so they match the current language
                            // rather than the activity's own resources.
                            var values = LocalizedContext.Resources.GetStringArray(Resource.Array.map_types);
                            item.Value = ((int)App.MapType < values.Length) ? values[(int)App.MapType] : string.Empty;
                            Adapter.NotifyDataSetChanged();
                        }

                        break;
                    }
                case SELECT_CHECK_BALANCE_DIALOG:
                    {
                        App.CheckBalanceTimesADay = choice;
                        App.SaveSettingAsync((int)Setting.KEYS.CHECK_BALANCE_TIMES_A_DAY, App.CheckBalanceTimesADay);

                        if (null != item)
                        {
                            var values = LocalizedContext.Resources.GetStringArray(Resource.Array.check_balance_intervals);
                            item.Value = (App.CheckBalanceTimesADay < values.Length) ? values[App.CheckBalanceTimesADay] : string.Empty;
                            Adapter.NotifyDataSetChanged();
                        }

                        break;
                    }
                case SELECT_NOTIFICATION_TYPE_DIALOG:
                    {
                        // Choice 0 opens the ringtone picker instead of being stored; the setting
                        // changes only if a sound is then picked.
                        if (0 == choice)
                        {
                            DisplayNotificationSoundDialog();
                        }
                        else
                        {
                            App.NotificationType = (NOTIFICATION_TYPE)choice;
                            App.SaveSettingAsync((int)Setting.KEYS.NOTIFICATION_TYPE, (int)App.NotificationType);
                            // Rebuilt so the list matches the current resources and file name.
                            BuildNotificationTypes(LocalizedContext.Resources);

                            if (null != item)
                            {
                                item.Value = ((int)App.NotificationType < NotificationTypes.Count) ? NotificationTypes[(int)App.NotificationType] : string.Empty;
                                Adapter.NotifyDataSetChanged();
                            }

                            int volume;
                            // The preview plays at the volume currently in the volume row, even if
                            // it is not yet saved, and falls back to 100 when that text does not
                            // parse.
                            if (!int.TryParse(Adapter.GetItem(SELECT_NOTIFICATION_VOLUME_VALUE).Value, out volume))
                                volume = 100;

                            SoundUtils.PlayNotification(this, App.NotificationType, App.NotificationUri, volume, false);
                        }

                        break;
                    }
            }
        }

        void BuildNotificationTypes(Resources res)
        {
            // Any exception is swallowed, which can leave the list empty or without the custom
            // name.
            try
            {
                if (null == NotificationTypes)
                    NotificationTypes = new List<string>();
                else
                    NotificationTypes.Clear();

                NotificationTypes.AddRange(res.GetStringArray(Resource.Array.notification_types));

                // The custom name is appended after the built-in types, so its index equals the
                // array's length.
                if (!string.IsNullOrEmpty(App.NotificationFileName))
                    NotificationTypes.Add(App.NotificationFileName);
            }
            catch { }
        }

        void ReloadUI(Context context)
        {
            var res = context.Resources;

            Title = res.GetString(Resource.String.settings);

            var captions = new string[] { res.GetString(Resource.String.language),
                                          res.GetString(Resource.String.map_style),
                                          res.GetString(Resource.String.my_location_color),
                                          res.GetString(Resource.String.check_balance),
                                          res.GetString(Resource.String.notify_sound),
                                          res.GetString(Resource.String.notify_volume),
                                          res.GetString(Resource.String.display_all_vehicles) };
            // The rebuilt list supplies the notification row's choices in the new language.
            BuildNotificationTypes(res);
            // captions, values and settings run parallel to the rows; the null entries belong to
            // the colour, volume and switch rows, which are not Choice rows and so never index
            // them.
            var values = new string[][] { res.GetStringArray(Resource.Array.languages),
                                          res.GetStringArray(Resource.Array.map_types),
                                          null,
                                          res.GetStringArray(Resource.Array.check_balance_intervals),
                                          NotificationTypes.ToArray(),
                                          null,
                                          null };

            // The switch is encoded as 1 or 0 so that every setting fits one int array.
            var settings = new int[] { (int)App.Language, (int)App.MapType, App.LocationColor, App.CheckBalanceTimesADay, (int)App.NotificationType, App.NotificationVolume, App.DisplayVehiclesInBothDirections ? 1 : 0 };

            for (int i = 0; i < Adapter.ItemCount; i++)
            {
                var item = Adapter.GetItem(i);

                item.Caption = captions[i];
                if (SettingType.Choice == item.Type)
                {
                    // As in the setup code, an out-of-range index shows an empty string.
                    item.Value = settings[i] < values[i].Length ? values[i][settings[i]] : string.Empty;
                }
                else if (item.Type == SettingType.Switch)
                {
                    // E.g. 1 becomes "True", the text CheckAllVehiclesSetting parses on back
                    // press.
                    item.Value = settings[i] > 0 ? bool.TrueString : bool.FalseString;
                }
                else
                {
                    item.Value = settings[i].ToString();
                }
            }
            Adapter.NotifyDataSetChanged();

            // The drawer is relabelled with the same context.
            ReloadDrawerUI(context);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Only an Ok result from the ringtone picker is handled, and a null picked URI changes
            // nothing.
            if (requestCode == SELECT_NOTIFICATION_SOUND_DIALOG && resultCode == Result.Ok)
            {
                var uri = (Android.Net.Uri)data.GetParcelableExtra(RingtoneManager.ExtraRingtonePickedUri);
                if (null != uri)
                {
                    App.NotificationType = NOTIFICATION_TYPE.CUSTOM;
                    App.NotificationUri = uri.ToString();
                    // The type becomes CUSTOM, and the URI and file name are stored together so
                    // the sound can be played and labelled later.
                    App.NotificationFileName = SoundUtils.GetFileName(this, uri);

                    App.SaveSettingAsync((int)Setting.KEYS.NOTIFICATION_TYPE, (int)App.NotificationType);
                    App.SaveSettingAsync((int)Setting.KEYS.CUSTOM_NOTIFICATION_URI, App.NotificationUri);
                    App.SaveSettingAsync((int)Setting.KEYS.CUSTOM_NOTIFICATION_FILE_NAME, App.NotificationFileName);

                    var item = SELECT_NOTIFICATION_TYPE_DIALOG < Adapter.ItemCount ? Adapter.GetItem(SELECT_NOTIFICATION_TYPE_DIALOG) : null;
                    if (null != item)
                    {
                        item.Value = App.NotificationFileName;
                        Adapter.NotifyDataSetChanged();
                    }

                    // Rebuilt last, after NotificationFileName is set, so the new name becomes the
                    // list's final choice.
                    BuildNotificationTypes(LocalizedContext.Resources);
                }
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }
    }
}
