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

            Assert.True(PictureAnalysis.ResizeImage(resized, source, 240, 240));

            using (Image image = Image.FromFile(resized))
            {
                Assert.Equal(new Size(240, 120), image.Size);
                Assert.Equal(ImageFormat.Png.Guid, image.RawFormat.Guid);
            }
        }

        [Fact]
        public void AnimatedGifKeepsEveryFrame()
        {
            string folder = TestSupport.NewFolder();
            string source = Path.Combine(folder, "two.gif");
            string resized = Path.Combine(folder, "resized.gif");
            using (Process convert = Process.Start("convert", $"-size 300x150 xc:red xc:blue -loop 0 \"{source}\""))
            {
                convert.WaitForExit();
            }

            Assert.True(PictureAnalysis.ResizeImage(resized, source, 240, 240));

            using (Image image = Image.FromFile(resized))
            {
                Assert.Equal(new Size(240, 120), image.Size);
                Assert.Equal(2, image.GetFrameCount(FrameDimension.Time));
            }
        }
    }
}
