// Stands in for the android.support.design widgets: FloatingActionButton, CoordinatorLayout,
// NavigationView (its menu from app:menu; PerformItemSelected is the user's choice), TabLayout (tabs from
// a ViewPager's page titles; SelectTab is the user's tap), BottomSheetBehavior (a state) and Snackbar.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    public partial class FloatingActionButton : ImageView
    {
        public FloatingActionButton(Context context) : base(context) { }
        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public void SetVisibility(ViewStates visibility) => Visibility = visibility;
    }

    public partial class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context) { }
        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public partial class NavigationView : FrameLayout
    {
        public NavigationView(Context context) : base(context) { }
        public NavigationView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public IMenu Menu { get; } = new Android.Views.Menu();

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        public void SetCheckedItem(int id) => Menu.FindItem(id)?.SetChecked(true);

        /// <summary>The user's choice of a drawer item.</summary>
        public void PerformItemSelected(int id) => NavigationItemSelected?.Invoke(this, new NavigationItemSelectedEventArgs(true, Menu.FindItem(id)));

        internal override void Inflated(Context context, AttributeSet attrs)
        {
            base.Inflated(context, attrs);
            var menu = attrs.GetAttributeValue("menu");
            if (menu != null)
                new MenuInflater(context).Inflate(Android.Content.Res.Resources.GetIdentifier(menu), Menu);
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem menuItem)
            {
                Handled = handled;
                MenuItem = menuItem;
            }
            public bool Handled { get; set; }
            public IMenuItem MenuItem { get; }
        }
    }

    public partial class TabLayout : HorizontalScrollView
    {
        readonly List<Tab> tabs = new List<Tab>();
        int selected = -1;

        public TabLayout(Context context) : base(context) { }
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int TabCount => tabs.Count;

        public int SelectedTabPosition => selected;

        public Tab GetTabAt(int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;

        public event EventHandler<TabSelectedEventArgs> TabSelected;

        public void SetupWithViewPager(Android.Support.V4.View.ViewPager viewPager)
        {
            tabs.Clear();
            for (int i = 0; i < viewPager.Adapter.Count; i++)
                tabs.Add(new Tab(this, i) { Text = viewPager.Adapter.GetPageTitleFormatted(i)?.ToString() });
            selected = tabs.Count > 0 ? 0 : -1;
            // Only a tab selection moves the pager here. Unlike the support library, a page change
            // on the pager selects no tab.
            TabSelected += (s, e) => viewPager.CurrentItem = e.Tab.Position;
        }

        /// <summary>The user's tap on a tab.</summary>
        public void SelectTab(int position)
        {
            // Selecting the current tab raises no event, where the support library reports it as
            // reselected.
            if (position == selected)
                return;
            selected = position;
            TabSelected?.Invoke(this, new TabSelectedEventArgs(tabs[position]));
        }

        public sealed class Tab : Java.Lang.Object
        {
            readonly TabLayout parent;

            internal Tab(TabLayout parent, int position)
            {
                this.parent = parent;
                Position = position;
            }

            public int Position { get; }

            public string Text { get; set; }

            public int Icon { get; private set; }

            public Tab SetText(int resId)
            {
                Text = parent.Context.GetString(resId);
                return this;
            }

            public Android.Views.View CustomView { get; private set; }

            public Tab SetCustomView(Android.Views.View view)
            {
                CustomView = view;
                return this;
            }

            public Tab SetIcon(int resId)
            {
                Icon = resId;
                return this;
            }
        }

        public class TabSelectedEventArgs : EventArgs
        {
            public TabSelectedEventArgs(Tab tab) { Tab = tab; }
            public Tab Tab { get; }
        }
    }

    public partial class BottomSheetBehavior : Java.Lang.Object
    {
        public const int StateExpanded = 3;
        public const int StateCollapsed = 4;
        public const int StateHidden = 5;

        /// <summary>
        /// Any view gets a behavior, made on first use. The support library takes it from the
        /// view's CoordinatorLayout params and fails when there is none.
        /// </summary>
        static readonly Dictionary<View, BottomSheetBehavior> behaviors = new Dictionary<View, BottomSheetBehavior>();
        readonly View view;
        BottomSheetCallback callback;
        int state = StateCollapsed;

        BottomSheetBehavior(View view) { this.view = view; }

        public static BottomSheetBehavior From(View view)
        {
            if (!behaviors.TryGetValue(view, out var behavior))
                behaviors[view] = behavior = new BottomSheetBehavior(view);
            return behavior;
        }

        public int State
        {
            get => state;
            set
            {
                if (state == value)
                    return;
                // The new state is set at once with one callback, with no settling state or
                // OnSlide calls between.
                state = value;
                callback?.OnStateChanged(view, value);
            }
        }

        public bool Hideable { get; set; }

        public void SetBottomSheetCallback(BottomSheetCallback callback) => this.callback = callback;

        public abstract class BottomSheetCallback : Java.Lang.Object
        {
            public abstract void OnStateChanged(View bottomSheet, int newState);
            public abstract void OnSlide(View bottomSheet, float slideOffset);
        }
    }

    /// <summary>A short message at the bottom of the screen; the shown ones are listed.</summary>
    public sealed class Snackbar : Java.Lang.Object
    {
        static readonly List<Snackbar> shown = new List<Snackbar>();

        Snackbar(string text) { Text = text; }

        public static IReadOnlyList<Snackbar> Shown => shown;

        public string Text { get; }

        public static Snackbar Make(View view, string text, int duration) => new Snackbar(text);

        public void Show() => shown.Add(this);

        /// <summary>The action button; PerformAction is the user's tap on it.</summary>
        public Snackbar SetAction(string text, Action<Android.Views.View> listener)
        {
            action = listener;
            return this;
        }

        Action<Android.Views.View> action;

        /// <summary>
        /// The listener gets null rather than the action button's view.
        /// </summary>
        public void PerformAction() => action?.Invoke(null);
    }
}
