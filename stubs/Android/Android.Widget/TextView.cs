// Stands in for android.widget.TextView, EditText and Button: text (android:text and android:hint read
// from the layout, "@string/x" in the current locale), with TextChanged raised when the text changes.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class TextView : View
    {
        string text = "";

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Text
        {
            get => text;
            set
            {
                var old = text;
                text = value ?? "";
                if (old != text)
                    TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, old.Length, text.Length));
            }
        }

        public string Hint { get; set; }

        public float TextSize { get; set; } = 14;

        public int CurrentTextColor { get; private set; } = unchecked((int)0xff000000);

        public void SetTextColor(Android.Graphics.Color color) => CurrentTextColor = color.ToArgb();

        public InputTypes InputType { get; set; } = InputTypes.ClassText;

        public Android.Text.Method.LinkMovementMethod MovementMethod { get; set; }

        string link;

        /// <summary>A tap on a text whose link is followed (MovementMethod) opens the link's address.</summary>
        public override bool PerformClick()
        {
            if (MovementMethod == null || link == null)
                return base.PerformClick();
            Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(link)));
            return true;
        }

        /// <summary>
        /// Is the plain left padding, unlike Android, which adds the width of a left compound
        /// drawable and its drawable padding.
        /// </summary>
        public int CompoundPaddingLeft => PaddingLeft;

        readonly Android.Graphics.Drawables.Drawable[] compound = new Android.Graphics.Drawables.Drawable[4];

        /// <summary>The drawables left, top, right and bottom of the text.</summary>
        public Android.Graphics.Drawables.Drawable[] GetCompoundDrawables() => (Android.Graphics.Drawables.Drawable[])compound.Clone();

        public void SetCompoundDrawables(Android.Graphics.Drawables.Drawable left, Android.Graphics.Drawables.Drawable top, Android.Graphics.Drawables.Drawable right, Android.Graphics.Drawables.Drawable bottom)
        {
            compound[0] = left;
            compound[1] = top;
            compound[2] = right;
            compound[3] = bottom;
        }

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom)
        {
            Android.Graphics.Drawables.Drawable Get(int id) => id == 0 ? null : Context.Resources.GetDrawable(id);
            SetCompoundDrawables(Get(left), Get(top), Get(right), Get(bottom));
        }

        IInputFilter[] filters = new IInputFilter[0];

        /// <summary>The input filters; a text the user types goes through them (PerformTyping).</summary>
        public void SetFilters(IInputFilter[] filters) => this.filters = filters;

        /// <summary>The user's typing of the text, limited by the input filters.</summary>
        public void PerformTyping(string typed)
        {
            // Only length filters act here and cut the typed text to their maximum. Any other
            // IInputFilter is passed over, where Android calls each filter's filter method.
            foreach (var filter in filters)
                if (filter is InputFilterLengthFilter length && typed.Length > length.Max)
                    typed = typed.Substring(0, length.Max);
            Text = typed;
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public void SetText(int resid) => Text = Context.Resources.GetString(resid);

        public int Length() => text.Length;

        internal override void Inflated(Context context, AttributeSet attrs)
        {
            base.Inflated(context, attrs);
            text = attrs.GetText("text") ?? "";
            if (attrs.GetAttributeValue("text")?.StartsWith("@string/") == true)
                link = context.Resources.GetLink(Android.Content.Res.Resources.GetIdentifier(attrs.GetAttributeValue("text")));
            Hint = attrs.GetText("hint");
            // drawableStart and drawableEnd always go to the left and right slots, where Android
            // swaps them in a right-to-left layout.
            foreach (var (side, name) in new[] { (0, "drawableLeft"), (0, "drawableStart"), (1, "drawableTop"), (2, "drawableRight"), (2, "drawableEnd"), (3, "drawableBottom") })
            {
                var value = attrs.GetAttributeValue(name);
                if (value != null && value.StartsWith("@"))
                    compound[side] = context.Resources.GetDrawable(Android.Content.Res.Resources.GetIdentifier(value));
            }
        }
    }

    public partial class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int SelectionStart { get; private set; }

        /// <summary>
        /// Any index is kept, even one past the end of the text, where Android throws
        /// IndexOutOfBoundsException.
        /// </summary>
        public void SetSelection(int index) => SelectionStart = index;
    }

    public partial class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
    }

    public interface IInputFilter : Android.Runtime.IJavaObject
    {
    }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max) { Max = max; }

        public int Max { get; }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
        {
            Text = text;
            Start = start;
            BeforeCount = beforeCount;
            AfterCount = afterCount;
        }

        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }
}
