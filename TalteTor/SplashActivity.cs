/*
 * On each resume, loads stored settings, starts the card service when balance checks are enabled
 * and opens the trips list; NoHistory keeps this screen off the back stack.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TalteTor.Helpers;
using TalteTor.Services;

namespace TalteTor
{
    [Activity(MainLauncher = true, Theme = "@style/SplashTheme", NoHistory = true)]
    public class SplashActivity : Activity
    {
        public override void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            base.OnCreate(savedInstanceState, persistentState);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Settings must be loaded before CheckBalanceTimesADay is read below.
            App.LoadSettings();

            if (App.CheckBalanceTimesADay > 0)
            {
                CardService.Run(BaseContext);
            }
            StartActivity(new Intent(Application.Context, typeof(TripsActivity)));
        }
    }
}
