using Android.OS;
using Android.App;
using Android.Widget;
using TalteTor.UIHelpers;
using Android.Support.Design.Widget;
using Android.Views;
using System;
using Android.Text.Method;

namespace TalteTor
{
  /// <summary>
  /// Activity for About screen.
  /// </summary>
  [Activity(Label = "@string/about", Theme = "@style/TalteTorTheme")]
  public class AboutActivity : NavigationDrawerActivity
  {
    /// <summary>
    /// Activity creation event handler.
    /// </summary>
    /// <param name="savedInstanceState">Saved instance state values.</param>
    protected override void OnCreate(Bundle savedInstanceState)
    {
      // The base class runs first so the drawer activity is set up before the layout is inflated
      // and the drawer UI is initialised.
      base.OnCreate(savedInstanceState);

      // Create your application here
      SetContentView(Resource.Layout.About);

      InitUI();
    }

    #region Helpers

    /// <summary>
    /// Initialise UI.
    /// </summary>
    private void InitUI()
    {
      // Init drawer UI
      InitDrawerUI(Resource.Id.about, false);

      // Display app version
      TextView versionText = (TextView)FindViewById(Resource.Id.version);
      // Flags of 0 request only the basic package info, which is enough to read the version name.
      Android.Content.PM.PackageInfo info = PackageManager.GetPackageInfo(PackageName, 0);
      versionText.Text = Resources.GetString(Resource.String.version) + " " + info.VersionName;

      // Make links clickable
      TextView licenseLink = (TextView)FindViewById(Resource.Id.privacyPolicyLink);
      // Without a movement method, links in the text are displayed but do not respond to taps.
      licenseLink.MovementMethod = LinkMovementMethod.Instance;

      // Set email button click handler
      FloatingActionButton emailButton = (FloatingActionButton)FindViewById(Resource.Id.emailButton);
      emailButton.Click += EmailButton_Click;
    }

    /// <summary>
    /// Handle email button click event.
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event arguments</param>
    private void EmailButton_Click(object sender, EventArgs e)
    {
      // Initiate an email through an external application
      ActivityHelper.InitiateMail(this, Resources.GetString(Resource.String.email_value));
    }
    #endregion
  }
}
