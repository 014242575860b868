// Stands in for android.view.inputmethod.InputMethodManager (the soft keyboard). The stand-in device has
// no soft keyboard on the screen, so there is none to hide.
using Android.OS;

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
    }

    public partial class InputMethodManager : Java.Lang.Object
    {
        /// <summary>False: no keyboard was shown, so nothing was hidden.</summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => false;
    }
}
