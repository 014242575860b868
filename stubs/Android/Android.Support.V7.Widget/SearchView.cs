// Stands in for android.support.v7.widget.SearchView: the query text and its field (SetQuery raises
// QueryTextChange, as typing in the field does) and the suggestions adapter, whose item the user picks
// with PerformSuggestionClick.
using System;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    public partial class SearchView : LinearLayout
    {
        readonly EditText field;

        public SearchView(Context context) : this(context, null) { }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The query field, as the support library's search view layout holds it; typing in it changes the query.
            field = new EditText(context) { Id = Android.Content.Res.Resources.GetIdentifier("@+id/search_src_text") };
            field.TextChanged += (s, e) => SetQuery(field.Text, false);
            AddView(field);
        }

        public string Query { get; private set; } = "";

        public string QueryHint { get; set; }

        public int InputType { get; set; }

        public bool Iconified { get; set; } = true;

        public Android.Support.V4.Widget.CursorAdapter SuggestionsAdapter { get; set; }

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

        public event EventHandler<SuggestionClickEventArgs> SuggestionClick;

        public void SetQuery(string query, bool submit)
        {
            if (Query == query)
                return;
            Query = query ?? "";
            field.Text = Query;
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, Query));
        }

        /// <summary>The user's pick of a suggestion.</summary>
        public void PerformSuggestionClick(int position) => SuggestionClick?.Invoke(this, new SuggestionClickEventArgs(true, position));

        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText)
            {
                Handled = handled;
                NewText = newText;
            }
            public bool Handled { get; set; }
            public string NewText { get; }
        }

        public class SuggestionClickEventArgs : EventArgs
        {
            public SuggestionClickEventArgs(bool handled, int position)
            {
                Handled = handled;
                Position = position;
            }
            public bool Handled { get; set; }
            public int Position { get; }
        }
    }
}
