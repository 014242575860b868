using System;
using System.Linq;
using System.Collections.Generic;
using TalteTor.Client.Models;
using TalteTor.Helpers;
using Android.App;
using Android.Content;
using TalteTor.UIHelpers;
using Android.OS;
using System.Threading.Tasks;
using Thrift.Transport;
using Thrift.Protocol;
using TalteTor.Adapters;

namespace TalteTor
{
    public static class App
    {
        public static int MAX_ROUTE_NUMBER = 10;
        public static int MAX_CONTROL_STOP_NUMBER = 10;

        public static LANGUAGE Language;
        public static MAP_TYPE MapType;
        public static NOTIFICATION_TYPE NotificationType;
        public static int LocationColor;
        public static int NotificationVolume;
        public static string NotificationFileName;
        public static string NotificationUri;
        public static bool StopRouteDisplayVehicles;
        public static bool ReferenceRouteDisplayVehicles;
        public static bool ReferenceRouteDisplayStopNames;
        public static bool DisplayVehiclesInBothDirections;
        public static bool StopRouteLinksUpdateRequired;
        public static bool SettingsLoaded;
        public static int CheckBalanceTimesADay;

        public static void Trace(string msg)
        {
#if TRACE
            Console.WriteLine(msg);
#endif
        }

        public static void SaveSetting(int key, int value)
        {
            try
            {
                DatabaseRepository.Instance.SaveSetting(key, value);
            }
            catch { }
        }

        public static void SaveSetting(int key, string value)
        {
            try
            {
                DatabaseRepository.Instance.SaveSetting(key, value);
            }
            catch { }
        }

		public static async void SaveSettingAsync(int key, int value)
		{
            try
            {
                await Task.Run(() => { DatabaseRepository.Instance.SaveSetting(key, value); });
			}
			catch { }
		}

		public static async void SaveSettingAsync(int key, string value)
		{
			try
            {
				await Task.Run(() => { DatabaseRepository.Instance.SaveSetting(key, value); });
			}
			catch { }
		}

		public static int LoadIntSetting(int key, int defaultValue)
        {
            List<Setting> settings = DatabaseRepository.Instance.GetSettings();
            if (settings != null && settings.Count > 0)
            {
                Setting s = settings.SingleOrDefault(set => set.Id == key);
                if (s != null)
                {
                    return s.IntValue;
                }
            }
            return defaultValue;
        }

        public static void LoadSettings()
        {
            try
            {
                Language = LANGUAGE.NOT_SET;
                LocationColor = -43230;
                NotificationVolume = 100;
                NotificationType = NOTIFICATION_TYPE.STANDARD;
                StopRouteDisplayVehicles = true;
                ReferenceRouteDisplayVehicles = true;
                ReferenceRouteDisplayStopNames = true;
                DisplayVehiclesInBothDirections = false;
                CheckBalanceTimesADay = 2;

                List<Setting> settings = DatabaseRepository.Instance.GetSettings();
                if (settings != null && settings.Count > 0)
                {
                    Setting lang = settings.SingleOrDefault(s => s.Id == (int)Setting.KEYS.LANGUAGE);
                    if (lang != null)
                    {
                        Language = (LANGUAGE)lang.IntValue;
                    }

                    Setting mapType = settings.SingleOrDefault(s => s.Id == (int)Setting.KEYS.MAP_TYPE);
                    if(mapType != null)
                    {
                        MapType = (MAP_TYPE)mapType.IntValue;
                    }

                    Setting locationColor = settings.SingleOrDefault(s => s.Id == (int)Setting.KEYS.LOCATION_COLOR);
                    if (locationColor != null)
                    {
                        LocationColor = locationColor.IntValue;
                    }

                    Setting notificationType = settings.SingleOrDefault(s => s.Id == (int)Setting.KEYS.NOTIFICATION_TYPE);
                    if(notificationType != null)
                    {
                        NotificationType = (NOTIFICATION_TYPE)notificationType.IntValue;
                    }
                    if(NotificationType == NOTIFICATION_TYPE.OTHER)
                    {
                        NotificationType = NOTIFICATION_TYPE.STANDARD;
                    }

                    Setting notificationUri = settings.SingleOrDefault(s => s.Id == (int)Setting.KEYS.CUSTOM_NOTIFICATION_URI);
                    if(notificationUri != null)
                    {
                        NotificationUri = notificationUri.StringValue;
                    }

                    Setting notificationFileName = settings.SingleOrDefault(s => s.Id == (int)Setting.KEYS.CUSTOM_NOTIFICATION_FILE_NAME);
                    if (notificationFileName != null)
                    {
                        NotificationFileName = notificationFileName.StringValue;
                    }

                    Setting notificationVolume = settings.SingleOrDefault(s => s.Id == (int)Setting.KEYS.NOTIFICATION_VOLUME);
                    if (notificationVolume != null)
                    {
                        NotificationVolume = notificationVolume.IntValue;
                    }

                    Setting referenceRouteDisplayVehicles = settings.SingleOrDefault(s => s.Id == (int)Setting.KEYS.REFERENCE_ROUTE_DISPLAY_VEHICLES);
                    if (referenceRouteDisplayVehicles != null)
                    {
                        ReferenceRouteDisplayVehicles = referenceRouteDisplayVehicles.IntValue > 0;
                    }

                    Setting displayStopNames = settings.SingleOrDefault(s => s.Id == (int)Setting.KEYS.REFERENCE_ROUTE_DISPLAY_STOP_NAMES);
                    if (displayStopNames != null)
                    {
                        ReferenceRouteDisplayStopNames = displayStopNames.IntValue > 0;
                    }

                    Setting stopRouteDisplayVehicles = settings.SingleOrDefault(s => s.Id == (int)Setting.KEYS.STOP_ROUTE_DISPLAY_VEHICLES);
                    if (stopRouteDisplayVehicles != null)
                    {
                        StopRouteDisplayVehicles = stopRouteDisplayVehicles.IntValue > 0;
                    }

					Setting checkBalance = settings.SingleOrDefault(s => s.Id == (int)Setting.KEYS.CHECK_BALANCE_TIMES_A_DAY);
					if (checkBalance != null)
					{
                        CheckBalanceTimesADay = checkBalance.IntValue;
					}

                    Setting displayBothDir = settings.SingleOrDefault(s => s.Id == (int)Setting.KEYS.DISPLAY_VEHICLES_IN_BOTH_DIRECTIONS);
                    if (displayBothDir != null)
                    {
                        DisplayVehiclesInBothDirections = displayBothDir.IntValue > 0;
                    }

                    Setting stopRouteLinksUpdate = settings.SingleOrDefault(s => s.Id == (int)Setting.KEYS.STOP_ROUTE_LINKS_UPDATE_REQUIRED);
                    if (stopRouteLinksUpdate != null)
                    {
                        StopRouteLinksUpdateRequired = stopRouteLinksUpdate.IntValue > 0;
                    }

                    SettingsLoaded = true;
                }

            }
            catch { }
        }
    }
}
