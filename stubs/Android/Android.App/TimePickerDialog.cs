// Stands in for android.app.AlertDialog and TimePickerDialog: the user's choice of a time
// (PerformTimeSet) reaches the listener and closes the dialog.
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android.App
{
    public partial class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context) { }
    }

    public partial class TimePickerDialog : AlertDialog
    {
        readonly IOnTimeSetListener listener;

        /// <summary>
        /// The is24HourView argument is ignored here, whereas Android shows the picker in 24-hour
        /// mode.
        /// </summary>
        public TimePickerDialog(Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            this.listener = listener;
            HourOfDay = hourOfDay;
            Minute = minute;
        }

        public int HourOfDay { get; private set; }
        public int Minute { get; private set; }

        public void PerformTimeSet(int hourOfDay, int minute)
        {
            HourOfDay = hourOfDay;
            Minute = minute;
            listener?.OnTimeSet(new TimePicker(Context), hourOfDay, minute);
            Dismiss();
        }

        public interface IOnTimeSetListener : IJavaObject
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }
    }
}
