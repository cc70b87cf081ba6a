using System;
using System.IO;

namespace WelnoMex
{
    /// <summary>
    /// Paths of the launcher's folder.
    /// </summary>
    static class Common
    {
        /// <summary>
        /// Folder of WelnoMex.exe, ending in a separator.
        /// </summary>
        internal static readonly string LauncherEXEPath =
            Path.GetDirectoryName(new Uri(typeof(Common).Assembly.CodeBase).LocalPath) + Path.DirectorySeparatorChar;

        /// <summary>
        /// Folder of GPLS.db, ending in a separator.
        /// </summary>
        internal static readonly string DatabaseFolderPath = LauncherEXEPath;
    }
}
