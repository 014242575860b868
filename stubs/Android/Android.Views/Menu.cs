// Stands in for android.view.Menu, MenuItem and MenuInflater: items read from the app's menu XML (id,
// title, icon, visibility, action view class), found by id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    public interface IMenu : IJavaObject
    {
        int Size();
        IMenuItem GetItem(int index);
        IMenuItem FindItem(int id);
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        string TitleFormatted { get; }
        int IconId { get; }
        bool IsVisible { get; }
        bool IsChecked { get; }
        View ActionView { get; }
        IMenuItem SetTitle(int title);
        IMenuItem SetTitle(string title);
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetVisible(bool visible);
        IMenuItem SetChecked(bool isChecked);
        IMenuItem SetOnActionExpandListener(IMenuItemOnActionExpandListener listener);
    }

    public interface IMenuItemOnActionExpandListener : IJavaObject
    {
        bool OnMenuItemActionExpand(IMenuItem item);
        bool OnMenuItemActionCollapse(IMenuItem item);
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public int Size() => Items.Count;
        public IMenuItem GetItem(int index) => Items[index];
        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        readonly Context context;

        public MenuItem(Context context) { this.context = context; }

        public int ItemId { get; set; }
        public string TitleFormatted { get; set; }
        public int IconId { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool IsChecked { get; set; }
        public View ActionView { get; set; }
        public IMenuItemOnActionExpandListener ExpandListener { get; private set; }

        public IMenuItem SetTitle(int title) => SetTitle(context.Resources.GetString(title));
        public IMenuItem SetTitle(string title) { TitleFormatted = title; return this; }
        public IMenuItem SetIcon(int iconRes) { IconId = iconRes; return this; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetChecked(bool isChecked) { IsChecked = isChecked; return this; }
        public IMenuItem SetOnActionExpandListener(IMenuItemOnActionExpandListener listener) { ExpandListener = listener; return this; }
    }

    public class MenuInflater : Java.Lang.Object
    {
        readonly Context context;

        public MenuInflater(Context context) { this.context = context; }

        public void Inflate(int menuRes, IMenu menu)
        {
            var root = context.Resources.GetXml(menuRes);
            // Items of submenus go flat into this menu here; Android puts them in a submenu under
            // their parent item.
            foreach (var element in root.Descendants().Where(e => e.Name.LocalName == "item"))
            {
                var attrs = new AttributeSet(element, context.Resources);
                var item = new MenuItem(context)
                {
                    TitleFormatted = attrs.GetText("title"),
                    IsVisible = attrs.GetAttributeValue("visible") != "false",
                    IsChecked = attrs.GetAttributeValue("checked") == "true",
                };
                var id = attrs.GetAttributeValue("id");
                if (id != null)
                    item.ItemId = Android.Content.Res.Resources.GetIdentifier(id);
                var icon = attrs.GetAttributeValue("icon");
                if (icon != null)
                    item.IconId = Android.Content.Res.Resources.GetIdentifier(icon);
                var actionView = attrs.GetAttributeValue("actionViewClass");
                if (actionView != null)
                    item.ActionView = LayoutInflater.CreateView(actionView, context);
                ((Menu)menu).Items.Add(item);
            }
        }
    }
}

namespace Android
{
    /// <summary>Stands in for android.R: the platform's own resource ids that the app names.</summary>
    public static class Resource
    {
        public static class Id
        {
            /// <summary>The action bar's up arrow (home).</summary>
            public const int Home = 16908332;
        }
    }
}
