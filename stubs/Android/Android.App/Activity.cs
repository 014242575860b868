// Stands in for android.app.Activity: lifecycle callbacks run by the host (ActivityThread), content view
// inflated from the app's layouts, results to the caller, RunOnUiThread through the main looper.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    public partial class Activity : ContextThemeWrapper
    {
        internal Activity caller;
        internal int requestCode = -1;
        internal Result resultCode = Result.Canceled;
        internal Intent resultData;
        View content;

        public Activity() : base(null) { }

        public Intent Intent { get; set; }

        public Application Application => (Application)Application.Context;

        public ComponentName ComponentName => new ComponentName(this, GetType());

        /// <summary>The view that has the focus: the last view the user typed in or touched, else none.</summary>
        public View CurrentFocus => null;

        public string Title { get; set; }

        public bool IsFinishing { get; internal set; }

        /// <summary>The view set by SetContentView.</summary>
        public View ContentView => content;

        public LayoutInflater LayoutInflater => new LayoutInflater(this);

        public void SetTitle(int titleId) => Title = GetString(titleId);

        public virtual void SetContentView(int layoutResId) => SetContentView(LayoutInflater.Inflate(layoutResId, null));

        public virtual void SetContentView(View view) => content = view;

        public View FindViewById(int id) => content?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void RunOnUiThread(Action action) => Looper.MainLooper.Run(action);

        public override void StartActivity(Intent intent) => ActivityThread.Start(this, intent, -1);

        public virtual void StartActivityForResult(Intent intent, int requestCode) => ActivityThread.Start(this, intent, requestCode);

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            this.resultCode = resultCode;
            resultData = data;
        }

        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            Looper.MainLooper.Post(() => ActivityThread.Finish(this));
        }

        public virtual void OnBackPressed() => Finish();

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }

        /// <summary>
        /// Does nothing in this stub; Android plays the given enter and exit animations.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState) => OnCreate(savedInstanceState);
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        public MenuInflater MenuInflater => new MenuInflater(this);

        /// <summary>The options menu, made by OnCreateOptionsMenu once the activity is first resumed.</summary>
        public IMenu OptionsMenu { get; private set; }

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        /// <summary>The user's tap on the action bar's up arrow.</summary>
        public bool PerformNavigateUp() => OnOptionsItemSelected(new MenuItem(this) { ItemId = Android.Resource.Id.Home });

        void CreateOptionsMenu()
        {
            var menu = new Menu();
            OnCreateOptionsMenu(menu);
            OnPrepareOptionsMenu(menu);
            OptionsMenu = menu;
        }

        /// <summary>Moves the fragments of a fragment activity to the activity's state (1 created, 2 started, 3 resumed).</summary>
        internal virtual void DispatchFragments(int state) { }

        internal void PerformCreate()
        {
            // OnCreate always gets a null bundle in this stub, since it never recreates an
            // activity from saved state as Android does after a configuration change or process
            // death.
            OnCreate(null);
            DispatchFragments(1);
            OnStart();
            DispatchFragments(2);
            OnPostCreate(null);
            PerformResume();
        }

        internal void PerformRestart()
        {
            OnRestart();
            OnStart();
            DispatchFragments(2);
        }

        internal void PerformResume()
        {
            OnResume();
            DispatchFragments(3);
            OnPostResume();
            if (OptionsMenu == null)
                CreateOptionsMenu();
        }

        internal void PerformPause()
        {
            DispatchFragments(2);
            OnPause();
        }

        internal void PerformStop()
        {
            DispatchFragments(1);
            OnStop();
        }

        internal void PerformDestroy()
        {
            DispatchFragments(0);
            OnDestroy();
            // what the activity left registered or bound goes with it
            BroadcastReceiver.UnregisterAll(this);
            Service.UnbindAll(this);
        }

        internal virtual void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }
}
