// Stands in for android.support.v4.app.FragmentActivity: an activity with a FragmentManager whose
// fragments follow the activity's lifecycle.
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
    public partial class FragmentActivity : Activity
    {
        FragmentManager fragments;
        Fragment resultFragment;

        public FragmentManager SupportFragmentManager => fragments ??= new FragmentManager(this, null);

        internal override void DispatchFragments(int state) => SupportFragmentManager.Dispatch(state);

        internal void StartActivityFromFragment(Fragment fragment, Intent intent, int requestCode)
        {
            resultFragment = fragment;
            StartActivityForResult(intent, requestCode);
        }

        /// <summary>The activity hears every result; its base hands a fragment's own on to that fragment.</summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            var fragment = resultFragment;
            resultFragment = null;
            fragment?.OnActivityResult(requestCode, resultCode, data);
        }
    }
}
