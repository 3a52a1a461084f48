using System;
using System.IO;

namespace SYLENIA.Class
{
    public static class BrowserHelper
    {
        /// <summary>
        /// The path of Microsoft Edge's executable where it is installed, else "".
        /// </summary>
        public static string Verification()
        {
            foreach (var folder in new[] { Environment.SpecialFolder.ProgramFilesX86, Environment.SpecialFolder.ProgramFiles })
            {
                string path = Path.Combine(Environment.GetFolderPath(folder), @"Microsoft\Edge\Application\msedge.exe");
                if (File.Exists(path))
                {
                    return path;
                }
            }
            return "";
        }
    }
}
