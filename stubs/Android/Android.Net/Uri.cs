// Stands in for android.net.Uri: an immutable URI string.
using Android.OS;

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object, IParcelable
    {
        readonly string value;

        Uri(string value) { this.value = value; }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public static string Encode(string s) => System.Uri.EscapeDataString(s);

        public string Scheme => value.Contains(':') ? value.Substring(0, value.IndexOf(':')) : null;

        /// <summary>
        /// Query, fragment and escapes stay in the segment here; Android returns the decoded last
        /// path segment alone.
        /// </summary>
        public string LastPathSegment => value.TrimEnd('/').Substring(value.TrimEnd('/').LastIndexOf('/') + 1);

        public override string ToString() => value;

        public int DescribeContents() => 0;

        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) => dest.WriteString(value);

        [Java.Interop.ExportField("CREATOR")]
        public static UriCreator InitializeCreator() => new UriCreator();

        public sealed class UriCreator : Java.Lang.Object, IParcelableCreator
        {
            public Java.Lang.Object CreateFromParcel(Parcel source) => new Uri(source.ReadString());
            public Java.Lang.Object[] NewArray(int size) => new Java.Lang.Object[size];
        }
    }
}
