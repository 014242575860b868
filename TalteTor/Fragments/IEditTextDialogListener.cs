/*
 * Receives a text dialog's outcome: the dialog id plus entered text on confirm, or the id alone
 * otherwise.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

namespace TalteTor.Fragments
{
    public interface IEditTextDialogListener
    {
        void OnDialogPositiveResult(int id, string text);
        void OnDialogNegativeResult(int id);
    }
}
