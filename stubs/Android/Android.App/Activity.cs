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
        FirstUser = 1,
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

        internal void PerformCreate()
        {
            OnCreate(null);
            OnStart();
            OnPostCreate(null);
            PerformResume();
        }

        internal void PerformRestart()
        {
            OnRestart();
            OnStart();
        }

        internal void PerformResume()
        {
            OnResume();
            OnPostResume();
        }

        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformDestroy() => OnDestroy();
        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }
}
