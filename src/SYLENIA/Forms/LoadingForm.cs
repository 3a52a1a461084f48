/*
 * Shows a borderless splash window sized to the animated logo, then closes itself after a fixed
 * number of timer ticks and raises Callback so the caller can continue. Each tick first checks
 * whether another process with the same product name is running. If so, it shows a message and
 * ends the process. On load it creates the imgs, gif and mp4 folders under the startup directory
 * if they are absent. A separate static helper copies a font file into the Windows fonts folder
 * and registers it through Win32 calls, and it requires administrator rights.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security.Principal;

namespace SYLENIA.Forms
{
    /// <summary>
    /// Loading界面
    /// </summary>
    public class LoadingForm : Form
    {
        private Timer timer_Display;                        // 计时器

        /// <summary>
        /// With the 100 ms interval set in the constructor, 20 ticks keep the splash up for about 2
        /// seconds.
        /// </summary>
        private int stopCount = 20;                         // 最大计数
        private int count = 0;                              // 计数

        private System.ComponentModel.IContainer components;
        private PictureBox LogoPictureBox;

        public event EventHandler Callback;

        public LoadingForm()
        {
            InitializeComponent();

            // Replaces the 240x240 size set in InitializeComponent with the GIF's own dimensions
            // so the form fits the animation.
            this.ClientSize = new System.Drawing.Size(Properties.Resources.Logo_240x240_Gif.Width, Properties.Resources.Logo_240x240_Gif.Height);

            this.BackgroundImage = Properties.Resources.Logo_240x240;
            BackgroundImageLayout = ImageLayout.Stretch;
            CenterToScreen();

            DoubleBuffered = true;

            timer_Display = new Timer();
            timer_Display.Interval = 100;
            timer_Display.Tick += new EventHandler(TimerDisplayTick);
            timer_Display.Start();
        }

        /// <summary>
        /// 计时器Tick
        /// </summary>
        private void TimerDisplayTick(object sender, EventArgs e)
        {
            /** 检查进程 */
            CheckProgramProcess();

            count++;
            // With count starting at 0 and stopCount at 20, this is reached on the 20th tick.
            if (count >= stopCount)
            {
                timer_Display.Stop();
                // Close and Dispose run before Callback is raised, so handlers receive an already
                // disposed form as sender.
                this.Close();
                this.Dispose();

                Callback?.Invoke(this, e);
            }
        }

        /// <summary>
        /// 检查当前程序进程
        /// 若有多个进程调用,则关闭程序
        /// </summary>
        private bool CheckProgramProcess()
        {
            // The process list includes this one, so a count above one means a second instance is
            // running; otherwise the method returns true, which TimerDisplayTick does not use.
            if (Process.GetProcessesByName(Application.ProductName).Length > 1)
            {
                timer_Display.Stop();
                MessageBox.Show("The program has been detected to be running. Please close the redundant programs or processes first!\n");
                // Ends the process: Application.Exit would end only this loop, and Main would
                // still run the launch form.
                Environment.Exit(0);
            }
            return true;
        }

        /// <summary>
        /// 安装字体
        /// </summary>
        public static bool InstallFont(string fontFilePath)
        {
            try
            {
                // A non-administrator user triggers this exception, and the catch below turns it
                // into a message box and a rethrown Exception.
                if (!(new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator)))
                {
                    throw new UnauthorizedAccessException("当前用户无管理员权限，无法安装字体。");
                }
                string windowsFontFilePath = Environment.GetEnvironmentVariable("WINDIR");
                // If WINDIR is unset the path stays null, File.Exists(null) returns false, and the
                // copy is skipped while WriteProfileString still runs.
                if (windowsFontFilePath != null)
                    windowsFontFilePath = Path.Combine(windowsFontFilePath, "fonts", Path.GetFileName(fontFilePath));
                if (!File.Exists(windowsFontFilePath))
                {
                    if (windowsFontFilePath != null)
                    {
                        File.Copy(fontFilePath, windowsFontFilePath);
                        AddFontResource(windowsFontFilePath);
                    }
                    // Writes a key such as "Name(TrueType)" in the fonts section; if the file
                    // already exists in the fonts folder, nothing is copied or registered.
                    WriteProfileString("fonts", Path.GetFileNameWithoutExtension(fontFilePath) + "(TrueType)", Path.GetFileName(fontFilePath));
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("字体安装失败");
                // The new exception carries only the font name and the original message, not the
                // original exception object.
                throw new Exception(string.Format("[" + Path.GetFileNameWithoutExtension(fontFilePath) + "] " + "字体安装失败！原因：" + ex.Message));
            }
        }

        private void Loading_Load(object sender, EventArgs e)
        {
            // 检查是否存在各个文件夹
            CheckCreateDir();

            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero)) { }
        }

        /// <summary>
        /// 检查创建文件夹
        /// </summary>
        private static void CheckCreateDir()
        {
            // 创建 imgs 文件夹
            string imgsDir = Path.Combine(Application.StartupPath, "imgs");
            // Each folder is created only when missing, so repeated launches leave existing
            // contents untouched.
            if (!Directory.Exists(imgsDir))
                Directory.CreateDirectory(imgsDir);

            // 创建 gif 文件夹
            string gifDir = Path.Combine(Application.StartupPath, "gif");
            if (!Directory.Exists(gifDir))
                Directory.CreateDirectory(gifDir);

            // 创建 mp4 文件夹
            string mp4Dir = Path.Combine(Application.StartupPath, "mp4");
            if (!Directory.Exists(mp4Dir))
                Directory.CreateDirectory(mp4Dir);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the base call handles the form and
            // its child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadingForm));
            this.LogoPictureBox = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // LogoPictureBox
            // 
            this.LogoPictureBox.Dock = DockStyle.Fill;
            this.LogoPictureBox.Image = Properties.Resources.Logo_240x240_Gif;
            this.LogoPictureBox.Location = new System.Drawing.Point(0, 0);
            this.LogoPictureBox.Name = "LogoPictureBox";
            this.LogoPictureBox.Size = new System.Drawing.Size(240, 240);
            this.LogoPictureBox.TabIndex = 1;
            this.LogoPictureBox.TabStop = false;
            // 
            // LoadingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(240, 240);
            this.Controls.Add(this.LogoPictureBox);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(0);
            this.Name = "Loading";
            this.Text = "Loading";
            this.Load += new EventHandler(this.Loading_Load);
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #region---DLL导入
        /// <summary>
        /// SetLastError lets a caller read the Win32 error code through Marshal.GetLastWin32Error
        /// after a failed write.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WriteProfileString", SetLastError = true)]
        public static extern int WriteProfileString(string lpszSection, string lpszKeyName, string lpszString);
        [DllImport("gdi32", EntryPoint = "AddFontResource")]
        public static extern int AddFontResource(string lpFileName);
        #endregion

    }
}
