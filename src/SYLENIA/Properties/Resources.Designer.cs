namespace SYLENIA.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Runtime.CompilerServices.CompilerGenerated]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("SYLENIA.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static System.Drawing.Bitmap GetBitmap(string name)
        {
            return (System.Drawing.Bitmap)ResourceManager.GetObject(name, resourceCulture);
        }

        internal static System.Drawing.Bitmap AntiClockwise_Def_54x54 => GetBitmap("AntiClockwise_Def@54x54");

        internal static System.Drawing.Bitmap AntiClockwise_Down_54x54 => GetBitmap("AntiClockwise_Down@54x54");

        internal static System.Drawing.Bitmap AntiClockwise_Sel_54x54 => GetBitmap("AntiClockwise_Sel@54x54");

        internal static System.Drawing.Bitmap Bar_Point_26x26 => GetBitmap("Bar_Point@26x26");

        internal static System.Drawing.Bitmap BarBackGround_250x250 => GetBitmap("BarBackGround@250x250");

        internal static System.Drawing.Bitmap BarFrontBall_134x134 => GetBitmap("BarFrontBall_134x134");

        internal static System.Drawing.Bitmap Bright_Bar_362x20 => GetBitmap("Bright_Bar@362x20");

        internal static System.Drawing.Bitmap Clockwise_Def_54x54 => GetBitmap("Clockwise_Def@54x54");

        internal static System.Drawing.Bitmap Clockwise_Down_54x54 => GetBitmap("Clockwise_Down@54x54");

        internal static System.Drawing.Bitmap Clockwise_Sel_54x54 => GetBitmap("Clockwise_Sel@54x54");

        internal static System.Drawing.Bitmap Computer_862x369 => GetBitmap("Computer_862x369");

        internal static System.Drawing.Bitmap CPUDefine_171x64 => GetBitmap("CPUDefine_171x64");

        internal static System.Drawing.Bitmap CPUDown_171x64 => GetBitmap("CPUDown_171x64");

        internal static System.Drawing.Bitmap CPULight_171x64 => GetBitmap("CPULight_171x64");

        internal static System.Drawing.Bitmap GPUDefine_171x64 => GetBitmap("GPUDefine_171x64");

        internal static System.Drawing.Bitmap GPUDown_171x64 => GetBitmap("GPUDown_171x64");

        internal static System.Drawing.Bitmap GPULight_171x64 => GetBitmap("GPULight_171x64");

        internal static System.Drawing.Bitmap HDDDefine_171x64 => GetBitmap("HDDDefine_171x64");

        internal static System.Drawing.Bitmap HDDDown_171x64 => GetBitmap("HDDDown_171x64");

        internal static System.Drawing.Bitmap HDDLight_171x64 => GetBitmap("HDDLight_171x64");

        internal static System.Drawing.Bitmap HomeButtonBackGround_199x739 => GetBitmap("HomeButtonBackGround_199x739");

        internal static System.Drawing.Bitmap HomeInfoBackGround_773x572 => GetBitmap("HomeInfoBackGround_773x572");

        internal static System.Drawing.Bitmap HomeRpmBackGround_773x169 => GetBitmap("HomeRpmBackGround_773x169");

        internal static System.Drawing.Bitmap ImageTypeGIFDef_107x48 => GetBitmap("ImageTypeGIFDef_107x48");

        internal static System.Drawing.Bitmap ImageTypeGIFDown_107x48 => GetBitmap("ImageTypeGIFDown_107x48");

        internal static System.Drawing.Bitmap ImageTypeGIFLight_107x48 => GetBitmap("ImageTypeGIFLight_107x48");

        internal static System.Drawing.Bitmap ImageTypeImgDef_107x48 => GetBitmap("ImageTypeImgDef_107x48");

        internal static System.Drawing.Bitmap ImageTypeImgDown_107x48 => GetBitmap("ImageTypeImgDown_107x48");

        internal static System.Drawing.Bitmap ImageTypeImgLight_107x48 => GetBitmap("ImageTypeImgLight_107x48");

        internal static System.Drawing.Bitmap ImageTypeMp4Def_107x48 => GetBitmap("ImageTypeMp4Def_107x48");

        internal static System.Drawing.Bitmap ImageTypeMp4Down_107x48 => GetBitmap("ImageTypeMp4Down_107x48");

        internal static System.Drawing.Bitmap ImageTypeMp4Light_107x48 => GetBitmap("ImageTypeMp4Light_107x48");

        internal static System.Drawing.Bitmap IndexButtonDef_285x64 => GetBitmap("IndexButtonDef_285x64");

        internal static System.Drawing.Bitmap IndexButtonDown_285x64 => GetBitmap("IndexButtonDown_285x64");

        internal static System.Drawing.Bitmap IndexButtonLight_285x64 => GetBitmap("IndexButtonLight_285x64");

        internal static System.Drawing.Bitmap IndexPanelBackGround_309x800 => GetBitmap("IndexPanelBackGround_309x800");

        internal static System.Drawing.Bitmap LcdBottomBackImage_457x105 => GetBitmap("LcdBottomBackImage_457x105");

        internal static System.Drawing.Bitmap LcdLeftBackImage_99x286 => GetBitmap("LcdLeftBackImage_99x286");

        internal static System.Drawing.Bitmap LcdRightBackImage_114x286 => GetBitmap("LcdRightBackImage_114x286");

        internal static System.Drawing.Bitmap LcdTopBackImage_244x42 => GetBitmap("LcdTopBackImage_244x42");

        internal static System.Drawing.Bitmap Logo_139x44 => GetBitmap("Logo@139x44");

        internal static System.Drawing.Bitmap Logo_240x240 => GetBitmap("Logo_240x240");

        internal static System.Drawing.Bitmap Logo_240x240_Gif => GetBitmap("Logo_240x240_Gif");

        internal static System.Drawing.Bitmap PUMP_270x262 => GetBitmap("PUMP@270x262");

        internal static System.Drawing.Bitmap ScreenBtnDefImg_173x66 => GetBitmap("ScreenBtnDefImg_173x66");

        internal static System.Drawing.Bitmap ScreenBtnDownImg_173x66 => GetBitmap("ScreenBtnDownImg_173x66");

        internal static System.Drawing.Bitmap ScreenBtnSelImg_173x66 => GetBitmap("ScreenBtnSelImg_173x66");

        internal static System.Drawing.Bitmap ScreenButtonBackImage_244x389 => GetBitmap("ScreenButtonBackImage_244x389");

        internal static System.Drawing.Bitmap ScreenFront_244x244 => GetBitmap("ScreenFront_244x244");

        internal static System.Drawing.Bitmap ScreenImageListBackImage_727x307 => GetBitmap("ScreenImageListBackImage_727x307");

        internal static System.Drawing.Bitmap ScreenImageSelBackImage_727x82 => GetBitmap("ScreenImageSelBackImage_727x82");

        internal static System.Drawing.Bitmap ScreenInfoBackImage_514x391 => GetBitmap("ScreenInfoBackImage_514x391");

        internal static System.Drawing.Bitmap SettingBackGround_971x780 => GetBitmap("SettingBackGround_971x780");
    }
}
