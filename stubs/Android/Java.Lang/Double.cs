// Stands in for java.lang.Double / Boolean / Long as bound by Xamarin.Android, and the implicit conversions
// of Java.Lang.Object from .NET values.
using System.Globalization;

namespace Java.Lang
{
    public sealed class Double : Object
    {
        readonly double value;

        public Double(double value) { this.value = value; }

        public override string ToString() => value.ToString(CultureInfo.InvariantCulture);
    }

    public partial class Object
    {
        public static implicit operator Object(int value) => new Integer(value);
        public static implicit operator Object(double value) => new Double(value);
        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public static explicit operator int(Object value) => ((Integer)value).IntValue();
    }
}
