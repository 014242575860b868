/*
 * Opens the dialer or an email app for a phone number or address; failures are swallowed or
 * traced.
 */
using System;
using Android.Content;
using Android.Support.V4.Content;

namespace TalteTor.UIHelpers
{
	public class ActivityHelper
	{
		public static void InitiateCall(Context context, string phoneNumber)
		{
			try
			{
				var prefix = ("tel:");
				// Parentheses and spaces are stripped, so "(727) 123 45" becomes tel:72712345.
				// ActionDial only fills in the dialer and does not place the call.
				var telNumber = phoneNumber.Replace("(", "").Replace(")", "").Replace(" ", "");
				var telUriWithPrefix = String.Format("{0}{1}", prefix, telNumber);

				Intent intent = new Intent(Intent.ActionDial, Android.Net.Uri.Parse(telUriWithPrefix));
				context.StartActivity(intent);
			}
			catch
			{
				return;
			}
		}

		public static void InitiateMail(Context context, string emailAddress)
		{
			try
			{
				// The address is encoded into the mailto uri and also passed as ExtraEmail, and a
				// chooser lets the user pick the mail app.
				Intent emailIntent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse(string.Format("mailto:{0}", Android.Net.Uri.Encode(emailAddress))));
				emailIntent.PutExtra(Intent.ExtraEmail, new string[] { emailAddress });
				context.StartActivity(Intent.CreateChooser(emailIntent, context.Resources.GetString(Resource.String.ChooseEmailApp)));
			}
			catch(Exception ex)
			{
			   App.Trace(ex.ToString());
			}
		}

		public static void Trace(Context context, string message)
		{
		}
	}
}
