// Stands in for android.widget.Filter and IFilterable: PerformFiltering runs off the main thread, then
// PublishResults on the main looper, as Android does; Java arrays for the results.
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;

namespace Android.Widget
{
    public interface IFilterable : IJavaObject
    {
        Filter Filter { get; }
    }

    public abstract partial class Filter : Java.Lang.Object
    {
        protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);
        protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);

        public void InvokeFilter(string constraint)
        {
            var text = constraint == null ? null : new Java.Lang.String(constraint);
            Task.Run(() =>
            {
                var results = PerformFiltering(text);
                Looper.MainLooper.Post(() => PublishResults(text, results));
            });
        }

        public class FilterResults : Java.Lang.Object
        {
            public Java.Lang.Object Values { get; set; }
            public int Count { get; set; }
        }
    }
}

namespace Java.Lang
{
    public partial class Object
    {
        /// <summary>A Java array holding the objects.</summary>
        public static Object FromArray<T>(T[] value) where T : Object => new JavaArray(value);

        /// <summary>The items of a Java array made by FromArray.</summary>
        public T[] ToArray<T>() where T : class => System.Array.ConvertAll(((JavaArray)this).Items, o => o as T);

        sealed class JavaArray : Object
        {
            public JavaArray(Object[] items) { Items = items; }
            public Object[] Items { get; }
        }
    }
}
