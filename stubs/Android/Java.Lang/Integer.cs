// Stands in for java.lang.Integer as bound by Xamarin.Android.
namespace Java.Lang
{
    public sealed class Integer : Object
    {
        readonly int value;

        public Integer(int value) { this.value = value; }

        public int IntValue() => value;

        public override string ToString() => value.ToString();
    }
}
