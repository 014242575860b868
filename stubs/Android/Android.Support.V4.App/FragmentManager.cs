// Stands in for android.support.v4.app.FragmentManager and FragmentTransaction: keeps the fragments of an
// activity (or of a parent fragment) and moves each through its lifecycle to the host's state. A commit
// runs on the main looper, as Android runs it.
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public partial class FragmentManager : Java.Lang.Object
    {
        internal const int Created = 1, Started = 2, Resumed = 3;

        readonly FragmentActivity host;
        readonly Fragment parent;
        readonly List<Fragment> fragments = new List<Fragment>();
        int state;

        internal FragmentManager(FragmentActivity host, Fragment parent)
        {
            this.host = host;
            this.parent = parent;
            state = parent?.state ?? 0;
        }

        public IList<Fragment> Fragments => fragments.ToList();

        public Fragment FindFragmentById(int id) => fragments.LastOrDefault(f => f.Id == id);

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        /// <summary>Adds a fragment that a layout names, at once, and gives its view for the layout.</summary>
        internal View AddFromLayout(Fragment fragment, int id, string tag, ViewGroup container)
        {
            fragment.Id = id;
            fragment.Tag = tag;
            Add(fragment, container);
            if (fragment.View != null && fragment.View.Id == -1)
                fragment.View.Id = id;
            return fragment.View;
        }

        internal void Add(Fragment fragment, ViewGroup container)
        {
            fragment.Activity = host;
            fragment.FragmentManager = this;
            fragments.Add(fragment);
            // A fragment added before the host is created is still created at once in this stub,
            // where Android waits for the host to be created.
            MoveUp(fragment, System.Math.Max(state, Created), container);
        }

        internal void Remove(Fragment fragment)
        {
            if (fragments.Remove(fragment))
                MoveDown(fragment, 0);
        }

        void MoveUp(Fragment f, int target, ViewGroup container)
        {
            if (f.state < Created && target >= Created)
            {
                f.OnAttach(host);
                // Every callback here gets a null bundle, so saved state is never restored, unlike
                // Android after a recreation.
                f.OnCreate(null);
                var view = f.OnCreateView(f.GetLayoutInflater(), container, null);
                f.state = Created;
                if (view != null)
                {
                    f.View = view;
                    f.OnViewCreated(view, null);
                }
                f.OnActivityCreated(null);
            }
            if (f.state < Started && target >= Started)
            {
                f.OnStart();
                f.state = Started;
            }
            if (f.state < Resumed && target >= Resumed)
            {
                f.OnResume();
                f.state = Resumed;
            }
            f.ChildManagerIfAny?.Dispatch(f.state);
        }

        void MoveDown(Fragment f, int target)
        {
            f.ChildManagerIfAny?.Dispatch(target);
            if (f.state >= Resumed && target < Resumed)
            {
                f.OnPause();
                f.state = Started;
            }
            if (f.state >= Started && target < Started)
            {
                f.OnStop();
                f.state = Created;
            }
            if (f.state >= Created && target < Created)
            {
                f.OnDestroyView();
                (f.View?.Parent as ViewGroup)?.RemoveView(f.View);
                f.OnDestroy();
                f.OnDetach();
                f.state = 0;
                f.Activity = null;
            }
        }

        /// <summary>Moves every fragment to the host's new state.</summary>
        internal void Dispatch(int newState)
        {
            state = newState;
            foreach (var f in fragments.ToList())
                if (f.state < newState)
                    MoveUp(f, newState, null);
                else
                    MoveDown(f, newState);
        }

        internal ViewGroup Container(int containerId)
        {
            if (containerId == 0)
                return null;
            return (parent != null ? parent.View?.FindViewById(containerId) : host.FindViewById(containerId)) as ViewGroup;
        }
    }

    public partial class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<System.Action> operations = new List<System.Action>();

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag = null)
        {
            operations.Add(() =>
            {
                fragment.Id = containerViewId;
                fragment.Tag = tag;
                var container = manager.Container(containerViewId);
                manager.Add(fragment, container);
                if (container != null && fragment.View != null && fragment.View.Parent == null)
                    container.AddView(fragment.View);
            });
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            operations.Add(() => manager.Remove(fragment));
            return this;
        }

        public int CommitAllowingStateLoss() => Commit();

        /// <summary>
        /// This stub never throws and returns 0, where Android throws IllegalStateException once
        /// the host's state is saved and returns -1 without a back stack.
        /// </summary>
        public int Commit()
        {
            Looper.MainLooper.Post(() => operations.ForEach(o => o()));
            return 0;
        }
    }
}
