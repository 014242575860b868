/*
 * Event signature for dialogs, passing the sender and a DialogEventArgs payload.
 */
namespace TalteTor.Fragments
{
    public delegate void DialogEventHandler(object sender, DialogEventArgs args);
}
