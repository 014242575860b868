/*
 * Supplies a pager with fragments in the order they were added: page n is the nth fragment passed
 * to AddFragment, and the page count follows the list's size.
 */
using System.Collections.Generic;
using Android.Support.V4.App;

namespace TalteTor.Adapters
{
    public class TabAdapter : FragmentPagerAdapter
    {
        public List<Fragment> Fragments { get; set; }

        public TabAdapter(FragmentManager sfm)
            : base(sfm)
        {
            Fragments = new List<Fragment>();
        }

        public void AddFragment(Fragment fragment)
        {
            Fragments.Add(fragment);
        }

        public override int Count
        {
            get { return Fragments.Count;}
        }

        public override Fragment GetItem(int position)
        {
            return Fragments[position];
        }
    }
}
