// Stands in for java.lang.String / CharSequence as bound by Xamarin.Android.
using System.Linq;
using System.Text.RegularExpressions;

namespace Java.Lang
{
    public interface ICharSequence : Android.Runtime.IJavaObject, System.IDisposable
    {
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;

        public String(string value) { this.value = value; }

        public override string ToString() => value;

        /// <summary>Formats as Java's String.format does for %s, %d, %f and their %n$ forms.</summary>
        public static string Format(string format, params object[] args)
        {
            int next = 0;
            return Regex.Replace(format, @"%(?:(\d+)\$)?(\.\d+)?([sdf%])", m =>
            {
                if (m.Groups[3].Value == "%")
                    return "%";
                int index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                object arg = args[index];
                if (m.Groups[3].Value == "f")
                    return System.Convert.ToDouble(arg).ToString("F" + (m.Groups[2].Success ? m.Groups[2].Value.Substring(1) : "6"));
                // A null argument gives an empty string in this stub, unlike Java's String.format,
                // which writes "null" for %s.
                return System.Convert.ToString(arg);
            });
        }
    }
}
