// Stands in for android.content.Context and ContextWrapper: resources and assets of the app, starting
// activities, system services.
using System;
using Android.Content.Res;
using Android.Views;

namespace Android.Content
{
    public abstract partial class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string LayoutInflaterService = "layout_inflater";
        public const string LocationService = "location";
        public const string AlarmService = "alarm";
        public const string VibratorService = "vibrator";
        public const string InputMethodService = "input_method";

        public abstract Resources Resources { get; }

        public virtual AssetManager Assets => Android.App.Application.Context.Assets;

        /// <summary>
        /// This name is fixed here; on Android it comes from the app's manifest.
        /// </summary>
        public virtual string PackageName => "taltetor.almaty.ralritec";

        public Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();

        public string GetString(int resId) => Resources.GetString(resId);

        public virtual Context CreateConfigurationContext(Configuration overrideConfiguration)
        {
            return new ContextWrapper(this, new Resources(overrideConfiguration));
        }

        public virtual void StartActivity(Intent intent) => Android.App.ActivityThread.Start(null, intent, -1);

        public virtual object GetSystemService(string name)
        {
            return name == LayoutInflaterService ? new LayoutInflater(this) : Android.App.Application.Context.GetSystemService(name);
        }
    }

    public partial class ContextWrapper : Context
    {
        Context baseContext;
        readonly Resources resources;

        public ContextWrapper(Context @base)
        {
            baseContext = @base;
        }

        internal ContextWrapper(Context @base, Resources resources) : this(@base)
        {
            this.resources = resources;
        }

        protected virtual void AttachBaseContext(Context @base)
        {
            baseContext = @base;
        }

        internal void Attach(Context @base) => AttachBaseContext(@base);

        public Context BaseContext => baseContext;

        public override Resources Resources => resources ?? baseContext.Resources;

        public override object GetSystemService(string name) => name == LayoutInflaterService ? new LayoutInflater(this) : baseContext.GetSystemService(name);
    }
}
