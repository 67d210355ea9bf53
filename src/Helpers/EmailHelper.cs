using CalleLio.Utilities;
using SendGrid;
using SendGrid.Helpers.Mail;
using System.Threading.Tasks;

namespace CalleLio.Helpers {
    /// <summary>
    /// Sends mail through SendGrid using the key and sender from AppSettings.
    /// </summary>
    public class EmailHelper {
        private static async Task<Response> SendAsync (SendGridMessage message) {
            // A new client per message; the key is read at call time, so it must be set before
            // sending. An empty SendGridHost keeps SendGrid's own host.
            var host = string.IsNullOrEmpty (AppSettings.SendGridHost) ? null : AppSettings.SendGridHost;
            var client = new SendGridClient (AppSettings.SendGridKey, host);
            return await client.SendEmailAsync (message);
        }

        /// <summary>
        /// Sends one HTML message to a single recipient and returns the SendGrid response without
        /// checking its status.
        /// </summary>
        public static async Task<Response> SendAsync (string email, string subject, string mailBody) {
            var message = new SendGridMessage ();
            message.SetFrom (AppSettings.SmtpSenderEmail, AppSettings.SmtpSenderName);
            message.AddTo (email);
            message.Subject = subject;
            message.HtmlContent = mailBody;
            return await SendAsync (message);
        }

    }
}
