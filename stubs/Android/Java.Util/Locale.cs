// Stands in for java.util.Locale as bound by Xamarin.Android.
namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        public Locale(string language, string country = "")
        {
            Language = language;
            Country = country;
        }

        public string Language { get; }
        public string Country { get; }

        /// <summary>The device's language; a test may set another one before starting the app.</summary>
        public static Locale Default { get; set; } = new Locale("en", "US");

        public override string ToString() => string.IsNullOrEmpty(Country) ? Language : Language + "_" + Country;
    }
}
