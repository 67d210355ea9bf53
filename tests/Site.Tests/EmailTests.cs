/*
 * Starts the mail API from MailApi.Build on a free loopback port, points the site's static
 * AppSettings.SendGridHost at it and sends through EmailHelper. With the configured key, the
 * message lands as one JSON file in a fresh outbox; with another key, the API answers 401 and
 * writes nothing.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using CalleLio.Helpers;
using CalleLio.Utilities;
using SendGridStub;
using Xunit;

namespace Site.Tests {
    public class EmailTests : IClassFixture<SiteFactory> {
        private readonly SiteFactory _factory;

        public EmailTests (SiteFactory factory) {
            _factory = factory;
        }

        [Fact]
        public async Task SendAsyncDeliversThroughTheMailApiWithTheRightKeyOnly () {
            _ = _factory.Services; // the site's start fills AppSettings from src/appsettings.json
            var key = AppSettings.SendGridKey;
            var outbox = Directory.CreateTempSubdirectory ().FullName;
            // Port 0 lets the system choose a free port, so Urls holds the real address only after
            // StartAsync.
            await using var mailApi = MailApi.Build (new[] { "--urls", "http://127.0.0.1:0", "--Key", key, "--Outbox", outbox });
            await mailApi.StartAsync ();
            AppSettings.SendGridHost = mailApi.Urls.Single ();
            try {
                var response = await EmailHelper.SendAsync ("ann@example.com", "Your message", "<p>Thank you</p>");

                Assert.Equal (202, (int) response.StatusCode);
                var stored = JsonNode.Parse (File.ReadAllText (Assert.Single (Directory.GetFiles (outbox))));
                Assert.Equal (AppSettings.SmtpSenderEmail, (string) stored["from"]);
                Assert.Equal ("ann@example.com", (string) stored["to"][0]);
                Assert.Equal ("Your message", (string) stored["subject"]);
                Assert.Equal ("<p>Thank you</p>", (string) stored["html"]);

                AppSettings.SendGridKey = "another-key";
                response = await EmailHelper.SendAsync ("ann@example.com", "Your message", "<p>Thank you</p>");

                Assert.Equal (401, (int) response.StatusCode);
                // Still one file, so the refused send added none.
                Assert.Single (Directory.GetFiles (outbox));
            } finally {
                // Restores the shared static settings, so later tests, which run one at a time,
                // see the configured key and no override host.
                AppSettings.SendGridKey = key;
                AppSettings.SendGridHost = null;
                await mailApi.StopAsync ();
            }
        }
    }
}
