/*
 * Renders a 240x240 frame for the USB LCD: a centred background image (a possibly animated GIF)
 * with a title, value and unit text stacked in the middle. The frame is packed into RGB565 bytes
 * in a static buffer and pushed over USB through LibUsb. Property setters redraw at once when the
 * background is still. For animated backgrounds, ImageAnimator frame ticks drive redraws. The
 * static LcdSending flag is set when a draw starts and cleared only after the USB send finishes.
 * Draws and frame advances that arrive meanwhile are dropped.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace SYLENIA
{
    public class LcdImage
    {

        private Image _BackGroundImage;
        private Font _TitleFont, _ValueFont, _UnitFont;
        private Color _TitleColor, _ValueColor, _UnitColor;
        private FrameDimension _BackGroundFd;
        /// <summary>
        /// Frame count and current frame index are static, so they are shared by every LcdImage
        /// instance, as are LcdBufByte and LcdSending.
        /// </summary>
        private static int _BackActiveCount = 0;
        private static int _BackActiveIndex = 0;
        private int _LcdDirection;
        private bool LcdBrightDirFlag;

        /// <summary>
        /// 240*240*2 = 115200 bytes of pixels plus 512 padding gives 115712, exactly 113 blocks of
        /// 1024. LCD_Send_DisplayData sends only whole 1024-byte blocks, so the padding makes sure
        /// the last half block of pixels is sent too.
        /// </summary>
        public const int LCD_BUF_LENGHT = 240 * 240 * 2 + 512;
        public static byte[] LcdBufByte = new byte[LCD_BUF_LENGHT];

        public int LcdBmpWidth = 240;//240
        public int LcdBmpHeight = 240;//240
        public int LcdFrameDelay; //gif内容延时

        public LcdImage(Font titleF, Font valueF, Font unitF, Color titleC, Color valueC, Color unitC)
        {
            _TitleFont = titleF;
            _ValueFont = valueF;
            _UnitFont = unitF;

            _TitleColor = titleC;
            _ValueColor = valueC;
            _UnitColor = unitC;

            // The field is always null in a new instance, so each LcdImage starts with the logo
            // resource. _BackGroundFd stays null until a background is set, so no frame selection
            // happens for the logo.
            if (_BackGroundImage == null)
            {
                _BackGroundImage = Properties.Resources.Logo_240x240;
            }
        }

        private static bool LcdSending = false;

        /// <summary>
        /// Draws one complete frame and starts the USB send. LcdSending is set here and cleared by
        /// the send task. Until then, further calls return without drawing.
        /// </summary>
        private void DrawBmpShape()
        {
            if (_BackGroundImage == null)
                return;

            // Locking will prevent Struct LcdSend while this method is executing (drawing asynchronously), causing a console lockup
            if (LcdSending)
                return;

            LcdSending = true;

            Bitmap image = new Bitmap(LcdBmpWidth, LcdBmpHeight);
            var g = Graphics.FromImage(image);
            SizeF titleSize, valueSize, unitSize;
            float X, Y;
            float titleY;
            Y = (float)_BackGroundImage.Height / 2;

            g.InterpolationMode = InterpolationMode.NearestNeighbor;

            // Picks the GIF frame chosen by OnFrameChanged before drawing. A still image has no
            // frame dimension to select.
            if (ImageAnimator.CanAnimate(_BackGroundImage) && _BackGroundFd != null)
            {
                _BackGroundImage.SelectActiveFrame(_BackGroundFd, _BackActiveIndex);
            }
            // The background is centred at its own size and not scaled. A background larger than
            // 240x240 is cropped equally on each side.
            g.DrawImage(_BackGroundImage, (image.Width - _BackGroundImage.Width) / 2, (image.Height - _BackGroundImage.Height) / 2, _BackGroundImage.Width, _BackGroundImage.Height);

            // Draw center text
            #region Value
            if (_ValueFont != null)
            {
                valueSize = g.MeasureString(_Value, _ValueFont);
                X = (image.Width / 2 - valueSize.Width / 2);
                // The value is centred in the bitmap. For example, a 60x30 value string gives X =
                // 90 and Y = 105. Y is reused below, so the title and unit are placed relative to
                // the value.
                Y = (image.Height / 2 - valueSize.Height / 2);
                using (var valueBrush = new SolidBrush(_ValueColor))
                {
                    g.DrawString(_Value, _ValueFont, valueBrush, X, Y);
                }
            }
            else
            {
                // With no value font, Y keeps half the background height and the value area counts
                // as half the bitmap, so the title and unit still get positions.
                valueSize = new Size(image.Width / 2, image.Height / 2);
            }
            #endregion

            // Draw top text
            #region Title
            if (_TitleFont != null)
            {
                titleSize = g.MeasureString(_Title, _TitleFont);
                X = image.Width / 2 - titleSize.Width / 2;
                // The title sits just above the value. With Y = 105 and a title 20 high, it is
                // drawn at 85.
                titleY = Y - titleSize.Height;
                using (var titleBrush = new SolidBrush(_TitleColor))
                {
                    g.DrawString(_Title, _TitleFont, titleBrush, X, titleY);
                }
            }
            #endregion

            // Draw bottom text
            #region Unit
            if (_UnitFont != null)
            {
                unitSize = g.MeasureString(_Unit, _UnitFont);
                X = image.Width / 2 - unitSize.Width / 2;
                // The unit starts right below the value. With Y = 105 and a value 30 high, it is
                // drawn at 135.
                Y = Y + valueSize.Height;
                using (var unitBrush = new SolidBrush(_UnitColor))
                {
                    g.DrawString(_Unit, _UnitFont, unitBrush, X, Y);
                }
            }
            #endregion

            Bitmap2Byte(image);
            // The bitmap must be packed into LcdBufByte before the send task starts, because the
            // task sends that shared buffer.
            LcdBmpThreadRun();

            g.Dispose();
            image.Dispose();

        }

        /// <summary>
        /// Packs a bitmap into LcdBufByte row by row, 2 bytes per pixel, low byte first. Bytes past
        /// width*height*2 keep whatever they held before.
        /// </summary>
        public static void Bitmap2Byte(Bitmap img)
        {
            Bitmap temimg = new Bitmap(img);

            int height = temimg.Height;

            int width = temimg.Width;

            // LockBits converts to 32-bit ARGB while copying out, so the source bitmap can use any
            // pixel format. Each pixel is then packed to RGB565, 2 bytes little-endian; the packed
            // pixels must fit within LCD_BUF_LENGHT.
            var bitmapData = temimg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int[] pixels = new int[width * height];
            Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
            for (int i = 0; i < pixels.Length; i++)
            {
                // Keeps the top 5 bits of red, the top 6 of green and the top 5 of blue. For
                // example, opaque pure red 0xFFFF0000 gives 0xF800, stored as bytes 0x00 then
                // 0xF8. The masks drop the alpha bits that the arithmetic shift copies in.
                int rgb565 = (pixels[i] >> 8 & 0xF800) | (pixels[i] >> 5 & 0x07E0) | (pixels[i] >> 3 & 0x001F);
                LcdBufByte[i * 2] = (byte)rgb565;
                LcdBufByte[i * 2 + 1] = (byte)(rgb565 >> 8);
            }

            temimg.UnlockBits(bitmapData);
            temimg.Dispose();
        }
        /// <summary>
        /// Loop that waits for LcdSending, then sends any pending brightness or direction, a
        /// display command and the frame buffer, and clears LcdSending. Each pass is held to at
        /// least 30 ms.
        /// </summary>
        private void LcdSendingRun()
        {
            while (true)
            {
                if (!LcdSending)
                {
                    //线程等待，喂狗
                    Thread.Sleep(1);
                    continue;
                }
                /*发送完成标志以后在发送，确保数据完整性*/
                if (LcdBrightDirFlag)
                {
                    if (LibUsb.LCDSetBrightDir(LcdBright, LcdDirection))
                    {
                        LcdBrightDirFlag = false;
                    }
                }
                LibUsb.LCD_Ctrl_Display_CMD();
                var sw = Stopwatch.StartNew();
                LibUsb.LCD_Send_DisplayData(LcdBufByte);
                LcdSending = false;
                sw.Stop();
                if (sw.ElapsedMilliseconds < 30)
                {
                    System.Threading.Thread.Sleep(30 - (int)sw.ElapsedMilliseconds);
                }
            }
        }
        /// <summary>
        /// Sends the frame on a pool thread so drawing and the caller are not held up by USB.
        /// LcdSending is cleared only after the last block is sent, which reopens drawing.
        /// </summary>
        private void LcdBmpThreadRun()
        {
            Task.Run(() =>
            {
                // The flag is cleared only when LCDSetBrightDir reports success, so a failed or
                // skipped setting is sent again with the next frame. The direction comes from the
                // saved setting, not from LcdDirection.
                if (LcdBrightDirFlag)
                {
                    if (LibUsb.LCDSetBrightDir(LcdBright, Properties.Settings.Default.Direction))
                    {
                        LcdBrightDirFlag = false;
                    }
                }
                LibUsb.LCD_Ctrl_Display_CMD();
                LibUsb.LCD_Send_DisplayData(LcdBufByte);
                LcdSending = false;
            });
        }

        /// <summary>
        /// ImageAnimator raises this on each GIF frame tick. Ticks that arrive while a send is
        /// running are dropped and do not advance the frame, so slow USB slows the animation.
        /// </summary>
        private void OnFrameChanged(object sender, EventArgs args)
        {
            if (_BackGroundImage == null)
                return;

            // Locking will prevent the frame from changin (thus overwriting) while the current frame is still drawing
            if (LcdSending)
                return;

            lock (this)
            {
                // Wraps to frame 0 after the last frame. For example, with 4 frames the index runs
                // 0, 1, 2, 3, 0.
                if (_BackActiveIndex < (_BackActiveCount - 1))
                    _BackActiveIndex++;
                else
                    _BackActiveIndex = 0;
                DrawBmpShape();
            }
        }

        private void OnFrameStopChanged(object sender, EventArgs args)
        {

        }

        /// <summary>
        /// Redraws at once only for still backgrounds. Animated ones show the new text, fonts or
        /// colours on the next frame tick.
        /// </summary>
        private void CheckInvalidate()
        {

            if (_BackGroundImage == null)
                return;

            lock (this)
            {
                if (!ImageAnimator.CanAnimate(_BackGroundImage))
                {
                    DrawBmpShape();
                }
            }
        }

        /// <summary>
        /// A null image is ignored. Otherwise the old background stops animating and is disposed,
        /// and a copy of img becomes the background, so the caller may dispose img afterwards.
        /// </summary>
        public void OnBackGroundImageChanged(Image img)
        {
            if (img == null)
                return;

            if (_BackGroundImage == null)
            {
                _BackGroundImage = Properties.Resources.Logo_240x240;
            }

            lock (this)
            {

                ImageAnimator.StopAnimate(_BackGroundImage, new EventHandler(this.OnFrameChanged));
                _BackGroundImage?.Dispose();
                _BackGroundImage = PictureAnalysis.ImgCopyImg(img);
                _BackGroundFd = new FrameDimension(_BackGroundImage.FrameDimensionsList[0]);
                _BackActiveCount = _BackGroundImage.GetFrameCount(_BackGroundFd);
                _BackActiveIndex = 0;

                // Multi-frame images are handed to ImageAnimator, which drives redraws through
                // OnFrameChanged. A single frame gets a 30 ms delay and is drawn once here.
                if (_BackActiveCount > 1)
                {
                    ImageAnimator.Animate(_BackGroundImage, new EventHandler(this.OnFrameChanged));
                    LcdFrameDelay = GetImageFrameDelay(_BackGroundImage, _BackActiveIndex);
                }
                else
                {
                    LcdFrameDelay = 30;
                    DrawBmpShape();
                }
            }
        }

        /// <summary>
        /// Returns a frame's delay in milliseconds, at least 30. A still image also gives 30.
        /// </summary>
        private static int GetImageFrameDelay(Image img, int index)
        {
            int FrameDelay = 30;
            if (!ImageAnimator.CanAnimate(img))
                return FrameDelay;

            PropertyItem frameDelay = img.GetPropertyItem(0x5100);
            if (frameDelay == null)
                return FrameDelay;
            if (frameDelay.Value == null)
                return FrameDelay;

            // Reads the 4-byte delay of this frame and multiplies it by 10. For example, a stored
            // 5 gives 50 ms, and a stored 2 gives 20, which is raised to 30.
            FrameDelay = BitConverter.ToInt32(frameDelay.Value, index * 4) * 10;
            if (FrameDelay < 30)
                FrameDelay = 30;
            return FrameDelay;
        }

        public Image BackGroundImage
        {
            get
            {
                if (_BackGroundImage == null)
                    return null;
                lock (this)
                {
                    return _BackGroundImage;
                }
            }
            set
            {
                OnBackGroundImageChanged(value);
            }
        }
        /// <summary>
        /// The text and style setters below all store the value and call CheckInvalidate, so a
        /// still background is redrawn after every single change.
        /// </summary>
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                _Title = value;
                CheckInvalidate();
            }
        }
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
                CheckInvalidate();
            }
        }
        public string Unit
        {
            get
            {
                return _Unit;
            }
            set
            {
                _Unit = value;
                CheckInvalidate();
            }
        }

        public Font TitleFont
        {
            get
            {
                return _TitleFont;
            }
            set
            {
                _TitleFont = value;
                CheckInvalidate();
            }
        }

        public Font ValueFont
        {
            get
            {
                return _ValueFont;
            }
            set
            {
                _ValueFont = value;
                CheckInvalidate();
            }
        }

        public Font UnitFont
        {
            get
            {
                return _UnitFont;
            }
            set
            {
                _UnitFont = value;
                CheckInvalidate();
            }
        }

        public Color TitleColor
        {
            get
            {
                return _TitleColor;
            }
            set
            {
                _TitleColor = value;
                CheckInvalidate();
            }
        }
        public Color ValueColor
        {
            get
            {
                return _ValueColor;
            }
            set
            {
                _ValueColor = value;
                CheckInvalidate();
            }
        }
        public Color UnitColor
        {
            get
            {
                return _UnitColor;
            }
            set
            {
                _UnitColor = value;
                CheckInvalidate();
            }
        }

        private string _Title = "";
        private string _Value = "";
        private string _Unit = "";
        private int _LcdBright = 4;
        /// <summary>
        /// Besides redrawing, setting brightness or direction marks them pending, and the next USB
        /// send transmits them. LCDSetBrightDir sends 8 minus this value, so the default 4 goes out
        /// as 4.
        /// </summary>
        public int LcdBright
        {
            get
            {
                return _LcdBright;
            }
            set
            {
                _LcdBright = value;
                LcdBrightDirFlag = true;
                CheckInvalidate();
            }
        }
        public int LcdDirection
        {
            get
            {
                return _LcdDirection;
            }
            set
            {
                _LcdDirection = value;
                LcdBrightDirFlag = true;
                CheckInvalidate();
            }
        }
    }
}
