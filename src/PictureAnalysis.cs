/*
 * Resizes pictures with Magick.NET, from a file path or from a stream, and has small GDI+ helpers
 * that copy images and load image files into memory. Animated GIFs are read as a frame collection,
 * coalesced and resized frame by frame. Other formats are resized as one image. The file overload
 * reports errors in a message box and returns a bool. The stream overload returns a new stream, or
 * null on failure.
 */
using ImageMagick;
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

public static class PictureAnalysis
{
    /// <summary>
    /// Writes the resized image to outFilePath and returns true. Any exception is written to the
    /// console, shown in a message box, and turned into false. Magick's Resize(width, height) keeps
    /// the aspect ratio, fitting the image inside the box rather than stretching it.
    /// </summary>
    public static bool ResizeImage(string outFilePath, string sourceFilePath, uint outWidth, uint outHeight)
    {
        try
        {
            using (MagickImage image = new MagickImage(sourceFilePath))
            {
                System.IO.File.Copy(sourceFilePath, Path.GetTempFileName(), true);

                if (image.Format != MagickFormat.Gif)
                {
                    // Resize as a non-animated jpeg / png etc.
                    image.Resize(outWidth, outHeight);
                    image.Write(outFilePath);
                }
                else
                {
                    // Resize as an animated gif
                    using (MagickImageCollection imageCollection = new MagickImageCollection(new System.IO.FileInfo(sourceFilePath)))
                    {
                        // Coalesce turns every frame into a full picture first, so frames that
                        // store only a changed region are not resized on their own and misplaced.
                        imageCollection.Coalesce();

                        foreach (IMagickImage<ushort> item in imageCollection)
                        {
                            item.Resize(outWidth, outHeight);
                        }
                        imageCollection.Write(outFilePath);
                    }
                }
                return true;
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("Error while resizing the image: " + ex.Message);
            MessageBox.Show(ex.Message);
            return false;
        }
    }

    /// <summary>
    /// The Bitmap constructor stretches to exactly the given size and does not keep the aspect
    /// ratio.
    /// </summary>
    public static Image ResizeImage(Image imgToResize, Size size) //可以调整图片大小，参数有图片和要调整的大小
    {
        return new Bitmap(imgToResize, size);//返回调整好的Image类型
    }

    /// <summary>
    /// Unlike the path overload, failures show no message box and give null, so callers must check
    /// the result.
    /// </summary>
    public static Stream ResizeImage(Stream img, uint outWidth, uint outHeight) //可以调整图片大小，参数有图片和要调整的大小
    {
        try
        {
            // Reading the image advances img, so the GIF branch reads it again from the start.
            using (MagickImage image = new MagickImage(img))
            {
                var resized = new MemoryStream();
                if (image.Format != MagickFormat.Gif)
                {
                    // Resize as a non-animated jpeg / png etc.
                    image.Resize(outWidth, outHeight);
                    image.Write(resized);
                }
                else
                {
                    // Resize as an animated gif
                    img.Position = 0;
                    using (MagickImageCollection imageCollection = new MagickImageCollection(img, MagickFormat.Gif))
                    {
                        imageCollection.Coalesce();

                        foreach (IMagickImage<ushort> item in imageCollection)
                        {
                            item.Resize(outWidth, outHeight);
                        }
                        imageCollection.Write(resized);
                    }
                }
                // Returns a new stream holding the resized image, at its start; img is unchanged.
                resized.Position = 0;
                return resized;
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("Error while resizing the image: " + ex.Message);
            return null;
        }
    }

    /// <summary>
    /// Scales by the smaller of the two ratios, so the result fits inside size with its aspect
    /// ratio kept. For example, 480x320 into 240x240 gives widthScale 0.5 and heightScale 0.75, so
    /// scale is 0.5 and the result is 240x160.
    /// </summary>
    private static Image resizeImage(Image imgToResize, Size size) //可以调整图片大小，参数有图片和要调整的大小
    {
        int w = imgToResize.Width;
        int h = imgToResize.Height;
        float scale = 0;

        float heightScale = 0;
        float widthScale = 0;

        widthScale = (float)size.Width / w;
        heightScale = (float)size.Height / h;


        if (heightScale < widthScale)
        { scale = heightScale; }
        else { scale = widthScale; }


        int new_width = (int)(w * scale);
        int new_height = (int)(h * scale);

        Bitmap b = new Bitmap(new_width, new_height);
        Graphics g = Graphics.FromImage(b);
        g.InterpolationMode = InterpolationMode.HighQualityBicubic;

        g.DrawImage(imgToResize, 0, 0, new_width, new_height);
        g.Dispose();

        return b;//返回调整好的Image类型
    }

    public static byte[] ImgCopyByte(Image img)
    {
        MemoryStream ms = new MemoryStream();
        // Saving with RawFormat keeps the source's own encoding, such as GIF or PNG, rather than
        // re-encoding to a fixed format.
        img.Save(ms, img.RawFormat);
        byte[] bytes = ms.ToArray();
        ms.Dispose();
        return bytes;
    }
    public static Image ImgCopyImg(Image img)
    {
        MemoryStream ms = new MemoryStream();
        img.Save(ms, img.RawFormat);
        // ms2 is left open because Image.FromStream needs its stream for the whole life of the
        // image. The round trip gives an image that no longer depends on the source image or its
        // stream.
        MemoryStream ms2 = new MemoryStream(ms.ToArray());
        ms.Dispose();
        return Image.FromStream(ms2);
    }
    public static MemoryStream GetImageAsMemStream(string path)
    {
        // The whole file is read into memory and the file is closed before returning, so an image
        // made from the returned stream does not keep the file locked. The stream starts at
        // position 0.
        System.IO.FileStream fs_img = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
        //读取文件的byte[] 
        byte[] bytes = new byte[fs_img.Length];

        fs_img.Read(bytes, 0, bytes.Length);
        fs_img.Seek(0, System.IO.SeekOrigin.Begin);
        fs_img.Close();
        System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes);
        //把byte[]转成Stream
        return ms;

    }
    //导入图片  
    public static Image LoadImageFile(string path)
    {
        MemoryStream memFile = GetImageAsMemStream(path);
        // Loading through the memory copy leaves the file on disk free to be replaced or deleted
        // while the image is in use.
        return Image.FromStream(memFile);
    }

}
