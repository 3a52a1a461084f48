// Replacement for Magick.NET-Q16: only the members that src/PictureAnalysis.cs calls, doing the
// work through Debian's ImageMagick (P/Invoke to libMagickWand-6.Q16.so.6).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace ImageMagick
{
    /// <summary>
    /// Wraps the native MagickWand library through P/Invoke. Each image or collection owns one wand
    /// handle, and frames enumerated from a collection share that handle and select their frame by
    /// iterator index before resizing. MagickFormat here has five values, whereas Magick.NET's enum
    /// names most formats ImageMagick can read.
    /// </summary>
    public enum MagickFormat
    {
        Unknown,
        Bmp,
        Gif,
        Jpeg,
        Png
    }

    public interface IMagickImage<TQuantumType>
    {
        /// <summary>
        /// Resizes to fit inside width x height, keeping the aspect ratio.
        /// </summary>
        void Resize(uint width, uint height);
    }

    internal static class Wand
    {
        private const string Lib = "libMagickWand-6.Q16.so.6";

        [DllImport(Lib)] public static extern void MagickWandGenesis();
        [DllImport(Lib)] public static extern IntPtr NewMagickWand();
        [DllImport(Lib)] public static extern IntPtr DestroyMagickWand(IntPtr wand);
        [DllImport(Lib)] public static extern int MagickReadImage(IntPtr wand, string path);
        [DllImport(Lib)] public static extern int MagickReadImageBlob(IntPtr wand, byte[] blob, UIntPtr length);
        [DllImport(Lib)] public static extern int MagickSetFormat(IntPtr wand, string format);
        [DllImport(Lib)] public static extern IntPtr MagickGetImageFormat(IntPtr wand);
        [DllImport(Lib)] public static extern IntPtr MagickRelinquishMemory(IntPtr memory);
        [DllImport(Lib)] public static extern IntPtr MagickCoalesceImages(IntPtr wand);
        [DllImport(Lib)] public static extern UIntPtr MagickGetNumberImages(IntPtr wand);
        [DllImport(Lib)] public static extern int MagickSetIteratorIndex(IntPtr wand, IntPtr index);
        [DllImport(Lib)] public static extern void MagickResetIterator(IntPtr wand);
        [DllImport(Lib)] public static extern UIntPtr MagickGetImageWidth(IntPtr wand);
        [DllImport(Lib)] public static extern UIntPtr MagickGetImageHeight(IntPtr wand);
        [DllImport(Lib)] public static extern int MagickResizeImage(IntPtr wand, UIntPtr columns, UIntPtr rows, int filter, double blur);
        [DllImport(Lib)] public static extern int MagickWriteImage(IntPtr wand, string path);
        [DllImport(Lib)] public static extern int MagickWriteImages(IntPtr wand, string path, int adjoin);
        [DllImport(Lib)] public static extern IntPtr MagickGetImageBlob(IntPtr wand, out UIntPtr length);
        [DllImport(Lib)] public static extern IntPtr MagickGetImagesBlob(IntPtr wand, out UIntPtr length);
        [DllImport(Lib)] public static extern IntPtr MagickGetException(IntPtr wand, out int severity);

        static Wand()
        {
            MagickWandGenesis();
        }

        /// <summary>
        /// Throws with ImageMagick's own message when a call returned MagickFalse.
        /// </summary>
        public static void Check(IntPtr wand, int result)
        {
            if (result == 0)
            {
                // Failures come out as InvalidOperationException carrying ImageMagick's message,
                // whereas Magick.NET throws its own MagickException subclasses.
                throw new InvalidOperationException(TakeString(MagickGetException(wand, out _)));
            }
        }

        public static string TakeString(IntPtr text)
        {
            string value = Marshal.PtrToStringAnsi(text);
            MagickRelinquishMemory(text);
            return value;
        }

        /// <summary>
        /// Copies a blob that ImageMagick made into the stream, then frees it.
        /// </summary>
        public static void WriteBlob(IntPtr wand, IntPtr blob, UIntPtr length, Stream stream)
        {
            if (blob == IntPtr.Zero)
            {
                Check(wand, 0);
            }
            byte[] bytes = new byte[(long)length];
            Marshal.Copy(blob, bytes, 0, bytes.Length);
            MagickRelinquishMemory(blob);
            stream.Write(bytes, 0, bytes.Length);
        }

        public static void ReadBlob(IntPtr wand, Stream stream)
        {
            var memory = new MemoryStream();
            stream.CopyTo(memory);
            byte[] blob = memory.ToArray();
            Check(wand, MagickReadImageBlob(wand, blob, (UIntPtr)blob.Length));
        }

        /// <summary>
        /// Resizes the wand's current image to fit inside the box, keeping its aspect ratio:
        /// 480x240 into 240x240 gives 240x120.
        /// </summary>
        public static void Resize(IntPtr wand, uint width, uint height)
        {
            double columns = (double)MagickGetImageWidth(wand);
            double rows = (double)MagickGetImageHeight(wand);
            double scale = Math.Min(width / columns, height / rows);
            var fitColumns = (UIntPtr)Math.Max(1, (ulong)Math.Round(columns * scale));
            var fitRows = (UIntPtr)Math.Max(1, (ulong)Math.Round(rows * scale));
            Check(wand, MagickResizeImage(wand, fitColumns, fitRows, 0, 1.0));
        }
    }

    public class MagickImage : IMagickImage<ushort>, IDisposable
    {
        private IntPtr _wand;
        private readonly int _index = -1;

        public MagickImage(string fileName)
        {
            _wand = Wand.NewMagickWand();
            Wand.Check(_wand, Wand.MagickReadImage(_wand, fileName));
        }

        public MagickImage(Stream stream)
        {
            _wand = Wand.NewMagickWand();
            Wand.ReadBlob(_wand, stream);
        }

        /// <summary>
        /// One frame of a collection; the collection keeps the native wand.
        /// </summary>
        internal MagickImage(IntPtr wand, int index)
        {
            _wand = wand;
            _index = index;
        }

        public MagickFormat Format
        {
            get
            {
                // A format name outside the five enum values leaves the result at Unknown here;
                // Magick.NET would report the actual format.
                Enum.TryParse(Wand.TakeString(Wand.MagickGetImageFormat(_wand)), true, out MagickFormat format);
                return format;
            }
        }

        public void Resize(uint width, uint height)
        {
            if (_index >= 0)
            {
                Wand.Check(_wand, Wand.MagickSetIteratorIndex(_wand, (IntPtr)_index));
            }
            Wand.Resize(_wand, width, height);
        }

        public void Write(string fileName)
        {
            Wand.Check(_wand, Wand.MagickWriteImage(_wand, fileName));
        }

        public void Write(Stream stream)
        {
            Wand.WriteBlob(_wand, Wand.MagickGetImageBlob(_wand, out UIntPtr length), length, stream);
        }

        public void Dispose()
        {
            if (_index < 0 && _wand != IntPtr.Zero)
            {
                Wand.DestroyMagickWand(_wand);
            }
            _wand = IntPtr.Zero;
        }
    }

    public class MagickImageCollection : IEnumerable<IMagickImage<ushort>>, IDisposable
    {
        private IntPtr _wand;

        public MagickImageCollection(FileInfo file)
        {
            _wand = Wand.NewMagickWand();
            Wand.Check(_wand, Wand.MagickReadImage(_wand, file.FullName));
        }

        public MagickImageCollection(Stream stream, MagickFormat format)
        {
            _wand = Wand.NewMagickWand();
            Wand.Check(_wand, Wand.MagickSetFormat(_wand, format.ToString().ToUpperInvariant()));
            Wand.ReadBlob(_wand, stream);
        }

        /// <summary>
        /// Turns each frame into a whole image, so frames can be resized one by one.
        /// </summary>
        public void Coalesce()
        {
            IntPtr coalesced = Wand.MagickCoalesceImages(_wand);
            if (coalesced == IntPtr.Zero)
            {
                Wand.Check(_wand, 0);
            }
            Wand.DestroyMagickWand(_wand);
            _wand = coalesced;
        }

        public IEnumerator<IMagickImage<ushort>> GetEnumerator()
        {
            ulong count = (ulong)Wand.MagickGetNumberImages(_wand);
            for (int i = 0; (ulong)i < count; i++)
            {
                // Each yielded frame is only a view on the collection's wand, so disposing it
                // frees nothing; Magick.NET's collection holds separate image objects instead.
                yield return new MagickImage(_wand, i);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Write(string fileName)
        {
            Wand.Check(_wand, Wand.MagickWriteImages(_wand, fileName, 1));
        }

        public void Write(Stream stream)
        {
            Wand.MagickResetIterator(_wand);
            Wand.WriteBlob(_wand, Wand.MagickGetImagesBlob(_wand, out UIntPtr length), length, stream);
        }

        public void Dispose()
        {
            if (_wand != IntPtr.Zero)
            {
                Wand.DestroyMagickWand(_wand);
                _wand = IntPtr.Zero;
            }
        }
    }
}
