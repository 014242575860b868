/*
 * Shows a 24-hour time picker that starts at the current time, and passes the chosen time to the
 * callback given to NewInstance, combined with today's date and zero seconds.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;

using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace TalteTor.Fragments
{
    class TimePickerDialogFragment : BaseDialogFragment, TimePickerDialog.IOnTimeSetListener
    {
        public static readonly string TAG = "TimePickerDialog";

        /// <summary>
        /// Empty by default, so a fragment created without NewInstance can report a time without
        /// failing.
        /// </summary>
        Action<DateTime> timeSelectedHandler = delegate { };

        public static TimePickerDialogFragment NewInstance(Action<DateTime> onTimeSelected)
        {
            TimePickerDialogFragment fragment = new TimePickerDialogFragment();
            fragment.timeSelectedHandler = onTimeSelected;

            return fragment;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            DateTime now = DateTime.Now;
            return new TimePickerDialog(Activity, this, now.Hour, now.Minute, true);
        }

        public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
        {
            DateTime t = DateTime.Now;
            // For example, choosing 07:30 yields today at 07:30:00; the date is read when the time
            // is set, not when the dialog opened.
            timeSelectedHandler(new DateTime(t.Year, t.Month, t.Day, hourOfDay, minute, 0));
        }
    }
}
