// Stands in for android.widget.SeekBar, Switch, TimePicker, android.support.v7.widget.SwitchCompat and
// CardView, the RadioGroup checked-change listener and android.graphics.Point.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class ProgressBar : View
    {
        int progress;

        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// Setting Max leaves a larger Progress as it is, unlike Android's setMax, which lowers the
        /// progress to the new max.
        /// </summary>
        public int Max { get; set; } = 100;

        public int Progress
        {
            get => progress;
            set => SetProgress(value, false);
        }

        internal virtual void SetProgress(int value, bool fromUser) => progress = Math.Max(0, Math.Min(Max, value));

        internal override void Inflated(Context context, AttributeSet attrs)
        {
            base.Inflated(context, attrs);
            if (int.TryParse(attrs.GetAttributeValue("max"), out var max))
                Max = max;
            // The layout's progress is stored unclamped, unlike Android, which clamps it to the
            // range from 0 to max.
            if (int.TryParse(attrs.GetAttributeValue("progress"), out var p))
                progress = p;
        }
    }

    public partial class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>The user's move of the thumb.</summary>
        public void PerformProgressChange(int progress) => SetProgress(progress, true);

        internal override void SetProgress(int value, bool fromUser)
        {
            int old = Progress;
            base.SetProgress(value, fromUser);
            if (Progress != old)
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }
            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }
    }

    public partial class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class RadioGroup
    {
        IOnCheckedChangeListener listener;

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => this.listener = listener;

        partial void OnCheckedChanged(int checkedId) => listener?.OnCheckedChanged(this, checkedId);

        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(RadioGroup group, int checkedId);
        }
    }

    public partial class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context) { }
    }
}

namespace Android.Support.V7.Widget
{
    public partial class SwitchCompat : Android.Widget.CompoundButton
    {
        public SwitchCompat(Context context) : base(context) { }
        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class CardView : Android.Widget.FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Android.Graphics
{
    public partial class Point : Java.Lang.Object
    {
        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }
        public int Y { get; set; }
    }
}
