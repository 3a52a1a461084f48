/*
 * Checks PictureAnalysis resizing on files and on streams: a wide picture fitted into a 240×240
 * box must keep its aspect ratio and format, and an animated GIF must keep both of its frames. The
 * two-frame GIF is made by running ImageMagick's convert command, so these tests need it on PATH.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace SYLENIA.Tests
{
    public class PictureAnalysisTests
    {
        [Fact]
        public void StillPictureIsFittedInsideTheBox()
        {
            string folder = TestSupport.NewFolder();
            string source = Path.Combine(folder, "wide.png");
            string resized = Path.Combine(folder, "resized.png");
            using (var bitmap = new Bitmap(480, 240))
            {
                bitmap.Save(source, ImageFormat.Png);
            }

            // The scale is min(240/480, 240/240) = 0.5, so 480×240 becomes 240×120.
            Assert.True(PictureAnalysis.ResizeImage(resized, source, 240, 240));

            using (Image image = Image.FromFile(resized))
            {
                Assert.Equal(new Size(240, 120), image.Size);
                Assert.Equal(ImageFormat.Png.Guid, image.RawFormat.Guid);
            }
        }

        private static string TwoFrameGif(string folder)
        {
            string source = Path.Combine(folder, "two.gif");
            // Makes a looping red frame and blue frame, each 300×150. WaitForExit ensures the file
            // is complete before it is read.
            using (Process convert = Process.Start("convert", $"-size 300x150 xc:red xc:blue -loop 0 \"{source}\""))
            {
                convert.WaitForExit();
            }
            return source;
        }

        [Fact]
        public void AnimatedGifKeepsEveryFrame()
        {
            string folder = TestSupport.NewFolder();
            string source = TwoFrameGif(folder);
            string resized = Path.Combine(folder, "resized.gif");

            Assert.True(PictureAnalysis.ResizeImage(resized, source, 240, 240));

            using (Image image = Image.FromFile(resized))
            {
                // 300×150 scaled by min(240/300, 240/150) = 0.8 also gives 240×120.
                Assert.Equal(new Size(240, 120), image.Size);
                // The time dimension counts animation frames, so both must survive the resize.
                Assert.Equal(2, image.GetFrameCount(FrameDimension.Time));
            }
        }

        [Fact]
        public void StreamIsResizedIntoTheReturnedStream()
        {
            string folder = TestSupport.NewFolder();
            string still = Path.Combine(folder, "wide.png");
            using (var bitmap = new Bitmap(480, 240))
            {
                bitmap.Save(still, ImageFormat.Png);
            }

            foreach (string source in new[] { still, TwoFrameGif(folder) })
            {
                using (Stream resized = PictureAnalysis.ResizeImage(PictureAnalysis.GetImageAsMemStream(source), 240, 240))
                using (Image image = Image.FromStream(resized))
                {
                    Assert.Equal(new Size(240, 120), image.Size);
                    // The first listed dimension is used because a still PNG has no time
                    // dimension. The still must give one frame and the GIF two.
                    Assert.Equal(source == still ? 1 : 2, image.GetFrameCount(new FrameDimension(image.FrameDimensionsList[0])));
                }
            }
        }
    }
}
