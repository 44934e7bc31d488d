/*
 * Rewrites a connection string so that a "~/" or "|DataDirectory|" placeholder points at the
 * application's startup folder, and throws if the database file it then names does not exist.
 * PrepareConnection does the work, reading StartupFolder and calling VerifyLocation.
 */
using System;
using System.IO;
using System.Linq;
using IGExtensions.Framework;

namespace ZalmeTec.AutoSalesDashboard.Services
{
    internal static class DbVerifier
    {
        internal static string StartupFolder
        {
            get
            {
                // Takes the folder of the first loaded assembly whose location ends in ".exe" in
                // any letter case, with a separator appended.
                var startupFolder = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(assembly => assembly.Location.ToLower().EndsWith(".exe"))
                    .Select(assembly => Path.GetDirectoryName(assembly.Location) + Path.DirectorySeparatorChar).FirstOrDefault();

                // Ends with a separator, as the AppDomain base directory it falls back to when no .exe
                // assembly is loaded, so the file name that follows the placeholder joins it.
                if (string.IsNullOrEmpty(startupFolder))
                {
                    startupFolder = AppDomain.CurrentDomain.BaseDirectory;
                }

                return startupFolder;
            }
        }

        /// <summary>
        /// Never returns false: a missing file throws, so callers get either true or an exception.
        /// </summary>
        internal static bool VerifyLocation(string path)
        {
            if (!File.Exists(path))
            {
                throw new Exception("AutoSalesService could not find database location: \n" + path);
            }
            return true;
        }

        internal static string PrepareConnection(string connection)
        {
            DebugManager.LogTrace("AutoSalesService preparing database connection...");

            // When neither placeholder occurs, replacing "~/" leaves the string unchanged.
            var prefix = "~/";
            if (connection.Contains("~/"))
            {
                prefix = "~/";
            }
            else if (connection.Contains("|DataDirectory|"))
            {
                prefix = "|DataDirectory|";
            }
            connection = connection.Replace(prefix, StartupFolder);

            // Example: "Data Source=|DataDirectory|db.sdf;Pooling=True;Read Only=True" with
            // startup folder X:\app\ gives the path X:\app\db.sdf. Only that exact suffix is
            // removed, so any other options remain part of the checked path.
            var dbPath = connection.Replace("Data Source=", "");
            dbPath = dbPath.Replace(";Pooling=True;Read Only=True", "");

            VerifyLocation(dbPath);
            DebugManager.LogTrace("AutoSalesService preparing database connection completed");
            return connection;
        }
    }
}
