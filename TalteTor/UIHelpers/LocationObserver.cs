/*
 * Connects an activity, its map overlay and the shared LocationManager. It starts and stops
 * updates, asks for permission or for the location service to be turned on, and hides the marker
 * once the signal is gone. RequestLocation serves a user's request for a position, and the
 * settings dialog calls back through IDialogListener. The activity receives the results under
 * request codes 2 and 1004.
 */
using System;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Provider;
using Android.Support.V4.App;
using TalteTor.Client.Models;
using TalteTor.Fragments;
using TalteTor.Helpers;
using TalteTor.Interfaces;

namespace TalteTor.UIHelpers
{
	public class LocationObserver : IDialogListener
	{
		/// <summary>
		/// Request code for the system location settings screen; the result arrives in the
		/// activity's OnActivityResult.
		/// </summary>
		public static int LOCATION_SETTINGS_ACTIVITY = 1004;

		Android.App.Activity Activity { get; set; }
		LocationMapOverlayLayout LocationLayout { get; set; }
		ILocationUpdateListener LocationListener { get; set; }

		public bool LocationRequested { get; set; }

		public LocationObserver(Android.App.Activity activity, ILocationUpdateListener listener, LocationMapOverlayLayout layout)
		{
			Activity = activity;
			LocationListener = listener;

			LocationLayout = layout;
		}

		public void UpdateLocation(Android.Graphics.Point point)
		{
			if (LocationLayout != null)
			{
				LocationLayout.UpdateLocation(point);
			}
		}

		public void Clear()
		{
			if (LocationLayout != null)
			{
				LocationLayout.Clear();
			}
		}

		public void OnProviderDisabled()
		{
			// Acts only when no provider is enabled or permission is gone. A fix older than 10 s
			// hides the marker at once. Otherwise, including when no fix is stored, the check is
			// repeated after 10 s.
			if (!LocationManager.Instance.IsServiceAvailable(Activity))
			{
				if (LocationManager.Instance.SignalLost())
				{
					Clear();
				}
				else
				{
					CheckSignalLater();
				}
			}
		}

		private async void CheckSignalLater()
		{
			// The wait runs on the thread pool. When this starts on the UI thread, the code after
			// the await resumes there, so Clear touches views from that thread.
			await System.Threading.Tasks.Task.Run(() => System.Threading.Thread.Sleep(10000));
			if(LocationManager.Instance.SignalLost())
			{
				Clear();
			}
		}

		public void StartLocationUpdates(bool requestPermission = true)
		{
			if (LocationManager.Instance.PermissionsGranted(Activity))
			{
				LocationManager.Instance.StartLocationUpdates(Activity, LocationListener);
			}
			else if (requestPermission)
			{
				// Without permission, this call does not start updates; it only shows the request
				// when requestPermission is true.
				LocationManager.Instance.RequestPermissions(Activity);
			}
		}

		public void StopLocationUpdates()
		{
			if (LocationManager.Instance.UpdatesInProgress)
			{
				LocationManager.Instance.StopLocationUpdates();
			}
		}

		public LatLng RequestLocation(Context context)
		{
			if (!LocationManager.Instance.IsServiceEnabled(Activity))
			{
				// Returns null; a position can only come later through the listener.
				LocationRequested = true;
				DisplayLocationServiceDialog(context);
				return null;
			}

			if (!LocationManager.Instance.UpdatesInProgress)
			{
				LocationRequested = true;
				StartLocationUpdates();
			}

			// Null when no fix has been accepted yet, or when SignalLost has cleared the stored
			// one.
			return LocationManager.Instance.LastLocation;
		}

		private void DisplayLocationServiceDialog(Context context)
		{
			try
			{
				var dialog = new ConfirmDialogFragment(BaseDialogFragment.ENABLE_LOCATION_SERVICE_DIALOG, Resource.String.enable_location_service, Resource.String.enable_location_service_desc, Resource.String.settings, 0, this);
				dialog.LoadFromResources(context.Resources);
				// Requires the activity to be an AppCompatActivity; any failure to show the dialog
				// is ignored.
				dialog.Show((Activity as Android.Support.V7.App.AppCompatActivity).SupportFragmentManager, "LocationServiceDialog");
			}
			catch { }
		}

		public void OnDialogPositiveResult(int dialogId, int choice, bool confirmed)
		{
			if (dialogId == BaseDialogFragment.ENABLE_LOCATION_SERVICE_DIALOG)
			{
				Activity.StartActivityForResult(new Intent(Android.Provider.Settings.ActionLocationSourceSettings), LOCATION_SETTINGS_ACTIVITY);
			}
		}

		public void OnDialogNegativeResult(int dialogId)
		{
		}
	}
}
