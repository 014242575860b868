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

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public void SetText(int resid) => Text = Context.Resources.GetString(resid);

        public int Length() => text.Length;

        internal override void Inflated(Context context, AttributeSet attrs)
        {
            base.Inflated(context, attrs);
            text = attrs.GetText("text") ?? "";
            Hint = attrs.GetText("hint");
        }
    }

    public partial class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int SelectionStart { get; private set; }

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
