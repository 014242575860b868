// Stands in for android.graphics.Bitmap, BitmapFactory, Canvas, Rect, Matrix, Typeface and PorterDuff: a
// bitmap is its size and an ARGB pixel array that the canvas fills (rectangles, shapes, copied bitmaps);
// text is not rasterized, and an image file gives its size, not its pixels.
using System;
using System.IO;
using Android.Content.Res;

namespace Android.Graphics
{
    public partial class Bitmap : Java.Lang.Object
    {
        public enum Config
        {
            Argb8888 = 5,
        }

        readonly int[] pixels;

        Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
            pixels = new int[width * height];
        }

        public int Width { get; }
        public int Height { get; }

        /// <summary>Throws for a width or height of zero or less, as Android does.</summary>
        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentException("width and height must be > 0");
            return new Bitmap(width, height);
        }

        public int GetPixel(int x, int y) => pixels[y * Width + x];

        /// <summary>Sets the pixels of the rectangle for which inside(x, y) holds (all when it is null).</summary>
        internal void Fill(int left, int top, int right, int bottom, int argb, Func<int, int, bool> inside = null)
        {
            for (int y = Math.Max(0, top); y < Math.Min(Height, bottom); y++)
                for (int x = Math.Max(0, left); x < Math.Min(Width, right); x++)
                    if (inside == null || inside(x, y))
                        pixels[y * Width + x] = argb;
        }

        /// <summary>A PNG file's bitmap: the size from its header.</summary>
        internal static Bitmap FromFile(string file)
        {
            var header = new byte[24];
            using (var stream = File.OpenRead(file))
                if (stream.Read(header, 0, 24) < 24 || header[1] != 'P' || header[2] != 'N' || header[3] != 'G')
                    return null;
            int Int(int at) => header[at] << 24 | header[at + 1] << 16 | header[at + 2] << 8 | header[at + 3];
            return new Bitmap(Int(16), Int(20));
        }
    }

    public static class BitmapFactory
    {
        /// <summary>The image of a drawable or mipmap resource; null when the file is no image.</summary>
        public static Bitmap DecodeResource(Resources res, int id) => Bitmap.FromFile(res.GetFile(id));
    }

    public partial class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap) { Bitmap = bitmap; }

        public Bitmap Bitmap { get; }

        public int Width => Bitmap.Width;
        public int Height => Bitmap.Height;

        public void DrawRect(Rect r, Paint paint) => Bitmap.Fill(r.Left, r.Top, r.Right, r.Bottom, paint.Color);

        /// <summary>Text is not rasterized.</summary>
        public void DrawText(string text, float x, float y, Paint paint) { }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) => DrawBitmap(bitmap, left, top, 1, 1);

        public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint) => DrawBitmap(bitmap, 0, 0, matrix.ScaleX, matrix.ScaleY);

        /// <summary>Copies the bitmap's pixels that are not transparent, scaled.</summary>
        void DrawBitmap(Bitmap bitmap, float left, float top, float scaleX, float scaleY)
        {
            for (int y = 0; y < (int)(bitmap.Height * scaleY); y++)
                for (int x = 0; x < (int)(bitmap.Width * scaleX); x++)
                {
                    int argb = bitmap.GetPixel((int)(x / scaleX), (int)(y / scaleY));
                    if (argb >> 24 != 0)
                        Bitmap.Fill((int)left + x, (int)top + y, (int)left + x + 1, (int)top + y + 1, argb);
                }
        }
    }

    public partial class Rect : Java.Lang.Object
    {
        public Rect() { }

        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }

        public int Width() => Right - Left;
        public int Height() => Bottom - Top;

        public void Offset(int dx, int dy)
        {
            Left += dx;
            Right += dx;
            Top += dy;
            Bottom += dy;
        }
    }

    public partial class Matrix : Java.Lang.Object
    {
        internal float ScaleX { get; private set; } = 1;
        internal float ScaleY { get; private set; } = 1;

        public bool PostScale(float sx, float sy)
        {
            ScaleX *= sx;
            ScaleY *= sy;
            return true;
        }
    }

    public partial class Typeface : Java.Lang.Object
    {
        public static Typeface DefaultBold { get; } = new Typeface { IsBold = true };

        public bool IsBold { get; private set; }
    }

    public static partial class PorterDuff
    {
        public enum Mode
        {
            Multiply = 13,
        }
    }
}
