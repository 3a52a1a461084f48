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
            // The folders Windows names in these variables; unset ones are skipped.
            foreach (var variable in new[] { "ProgramFiles(x86)", "ProgramFiles" })
            {
                string folder = Environment.GetEnvironmentVariable(variable);
                if (string.IsNullOrEmpty(folder))
                {
                    continue;
                }
                string path = Path.Combine(folder, "Microsoft", "Edge", "Application", "msedge.exe");
                if (File.Exists(path))
                {
                    return path;
                }
            }
            return "";
        }
    }
}
