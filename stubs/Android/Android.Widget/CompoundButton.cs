// Stands in for android.widget.CompoundButton, CheckBox, RadioButton and RadioGroup: a click toggles
// (a radio button only checks), CheckedChange is raised on a change; a RadioGroup keeps one child checked.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class CompoundButton : Button
    {
        bool isChecked;

        public CompoundButton(Context context) : base(context) { }
        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                (Parent as RadioGroup)?.ChildChecked(this);
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public Android.Graphics.Drawables.Drawable ButtonDrawable { get; private set; }

        public void SetButtonDrawable(Android.Graphics.Drawables.Drawable drawable) => ButtonDrawable = drawable;

        public virtual void Toggle() => Checked = !Checked;

        /// <summary>
        /// Returns true whatever the base click does, unlike Android, whose CompoundButton returns
        /// whether a click listener handled the click.
        /// </summary>
        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            return true;
        }

        internal override void Inflated(Context context, AttributeSet attrs)
        {
            base.Inflated(context, attrs);
            isChecked = attrs.GetAttributeValue("checked") == "true";
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public partial class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public override void Toggle()
        {
            if (!Checked)
                Checked = true;
        }
    }

    public partial class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int CheckedRadioButtonId { get; private set; } = -1;

        /// <summary>
        /// Throws for an id with no button in the group, -1 included, where Android's check clears
        /// the selection on -1 and does nothing for other unknown ids.
        /// </summary>
        public void Check(int id) => (FindViewById(id) as CompoundButton ?? throw new ArgumentException("No button " + id)).Checked = true;

        internal void ChildChecked(CompoundButton button)
        {
            if (!button.Checked)
                return;
            CheckedRadioButtonId = button.Id;
            for (int i = 0; i < ChildCount; i++)
                if (GetChildAt(i) is CompoundButton other && other != button)
                    other.Checked = false;
            OnCheckedChanged(button.Id);
        }

        partial void OnCheckedChanged(int checkedId);
    }
}
