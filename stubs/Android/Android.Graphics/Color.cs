// Stands in for Android.Graphics.Color of Xamarin.Android: an ARGB colour value.
namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb)
        {
            A = (byte)(argb >> 24);
            R = (byte)(argb >> 16);
            G = (byte)(argb >> 8);
            B = (byte)argb;
        }

        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color Gray => new Color(unchecked((int)0xff888888));
        public static Color White => new Color(-1);
        public static Color Black => new Color(unchecked((int)0xff000000));

        public int ToArgb() => A << 24 | R << 16 | G << 8 | B;

        public static implicit operator int(Color color) => color.ToArgb();
    }
}
