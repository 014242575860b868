/*
 * Plays the notification sound chosen in settings at a logarithmic volume, or vibrates when the
 * volume is zero, and reads a display name for a chosen sound uri. PlayNotification picks a
 * bundled sound, a custom uri or the system default, scales the volume through GetVolumeLevel and
 * starts the player.
 */
using System;
using Android.Content;
using Android.Media;
using Android.Net;
using Android.OS;

namespace TalteTor.Helpers
{
	public class SoundUtils
	{
		public static void PlayNotification(Context context, NOTIFICATION_TYPE type, string uri = null, int volume = 100, bool allowVibration = true)
		{
			if (volume > 0) {
				MediaPlayer player;
				// STANDARD uses the bundled horn. CUSTOM without a uri, and every other type, fall
				// back to the default notification ringtone.
				if (type == NOTIFICATION_TYPE.STANDARD) {
					player = MediaPlayer.Create (context, Resource.Raw.horn);
				} else {
					Android.Net.Uri mediaUri;

					if (type == NOTIFICATION_TYPE.CUSTOM && !string.IsNullOrEmpty (uri)) {
						mediaUri = Android.Net.Uri.Parse (uri);
					} else {
						mediaUri = RingtoneManager.GetDefaultUri (RingtoneType.Notification);
					}
					// MediaPlayer.Create returns null when the uri cannot be opened; then nothing
					// plays.
					player = MediaPlayer.Create (context, mediaUri);
				}
				if (player != null) {
					var volumeLevel = GetVolumeLevel(volume);
					player.SetVolume (volumeLevel, volumeLevel);
					// The player is released once its sound has played.
					player.Completion += (s, e) => player.Release ();
					player.Start ();
				}
			} else if(allowVibration){
				Vibrate (context);
			}
		}

		public static void Vibrate(Context context)
		{
			Vibrator vibration;
			vibration = (Vibrator)context.GetSystemService(Context.VibratorService);
			if(Build.VERSION.SdkInt >= BuildVersionCodes.O)
			{
				// One 500 ms pulse, where -1 is VibrationEffect's default amplitude; older APIs
				// take the duration alone.
				vibration.Vibrate(Android.OS.VibrationEffect.CreateOneShot(500, -1));
			}
			else 
			{
				vibration.Vibrate(500);
			}
		}

		public static string GetFileName(Context context, Android.Net.Uri uri)
		{
			string result = null;
			// Only content uris are queried for a display name. Other uris, and queries that find
			// no row, fall back to the last path segment, so a uri ending in /sounds/bell.mp3
			// gives bell.mp3.
			if (uri.Scheme == "content") {
				var cursor = context.ContentResolver.Query(uri, null, null, null, null);
				try {
					if (cursor != null && cursor.MoveToFirst())
						result = cursor.GetString(cursor.GetColumnIndex(Android.Provider.MediaStore.MediaColumns.DisplayName));
				} finally {
					if (cursor != null)
						cursor.Close();
				}
			}

			if (result == null) {
				result = uri.LastPathSegment;
			}
			return result;
		}

		/// <summary>
		/// Maps 0..100 to a logarithmic gain of 1 - log(100 - v)/log(100). For example, 50 gives
		/// about 0.15, 90 gives 0.5, and 100 or more gives 1.
		/// </summary>
		private static float GetVolumeLevel(int volume)
		{
			if (volume >= 100)
				return 1.0f;

			if (volume < 0)
				return 0;

			// Volume 0 gives log(100)/log(100) = 1, and so a gain of 0.
			float log = (float)(Math.Log(100 - volume) / Math.Log(100));
			return 1.0f - log;
		}
	}
}
