/*
 * Base for the app's dialog fragments: each instance is retained across configuration changes, and
 * the retained dialog's dismiss message is cleared before its view goes away.
 */
using Android.OS;
using Android.Support.V7.App;

namespace TalteTor.Fragments
{
    public class BaseDialogFragment : AppCompatDialogFragment
    {
        public static int ENABLE_LOCATION_SERVICE_DIALOG = 1001;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Keeps fields set by subclass constructors across rotation.
            RetainInstance = true;
        }

        //workaround for bug in which onDismiss not called http://code.google.com/p/android/issues/detail?id=17423
        public override void OnDestroyView()
        {
            if (Dialog != null && RetainInstance)
                Dialog.SetDismissMessage(null);
            base.OnDestroyView();
        }
    }
}
