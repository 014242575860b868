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

        /// <summary>
        /// A stored value of another type gives the default here, as in Android, which also logs a
        /// warning.
        /// </summary>
        internal T Get<T>(string key, T defaultValue = default) => Values.TryGetValue(key, out var value) && value is T t ? t : defaultValue;

        public string GetString(string key) => Get<string>(key);
        public double GetDouble(string key, double defaultValue = 0) => Get(key, defaultValue);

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
