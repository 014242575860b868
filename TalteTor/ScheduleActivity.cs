/*
 * Lets the user set a trip's start time, an optional end time and the days of the week, then
 * returns the result to the caller. An incoming "Schedule" parcel supplies the TripSchedule to
 * edit; otherwise a new one is used, and hour and minute fields use -1 to mean unset. The time
 * fields open a TimePickerDialogFragment whose callback writes straight into the schedule, and
 * each day checkbox writes its day as it changes. The done button validates first and only then
 * sets Ok with a new Schedule, while delete sets Ok without data.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Text;

using Android.Support.V4.App;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;

using TalteTor.Helpers;
using TalteTor.Client.Models;
using TalteTor.Fragments;

namespace TalteTor
{
    [Activity(Label = "@string/schedule", Theme = "@style/TalteTorTheme")]
    public class ScheduleActivity : BaseActivity
    {
        EditText endEditText;
        Button clearButton;

        TimePickerDialogFragment timePickerDialog;

        TripSchedule schedule;
        bool editMode;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Schedule);

            if (Intent.HasExtra("Schedule"))
            {
                var s = Intent.GetParcelableExtra("Schedule") as Schedule;
                schedule = s.TripSchedule;
                // editMode decides in OnCreateOptionsMenu whether the delete item is shown.
                editMode = schedule.ScheduleIsSet();
            }
            else
            {
                schedule = new TripSchedule();
            }
            InitUI();
        }

        void InitUI()
        {
            // toolbar
            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // start time
            var startEditText = FindViewById<EditText>(Resource.Id.timeStart);
            startEditText.Click += StartButton_Click;
            // InputTypes.Null keeps the soft keyboard from opening, so the field acts only as a
            // button that opens the time picker.
            startEditText.InputType = InputTypes.Null;

            // end time
            endEditText = FindViewById<EditText>(Resource.Id.timeEnd);
            endEditText.Click += EndButton_Click;
            endEditText.InputType = InputTypes.Null;

            // clear button
            clearButton = FindViewById<Button>(Resource.Id.clear);
            clearButton.Click += ClearButton_Click;

            // edit mode
            if (schedule.HourStart > -1 && schedule.MinuteStart > -1)
            {
                // D2 pads each part to two digits, e.g. hour 7 and minute 5 give "07:05".
                startEditText.Text = string.Format("{0:D2}:{1:D2}", schedule.HourStart, schedule.MinuteStart);
                // A start time counts only when both hour and minute are non-negative, and only
                // then is the end field enabled.
                endEditText.Enabled = true;

                if (schedule.HourEnd > -1 && schedule.MinuteEnd > -1)
                {
                    endEditText.Text = string.Format("{0:D2}:{1:D2}", schedule.HourEnd, schedule.MinuteEnd);

                    // Clear is offered only when an end time also exists.
                    clearButton.Visibility = ViewStates.Visible;
                }
            }

            // days of week 
            int[] checkBoxIds = { Resource.Id.sunday, Resource.Id.monday, Resource.Id.tuesday,
                                  Resource.Id.wednesday, Resource.Id.thursday, Resource.Id.friday,
                                  Resource.Id.saturday };
            // The ids run Sunday to Saturday, so index i matches the System.DayOfWeek value it is
            // cast to, with Sunday as 0.
            for (int i = 0; i < 7; i++)
            {
                var checkBox = FindViewById<CheckBox>(checkBoxIds[i]);
                // A day whose checkbox is missing from the layout is skipped.
                if (null != checkBox)
                {
                    if (schedule.DayIsSet((DayOfWeek)i))
                    {
                        checkBox.Checked = true;
                    }
                    // The handler is attached after the initial state is set, so restoring checked
                    // days does not call SetDay again.
                    checkBox.CheckedChange += CheckBox_CheckedChange;
                }
            }

            // done button
            var doneButton = FindViewById<FloatingActionButton>(Resource.Id.doneButton);
            doneButton.Click += DoneButton_Click;
        }

        void CheckBox_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            var checkbox = sender as CheckBox;

            var checkBoxIds = new List<int>() { Resource.Id.sunday, Resource.Id.monday, Resource.Id.tuesday,
                                                Resource.Id.wednesday, Resource.Id.thursday, Resource.Id.friday,
                                                Resource.Id.saturday};
            // Maps the checkbox back to its day through the same Sunday-first order used in
            // InitUI; an id outside that list is ignored.
            var index = checkBoxIds.IndexOf(checkbox.Id);
            if (index > -1)
            {
                schedule.SetDay((DayOfWeek)index, e.IsChecked);
            }
        }

        void DoneButton_Click(object sender, EventArgs e)
        {
            // Checks run in a fixed order and stop at the first failure, each with its own dialog:
            // a missing start time, then no days chosen, then an end time that is not after the
            // start.
            var hasStartTime = schedule.StartTimeIsSet();
            if (!hasStartTime)
            {
                DisplayStartTimeDialog();
                return;
            }

            // A DaysOfWeek value of 0 is treated as no day selected.
            if (schedule.DaysOfWeek == 0)
            {
                DisplayDaysOfWeekDialog();
                return;
            }

            var timeError = false;
            // The end time is optional; when it is set, both times are put on today's date and
            // compared, so start 22:00 with end 06:00 fails, and so does an end equal to the
            // start.
            if (hasStartTime && schedule.EndTimeIsSet())
            {
                var now = DateTime.Now;
                var start = new DateTime(now.Year, now.Month, now.Day, schedule.HourStart, schedule.MinuteStart, 0, DateTimeKind.Local);
                var end = new DateTime(now.Year, now.Month, now.Day, schedule.HourEnd, schedule.MinuteEnd, 0, DateTimeKind.Local);
                timeError = start >= end;
            }

            if (timeError)
            {
                DisplayEndTimeDialog();
                return;
            }

            var intent = new Intent(this, typeof(TripActivity));
            // The schedule is returned wrapped in a new Schedule under the "Schedule" extra; the
            // intent only carries data back through SetResult.
            intent.PutExtra("Schedule", new Client.Models.Schedule(schedule));
            SetResult(Result.Ok, intent);

            Finish();
        }

        void ClearButton_Click(object sender, EventArgs e)
        {
            // end time
            endEditText.Text = string.Empty;
            // -1 marks the end time as unset again, matching the checks in InitUI.
            schedule.HourEnd = -1;
            schedule.MinuteEnd = -1;
            clearButton.Visibility = ViewStates.Gone;
        }

        void StartButton_Click(object sender, EventArgs e)
        {
            // A tap is ignored while a picker is already showing, because the start and end
            // pickers share this one field and two dialogs must not stack.
            if (null != timePickerDialog && null != timePickerDialog.Dialog && timePickerDialog.Dialog.IsShowing)
                return;

            timePickerDialog = TimePickerDialogFragment.NewInstance(
                delegate (DateTime time)
                {
                    // sender is the start field that was tapped.
                    var editText = sender as EditText;
                    schedule.HourStart = time.Hour;
                    schedule.MinuteStart = time.Minute;
                    editText.Text = string.Format("{0:D2}:{1:D2}", time.Hour, time.Minute);

                    // Once a start time exists, the end field becomes usable.
                    endEditText.Enabled = true;
                });

            timePickerDialog.Show(SupportFragmentManager, TimePickerDialogFragment.TAG);
        }

        void EndButton_Click(object sender, EventArgs e)
        {
            if (null != timePickerDialog && null != timePickerDialog.Dialog && timePickerDialog.Dialog.IsShowing)
                return;

            timePickerDialog = TimePickerDialogFragment.NewInstance(
                delegate (DateTime time)
                {
                    schedule.HourEnd = time.Hour;
                    schedule.MinuteEnd = time.Minute;
                    endEditText.Text = string.Format("{0:D2}:{1:D2}", time.Hour, time.Minute);

                    // Setting an end time makes it clearable.
                    clearButton.Visibility = ViewStates.Visible;
                });

            timePickerDialog.Show(SupportFragmentManager, TimePickerDialogFragment.TAG);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Inflate the menu; this adds items to the action bar if it is present.
            MenuInflater.Inflate(Resource.Menu.delete_toolbar_menu, menu);

            var deleteMenuItem = menu.FindItem(Resource.Id.delete);
            // The delete item stays hidden for a new or unset schedule.
            if (!editMode)
            {
                deleteMenuItem.SetVisible(false);
            }

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // Home leaves without calling SetResult, so the edits are not returned.
                    Finish();

                    return true;
                case Resource.Id.delete:
                    {
                        // Delete returns Ok with no data intent, unlike Done, which attaches the
                        // schedule.
                        SetResult(Result.Ok);
                        Finish();

                        return true;
                    }

                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        void DisplayStartTimeDialog()
        {
            var fragment = new ConfirmDialogFragment(0, 0, Resource.String.specify_start_time, 0, Resource.String.ok, null);
            fragment.Show(SupportFragmentManager, "StartTimeDialog");
        }

        void DisplayEndTimeDialog()
        {
            var fragment = new ConfirmDialogFragment(0, 0, Resource.String.wrong_end_time, 0, Resource.String.ok, null);
            fragment.Show(SupportFragmentManager, "EndTimeDialog");
        }

        void DisplayDaysOfWeekDialog()
        {
            var fragment = new ConfirmDialogFragment(0, 0, Resource.String.specify_days_of_week, 0, Resource.String.ok, null);
            fragment.Show(SupportFragmentManager, "DaysOfWeekDialog");
        }
    }
}
