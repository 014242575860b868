/*
 * Receives the card type chosen when a card type dialog finishes.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

using TalteTor.Client.Models;

namespace TalteTor.Fragments
{
    public interface ICardTypeDialogListener
    {
        void OnFinishCardTypeDialog(CARD_TYPE type);
    }
}
