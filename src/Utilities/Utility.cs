/*
 * Builds portfolio page and image URLs from the AppSettings base URLs, and appends timestamped
 * lines to a per-day log file.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace CalleLio.Utilities {
    public class Utility {

        #region "Portfolio"

        /// <summary>
        /// A key of web gives AppBaseUrl plus portfolio/web; the key is inserted unescaped.
        /// </summary>
        public static string GetPortfolioUrl (string key) {
            return AppSettings.AppBaseUrl + "portfolio/" + key;
        }

        public static string GetPortfolioThumbnailUrl (string key) {
            return $"{AppSettings.CdnBaseUrl}portfolio/{key}/thumbnail.webp?v={AppSettings.MediaVersion}";
        }

        public static string GetPortfolioBannerUrl (string key) {
            return $"{AppSettings.CdnBaseUrl}portfolio/{key}/banner.webp?v={AppSettings.MediaVersion}";
        }

        #endregion

        #region "Write logFile"

        public static async Task WriteLogAsync (string basePath, string message) {
            // Logs live in a logs folder under basePath, created on first use.
            var logDirectory = $"{basePath}{Path.DirectorySeparatorChar}logs{Path.DirectorySeparatorChar}";
            if (!Directory.Exists (logDirectory)) {
                Directory.CreateDirectory (logDirectory);
            }
            // One file per local day, named log_ plus month, day and four-digit year.
            var logFilePath = $"{logDirectory}log_{ DateTime.Now.ToString ("MMddyyyy").Replace ("/", "")}.txt";
            if (!File.Exists (logFilePath)) {
                File.Create (logFilePath).Dispose ();
            }

            // Each call appends one line prefixed with a 12-hour local timestamp and AM or PM.
            using (var sw = File.AppendText (logFilePath)) {
                await sw.WriteLineAsync ($"[{ DateTime.Now:MM/dd/yyyy hh:mm:ss tt}]: {message}");
                await sw.FlushAsync ();
            }
        }

        #endregion

    }
}
