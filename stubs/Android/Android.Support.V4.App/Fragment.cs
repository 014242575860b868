// Stands in for android.support.v4.app.Fragment: its lifecycle follows its host activity (FragmentManager
// moves it), its view comes from OnCreateView and is put in its container.
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public partial class Fragment : Java.Lang.Object
    {
        internal int state;
        FragmentManager childManager;

        public FragmentActivity Activity { get; internal set; }

        public Context Context => Activity;

        public View View { get; internal set; }

        public bool RetainInstance { get; set; }

        public int Id { get; internal set; }

        public string Tag { get; internal set; }

        public FragmentManager FragmentManager { get; internal set; }

        public FragmentManager ChildFragmentManager => childManager ??= new FragmentManager(Activity, this);

        internal FragmentManager ChildManagerIfAny => childManager;

        public Resources Resources => Activity.Resources;

        public string GetString(int resId) => Resources.GetString(resId);

        public void StartActivity(Intent intent) => Activity.StartActivity(intent);

        /// <summary>
        /// Only the latest fragment to call this gets the next result in this stub; Android tags
        /// the request code so each fragment gets its own.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode) => Activity.StartActivityFromFragment(this, intent, requestCode);

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        /// <summary>The inflater handed to OnCreateView; its fragments go to this fragment's child manager.</summary>
        internal virtual LayoutInflater GetLayoutInflater() => new LayoutInflater(Activity) { FragmentManager = ChildFragmentManager };
    }
}
