using System;
using System.Diagnostics;

namespace T1Lib
{
    /// <summary>
    /// Opens a link or a document with the program the desktop has for it. Windows starts the
    /// target itself; Mono cannot start a link or a document, so xdg-open is handed it instead.
    /// </summary>
    public static class Shell
    {
        public static ProcessStartInfo StartInfo(string target)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return new ProcessStartInfo(target);
            }
            // One quoted argument: a quote or backslash in the target is escaped.
            return new ProcessStartInfo("xdg-open", "\"" + target.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"") { UseShellExecute = false };
        }
    }
}
