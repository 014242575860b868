// Stands in for android.os.Parcel, IParcelable and IParcelable.Creator: a value is copied by writing it
// to a parcel with its WriteToParcel and reading it back with the CREATOR that its class exports.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Android.OS
{
    public enum ParcelableWriteFlags
    {
        None = 0,
        ReturnValue = 1,
    }

    public interface IParcelable : IJavaObject
    {
        int DescribeContents();
        void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
    }

    public interface IParcelableCreator : IJavaObject
    {
        Java.Lang.Object CreateFromParcel(Parcel source);
        Java.Lang.Object[] NewArray(int size);
    }

    public sealed class Parcel : Java.Lang.Object
    {
        readonly List<object> values = new List<object>();
        int position;

        public void WriteInt(int value) => values.Add(value);
        public void WriteString(string value) => values.Add(value);

        public int ReadInt() => (int)values[position++];
        public string ReadString() => (string)values[position++];

        /// <summary>A copy of the value as Android makes it when the value crosses to another component.</summary>
        internal static object Copy(object value)
        {
            switch (value)
            {
                case IParcelable parcelable:
                    var parcel = new Parcel();
                    parcelable.WriteToParcel(parcel, ParcelableWriteFlags.None);
                    var creator = value.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                        .FirstOrDefault(m => m.GetCustomAttribute<ExportFieldAttribute>()?.Name == "CREATOR")
                        ?? throw new InvalidOperationException(value.GetType() + " has no CREATOR");
                    return ((IParcelableCreator)creator.Invoke(null, null)).CreateFromParcel(parcel);
                case IList<IParcelable> list:
                    return list.Select(p => (IParcelable)Copy(p)).ToList();
                case Array array:
                    return array.Clone();
                case Bundle bundle:
                    return bundle.Copy();
                default:
                    return value;
            }
        }
    }
}
