// Stand-in for Android.Graphics (Mono.Android): only the types and members the app calls,
// handing the drawing and the image formats on to SkiaSharp.
using System;
using System.Globalization;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color
    {
        readonly uint _argb;

        public Color(uint argb)
        {
            _argb = argb;
        }

        public static Color White => new Color(0xFFFFFFFF);

        public static Color Black => new Color(0xFF000000);

        public static Color Red => new Color(0xFFFF0000);

        internal SKColor Sk => new SKColor(_argb);

        internal static Color ParseColor(string text)
        {
            var argb = uint.Parse(text.TrimStart('#'), NumberStyles.HexNumber);
            // Unlike Android's, which takes only #RRGGBB, #AARRGGBB or a color name and throws
            // otherwise, this parses any hex digits and adds full alpha only at 7 characters.
            return new Color(text.Length == 7 ? 0xFF000000 | argb : argb);
        }

        public override string ToString()
        {
            return "#" + _argb.ToString("X8");
        }
    }

    public enum Format
    {
        Unknown = 0,
        Rgb565 = 4
    }

    /// <summary>
    /// As on a device, Dispose lets go of the handle only: a view that shows the bitmap keeps
    /// showing it, and its pixels are freed once nothing holds it.
    /// </summary>
    public class Bitmap : Java.Lang.Object
    {
        internal readonly SKBitmap Sk;

        public enum Config
        {
            Argb8888,
            Rgb565
        }

        public enum CompressFormat
        {
            Jpeg,
            Png
        }

        internal Bitmap(SKBitmap bitmap)
        {
            Sk = bitmap;
        }

        public int Width => Sk.Width;

        public int Height => Sk.Height;

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            // Config is ignored, so Rgb565 still gets Skia's default 32-bit pixels, unlike
            // Android.
            return new Bitmap(new SKBitmap(width, height));
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            using (var image = SKImage.FromBitmap(Sk))
            using (var data = image.Encode(format == CompressFormat.Jpeg ? SKEncodedImageFormat.Jpeg : SKEncodedImageFormat.Png, quality))
            {
                if (data == null)
                    return false;
                data.SaveTo(stream);
                return true;
            }
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }

            public int OutWidth { get; set; }

            public int OutHeight { get; set; }

            public int InSampleSize { get; set; }

            public Bitmap.Config InPreferredConfig { get; set; }
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            return DecodeByteArray(data, offset, length, new Options());
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options options)
        {
            var decoded = SKBitmap.Decode(new ReadOnlySpan<byte>(data, offset, length));
            // A failed decode leaves OutWidth and OutHeight unchanged here, where Android sets
            // them to -1.
            if (decoded == null)
                return null;
            options.OutWidth = decoded.Width;
            options.OutHeight = decoded.Height;
            if (options.InJustDecodeBounds)
            {
                decoded.Dispose();
                return null;
            }
            if (options.InSampleSize <= 1)
                return new Bitmap(decoded);
            // InSampleSize divides the size as given, where Android rounds it down to a power of
            // two: 3 halves each side there but thirds it here.
            using (decoded)
                return new Bitmap(decoded.Resize(new SKImageInfo(decoded.Width / options.InSampleSize, decoded.Height / options.InSampleSize), SKSamplingOptions.Default));
        }
    }

    public class Paint : Java.Lang.Object
    {
        public Color Color { get; set; }

        internal SKPaint Sk => new SKPaint { Color = Color.Sk, StrokeWidth = 1 };
    }

    public class Canvas : Java.Lang.Object
    {
        readonly SKCanvas _canvas;
        readonly Bitmap _bitmap;

        public Canvas(Bitmap bitmap)
        {
            _bitmap = bitmap;
            _canvas = new SKCanvas(bitmap.Sk);
        }

        public int Width => _bitmap.Width;

        public int Height => _bitmap.Height;

        public void DrawRect(float left, float top, float right, float bottom, Paint paint)
        {
            using (var sk = paint.Sk)
                _canvas.DrawRect(SKRect.Create(left, top, right - left, bottom - top), sk);
            _canvas.Flush();
        }

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
            using (var sk = paint.Sk)
                _canvas.DrawLine(startX, startY, stopX, stopY, sk);
            _canvas.Flush();
        }
    }
}
