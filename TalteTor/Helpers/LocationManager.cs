/*
 * Keeps one shared location source that registers with Android's location service for both GPS and
 * network fixes and hands filtered positions to a single ILocationUpdateListener. Callers check
 * IsServiceEnabled and PermissionsGranted, request permissions if needed, then call
 * StartLocationUpdates. OnLocationChanged prefers GPS fixes, lets a network fix through only when
 * no recent GPS fix exists, and records when each fix was accepted. SignalLost and LastLocation
 * read that stored fix, and StopLocationUpdates unregisters and drops the listener.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using TalteTor.Fragments;
using TalteTor.Client.Models;
using Com.Vellevio.Shaperipplelibrary;
using TalteTor.Interfaces;
using Java.Lang;
using TalteTor.UIHelpers;

namespace TalteTor.Helpers
{
	public class LocationManager : Java.Lang.Object, ILocationListener
	{
		/// <summary>
		/// Request code for ActivityCompat.RequestPermissions; the grant result reaches the
		/// activity's OnRequestPermissionsResult with this code.
		/// </summary>
		public const int LOCATION_PERMISSION_REQUEST = 2;
		/// <summary>
		/// 10 000 000 000 ns is 10 seconds: how much newer a network fix must be than a stored GPS
		/// fix before it replaces it.
		/// </summary>
		public const long MAX_UPDATE_DELAY_TIME_NANOS = 10000000000;

		private static readonly Lazy<LocationManager> lazy =
			  new Lazy<LocationManager>(() => new LocationManager());


		private LocationManager()
		{
		}

		Android.Locations.LocationManager locationManager;
		ILocationUpdateListener locationListener;

		/// <summary>
		/// The last accepted fix and the DateTime ticks at which it was accepted; SignalLost
		/// compares the ticks with the current time.
		/// </summary>
		Location lastLocation;
		long lastLocationTime;

		public bool UpdatesInProgress { get; private set; }

		public static LocationManager Instance { get { return lazy.Value; } }

		public bool IsServiceEnabled(Context context)
		{
			try
			{
				// The system service is fetched on first use, so this check works before
				// StartLocationUpdates has run.
				if (locationManager == null)
				{
					locationManager = (Android.Locations.LocationManager)context.GetSystemService(Context.LocationService);
				}

				return locationManager.IsProviderEnabled(Android.Locations.LocationManager.GpsProvider) ||
						locationManager.IsProviderEnabled(Android.Locations.LocationManager.NetworkProvider);
			}
			catch (System.Exception ex)
			{
				App.Trace(ex.ToString());
			}

			// Any failure while querying the providers counts as disabled.
			return false;
		}

		public bool PermissionsGranted(Context context)
		{
			return ContextCompat.CheckSelfPermission(context, Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted;
		}

		public bool IsServiceAvailable(Context context)
		{
			return IsServiceEnabled(context) && PermissionsGranted(context);
		}

		public void RequestPermissions(Android.App.Activity activity)
		{
			string[] permissions = { Android.Manifest.Permission.AccessFineLocation,
									Android.Manifest.Permission.AccessCoarseLocation };
			ActivityCompat.RequestPermissions(activity, permissions, LOCATION_PERMISSION_REQUEST);
		}

		public void SetLocationUpdatesListener(ILocationUpdateListener listener)
		{
			locationListener = listener;
		}

		public void StartLocationUpdates(Context context, ILocationUpdateListener listener)
		{
			try
			{
				locationManager = (Android.Locations.LocationManager)context.GetSystemService(Context.LocationService);
				// Both providers report to this object with no minimum time or distance. If the
				// GPS request throws, the network request is skipped and UpdatesInProgress keeps
				// its old value.
				locationManager.RequestLocationUpdates(Android.Locations.LocationManager.GpsProvider, 0, 0, this);
				UpdatesInProgress = true;
				locationManager.RequestLocationUpdates(Android.Locations.LocationManager.NetworkProvider, 0, 0, this);
			}
			catch (System.Exception ex)
			{
				App.Trace(ex.ToString());
			}

			// The listener is stored even when registration failed.
			locationListener = listener;
		}

		public void StopLocationUpdates()
		{
			if (locationManager != null)
			{
				locationManager.RemoveUpdates(this);
			}

			locationListener = null;
			UpdatesInProgress = false;
		}

		public void OnLocationChanged(Location location)
		{
			if (locationListener != null && location != null)
			{
				// A GPS fix is taken at once, and so is any fix when none is stored.
				var update = location.Provider == Android.Locations.LocationManager.GpsProvider || lastLocation == null;

				if (!update)
				{
					// A network fix is taken when the stored fix also came from the network, or
					// when it is more than 10 s newer by elapsed realtime. With a stored GPS fix
					// at 100 s, a network fix at 105 s is dropped and one at 111 s is taken.
					update = lastLocation.Provider == Android.Locations.LocationManager.NetworkProvider ||
					(location.ElapsedRealtimeNanos - lastLocation.ElapsedRealtimeNanos) > MAX_UPDATE_DELAY_TIME_NANOS;
				}

				if (update)
				{
					lastLocation = location;
					lastLocationTime = DateTime.UtcNow.Ticks;
					// The listener receives a Point with X as longitude and Y as latitude.
					locationListener.OnLocationUpdated(new Point { X = location.Longitude, Y = location.Latitude });
				}
			}
		}

		public bool SignalLost()
		{
			if (lastLocation != null)
			{
				// 100 000 000 ticks of 100 ns each is 10 seconds. Past that, the stored fix is
				// cleared, so LastLocation returns null and later calls return false until a new
				// fix arrives.
				if ((DateTime.UtcNow.Ticks - lastLocationTime) > 100000000)
				{
					lastLocation = null;
					return true;
				}

				return false;
			}

			return false;
		}

		public LatLng LastLocation
		{
			get
			{
				if (lastLocation == null)
				{
					return null;
				}

				return new LatLng(lastLocation.Latitude, lastLocation.Longitude);
			}
		}

		public static float DistanceBetween(LatLng startPoint, LatLng endPoint)
		{
			var result = new float[2];

			Location.DistanceBetween(
				startPoint.Latitude,
				startPoint.Longitude,
				endPoint.Latitude,
				endPoint.Longitude,
				result);

			// result[0] holds the distance in metres; the second slot receives the initial
			// bearing, which is ignored.
			return result[0];
		}

		/// <summary>
		/// Takes Points laid out as OnLocationChanged builds them, with Y as latitude and X as
		/// longitude.
		/// </summary>
		public static float DistanceBetween(Point startPoint, Point endPoint)
		{
			var result = new float[2];

			Location.DistanceBetween(
				startPoint.Y,
				startPoint.X,
				endPoint.Y,
				endPoint.X,
				result);

			return result[0];
		}

		public void OnProviderDisabled(string provider)
		{
			// The provider name is not passed on; the listener learns only that some provider was
			// turned off.
			if (locationListener != null)
			{
				locationListener.OnProviderDisabled();
			}
		}

		public void OnProviderEnabled(string provider)
		{
		}

		public void OnStatusChanged(string provider, Availability status, Bundle extras)
		{
		}
	}
}
