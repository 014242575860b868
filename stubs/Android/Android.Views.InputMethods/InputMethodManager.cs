// Stands in for android.view.inputmethod.InputMethodManager (the soft keyboard).
namespace Android.Views.InputMethods
{
    public partial class InputMethodManager : Java.Lang.Object
    {
    }
}
