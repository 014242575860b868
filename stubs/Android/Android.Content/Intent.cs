// Stands in for android.content.Intent: the component or action to start, flags and extras.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NoAnimation = 0x10000,
        NewTask = 0x10000000,
        ReorderToFront = 0x20000,
        ClearTop = 0x4000000,
    }

    public partial class Intent : Java.Lang.Object
    {
        Bundle extras = new Bundle();

        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraEmail = "android.intent.extra.EMAIL";

        public Intent() { }

        public Intent(string action) { Action = action; }

        public Intent(string action, Android.Net.Uri uri) : this(action) { Data = uri; }

        public Intent(Context packageContext, Type type) { Component = type; }

        public Intent(Intent other)
        {
            Action = other.Action;
            Data = other.Data;
            Component = other.Component;
            Flags = other.Flags;
            extras = new Bundle(other.extras);
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public ActivityFlags Flags { get; set; }

        /// <summary>The class to start; null for an intent resolved by its action.</summary>
        public Type Component { get; set; }

        /// <summary>Android would let the user pick an app; here the intent goes on as it is.</summary>
        public static Intent CreateChooser(Intent target, string title) => target;

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        Intent Put(string name, object value)
        {
            extras.Values[name] = value;
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, string[] value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, int[] value) => Put(name, value);
        public Intent PutExtra(string name, long value) => Put(name, value);
        public Intent PutExtra(string name, bool value) => Put(name, value);
        public Intent PutExtra(string name, double value) => Put(name, value);
        public Intent PutExtra(string name, IParcelable value) => Put(name, value);
        /// <summary>
        /// The list is copied here, so later changes to the caller's list miss the intent;
        /// Android's Bundle stores the given list itself.
        /// </summary>
        public Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) => Put(name, value?.ToList());

        public bool HasExtra(string name) => extras.ContainsKey(name);
        public string GetStringExtra(string name) => extras.Get<string>(name);
        public int GetIntExtra(string name, int defaultValue) => extras.Get(name, defaultValue);
        public int[] GetIntArrayExtra(string name) => extras.Get<int[]>(name);
        public Java.Lang.Object GetParcelableExtra(string name) => extras.Get<Java.Lang.Object>(name);
        public IList<IParcelable> GetParcelableArrayListExtra(string name) => extras.Get<IList<IParcelable>>(name);

        /// <summary>The intent as the receiving component gets it: its extras copied as Android copies them.</summary>
        internal Intent Deliver()
        {
            var copy = new Intent(this);
            copy.extras = extras.Copy();
            return copy;
        }
    }
}
