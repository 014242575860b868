// Stands in for android.support.v4.view.ViewPager, PagerAdapter and android.support.v4.app.FragmentPagerAdapter:
// each page of a fragment pager adapter is a fragment added to the manager, with its view in the pager;
// CurrentItem is the page shown.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;

namespace Android.Support.V4.View
{
    public partial class ViewPager : Android.Views.ViewGroup
    {
        PagerAdapter adapter;
        int currentItem;

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                adapter?.Populate(this);
            }
        }

        public int CurrentItem
        {
            get => currentItem;
            set
            {
                if (currentItem == value)
                    return;
                // No clamping here, unlike Android, which keeps the item between 0 and the page
                // count minus one.
                currentItem = value;
                PageSelected?.Invoke(this, new PageSelectedEventArgs(value));
            }
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }

    public abstract partial class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;

        internal virtual void Populate(ViewPager pager) { }
    }
}

namespace Android.Support.V4.App
{
    public abstract partial class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager manager;

        protected FragmentPagerAdapter(FragmentManager fm) { manager = fm; }

        public abstract Fragment GetItem(int position);

        internal override void Populate(Android.Support.V4.View.ViewPager pager)
        {
            // Every page is made and added at once in this stub; Android's pager makes only the
            // current page and its neighbours.
            for (int position = 0; position < Count; position++)
            {
                var fragment = GetItem(position);
                fragment.Id = pager.Id;
                manager.Add(fragment, pager);
                if (fragment.View != null)
                    pager.AddView(fragment.View);
            }
        }
    }
}
