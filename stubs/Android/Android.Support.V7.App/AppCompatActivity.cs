// Stands in for android.support.v7.app.AppCompatActivity and ActionBar: the toolbar set as action bar
// carries the title and the home button settings.
using Android.Content;
using Android.Support.V4.App;
using Android.Support.V7.Widget;

namespace Android.Support.V7.App
{
    public partial class AppCompatActivity : FragmentActivity
    {
        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(Toolbar toolbar) => SupportActionBar = toolbar == null ? null : new ActionBar(this, toolbar);
    }

    public partial class ActionBar : Java.Lang.Object
    {
        readonly Toolbar toolbar;

        internal ActionBar(Context context, Toolbar toolbar)
        {
            ThemedContext = context;
            this.toolbar = toolbar;
        }

        public Context ThemedContext { get; }

        public string Title
        {
            get => toolbar.Title;
            set => toolbar.Title = value;
        }

        public bool DisplayHomeAsUp { get; private set; }

        public void SetTitle(int resId) => Title = ThemedContext.GetString(resId);

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => DisplayHomeAsUp = showHomeAsUp;

        public void SetHomeButtonEnabled(bool enabled) { }

        public int HomeAsUpIndicator { get; private set; }

        public void SetHomeAsUpIndicator(int resId) => HomeAsUpIndicator = resId;

        /// <summary>
        /// Always false in this stub; Android returns true after collapsing an expanded action
        /// view.
        /// </summary>
        public bool CollapseActionView() => false;
    }
}
