/*
 * Process-wide static settings, set by Startup.ConfigureAppSettings and read by the URL builders
 * and the email sender; before that runs, strings are null and numbers zero.
 */
namespace CalleLio.Utilities {
    public class AppSettings {
        public static string AppBaseUrl { get; set; }
        public static string CdnBaseUrl { get; set; }
        public static long MediaVersion { get; set; }

        public static string SmtpHost { get; set; }
        public static int SmtpPort { get; set; }
        public static string SendGridKey { get; set; }
        public static string SendGridHost { get; set; }
        public static string SmtpSenderName { get; set; }
        public static string SmtpSenderEmail { get; set; }
    }
}
