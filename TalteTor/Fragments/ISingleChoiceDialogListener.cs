/*
 * Receives a single-choice dialog's id and the chosen index when it finishes.
 */
using Android.Runtime;
using Android.Support.V4.App;

namespace TalteTor.Fragments
{
    public interface ISingleChoiceDialogListener
    {
        void OnFinishSingleChoiceDialog(int dialogId, int choice);
    }
}
