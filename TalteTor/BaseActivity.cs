using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using TalteTor.Client.Models;
using TalteTor.Fragments;
using TalteTor.Helpers;
using TalteTor.Interfaces;

namespace TalteTor
{
  /// <summary>
  /// Base Activity class which sets up language localization
  /// and the localized action bar title.
  /// This Activity class is based on AppCompatActivity to use the
  /// AppCompat support library.
  /// </summary>
  public class BaseActivity : AppCompatActivity, IDialogListener
  {
    public bool ReloadUIRequested { get; set; }

    public const int SELECT_LANGUAGE_DIALOG = 0;

    private Context localizedContext;

    /// <summary>
    /// Activity creation event handler.
    /// </summary>
    /// <param name="savedInstanceState">Saved instance state values.</param>
    protected override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);
      ReloadTitle();
    }

    /// <summary>
    /// Attach Base context event handler.
    /// Updates resources based on the current selected language.
    /// </summary>
    /// <param name="base">Base context</param>
    protected override void AttachBaseContext(Context @base)
    {
      // The locale has to be applied here, before any resources are loaded, so every string the
      // activity inflates comes from the selected language.
      base.AttachBaseContext(LocaleManager.UpdateResources(@base, App.Language.ToLocaleString()));
    }

    #region Language Settings

    /// <summary>
    /// Reloads the application title. This is used to ensure that
    /// the action bar always display the localized application title.
    /// </summary>
    public void ReloadTitle()
    {
      try
      {
        // The manifest label is read again by resource id so it resolves through the localized
        // resources rather than the label cached at launch.
        int activityLabel = PackageManager.GetActivityInfo(ComponentName, PackageInfoFlags.MetaData).LabelRes;
        // A resource id of 0 means the activity declares no label of its own, so the current title
        // is kept.
        if (activityLabel != 0)
        {
          SetTitle(activityLabel);
        }
      }
      catch
      {
        // Leave the title as is
      }
    }

    /// <summary>
    /// Gets or sets the localized context for this Activity.
    /// The localized context of the Activity returns strings
    /// of the selected language.
    /// </summary>
    public Context LocalizedContext
    {
      get
      {
        // Built lazily from the base context on first use, and rebuilt only when a language change
        // assigns a new context.
        if (localizedContext == null)
        {
          localizedContext = LocaleManager.UpdateResources(BaseContext, App.Language.ToLocaleString());
        }
        return localizedContext;
      }
      set
      {
        localizedContext = value;
      }
    }

    /// <summary>
    /// Restart the activity.
    /// </summary>
    public void RestartActivity()
    {
      // Restart the screen
      Intent intent = Intent;
      // The restarted activity reuses the intent that started this one, so it opens with the same
      // extras.
      intent.AddFlags(ActivityFlags.NoAnimation);

      Finish();
      // Called after both Finish and StartActivity to suppress the exit and entry animations, so
      // the restart looks like an in-place reload.
      OverridePendingTransition(0, 0);
      StartActivity(intent);
      OverridePendingTransition(0, 0);
    }

    /// <summary>
    /// Checks the language setting.
    /// If the language has not been set, determine best language 
    /// setting and display the language selector dialog.
    /// Otherwise, check to see app language settings are consistent.
    /// </summary>
    public void CheckLanguageSetting()
    {
      // On first use a default language is applied straight away, so the screen is already
      // localized while the dialog is open.
      if (App.Language == LANGUAGE.NOT_SET)
      {
        // Get the default language and apply the setting
        LANGUAGE lang = LocaleManager.GetDefaultLanguage(this);
        SetLanguage(lang);

        // Display the language dialog
        DisplayLanguageDialog(lang);
      }
      else
      {
        // Only the flag is set here, and the caller decides when to reload the UI.
        if (LocaleManager.IsLanguageSet(BaseContext, App.Language.ToLocaleString()) == false)
        {
          // If the Activity's localized context language does not match the current 
          // application language setting, update the Activity to the app language.
          LocalizedContext = LocaleManager.UpdateResources(BaseContext, App.Language.ToLocaleString());
          ReloadUIRequested = true;
        }
      }
    }

    /// <summary>
    /// Display the language selection dialog.
    /// </summary>
    /// <param name="lang">Language to preselect in the language selector.</param>
    private void DisplayLanguageDialog(LANGUAGE lang)
    {
      try
      {
        // The activity passes itself as the listener, so the choice comes back through
        // OnDialogPositiveResult.
        LanguageDialogFragment frag = new LanguageDialogFragment(SELECT_LANGUAGE_DIALOG, (int)lang, this);
        frag.Show(SupportFragmentManager, "LanguageDialog");
      }
      catch
      {
        // Nothing to do. Default language is English.
      }
    }

    /// <summary>
    /// Handles Dialog's positive result and process chosen language.
    /// </summary>
    /// <param name="dialogId">Id of the calling dialog</param>
    /// <param name="choice">User selection</param>
    /// <param name="confirmed">True if the user made a language selection, false otherwise.</param>
    public void OnDialogPositiveResult(int dialogId, int choice, bool confirmed)
    {
      // Results from other dialogs with a different id are ignored.
      if (dialogId == SELECT_LANGUAGE_DIALOG)
      {
        // Set the language
        SetLanguage((LANGUAGE)choice);

        // Save as preference, if the user clicked OK
        if (confirmed)
        {
          // The language applies to the session either way, but it is stored as a preference only
          // when the user confirmed.
          App.SaveSetting((int)Setting.KEYS.LANGUAGE, (int)App.Language);
        }
      }
    }

    /// <summary>
    /// Handles Dialog's negative result.
    /// </summary>
    /// <param name="dialogId">Id of the calling dialog</param>
    public void OnDialogNegativeResult(int dialogId)
    {
      // Nothing to do
    }

    /// <summary>
    /// Sets the application and Activity language.
    /// </summary>
    /// <param name="lang">Language to set</param>
    public void SetLanguage(LANGUAGE lang)
    {
      App.Language = lang;
      // The localized context is replaced so later lookups through LocalizedContext return strings
      // in the new language.
      LocalizedContext = LocaleManager.UpdateResources(BaseContext, App.Language.ToLocaleString());

      ReloadTitle();
    }
    #endregion
  }
}
