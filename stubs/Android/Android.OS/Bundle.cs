// Stands in for android.os.Bundle: keyed values; IParcelable values are copied through their parcel.
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public Bundle() { }

        public Bundle(Bundle other)
        {
            foreach (var pair in other.Values)
                Values[pair.Key] = pair.Value;
        }

        public bool ContainsKey(string key) => Values.ContainsKey(key);

        public ICollection<string> KeySet() => Values.Keys;

        internal T Get<T>(string key, T defaultValue = default) => Values.TryGetValue(key, out var value) && value is T t ? t : defaultValue;

        public void PutString(string key, string value) => Values[key] = value;
        public void PutInt(string key, int value) => Values[key] = value;
        public void PutLong(string key, long value) => Values[key] = value;
        public void PutBoolean(string key, bool value) => Values[key] = value;
        public void PutDouble(string key, double value) => Values[key] = value;
        public void PutParcelable(string key, IParcelable value) => Values[key] = value;

        public string GetString(string key) => Get<string>(key);
        public int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public long GetLong(string key, long defaultValue = 0) => Get(key, defaultValue);
        public bool GetBoolean(string key, bool defaultValue = false) => Get(key, defaultValue);
        public double GetDouble(string key, double defaultValue = 0) => Get(key, defaultValue);
        public Java.Lang.Object GetParcelable(string key) => Get<Java.Lang.Object>(key);

        internal Bundle Copy()
        {
            var copy = new Bundle();
            foreach (var pair in Values)
                copy.Values[pair.Key] = Parcel.Copy(pair.Value);
            return copy;
        }
    }

    public class PersistableBundle : Bundle
    {
    }
}
