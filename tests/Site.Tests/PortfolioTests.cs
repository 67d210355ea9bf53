/*
 * Checks the portfolio list and detail pages against data/portfolio.json in the web root. Through
 * WithPortfolioData hosts over temporary web roots, it also checks what happens when that file is
 * missing, malformed or empty. Detail pages link their neighbours in list order and wrap around at
 * both ends.
 */
using System.IO;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Site.Tests {
    public class PortfolioTests : IClassFixture<SiteFactory> {
        private readonly SiteFactory _factory;

        public PortfolioTests (SiteFactory factory) {
            _factory = factory;
        }

        [Fact]
        public async Task ListShowsEveryProject () {
            var html = await _factory.CreateClient ().GetStringAsync ("/portfolio");

            Assert.Contains ("<h2>Clinic booking</h2>", html);
            Assert.Contains ("<h2>Fleet tracker</h2>", html);
            Assert.Contains ("<h2>Online store</h2>", html);
            Assert.Contains ("/media/portfolio/fleet-tracker/thumbnail.webp?v=", html);
            Assert.Contains ("href=/portfolio/fleet-tracker", html);
        }

        [Fact]
        public async Task DetailsLinkNeighboursAroundTheList () {
            var client = _factory.CreateClient ();

            var first = await client.GetStringAsync ("/portfolio/clinic-booking");
            Assert.Contains ("<h1>Clinic booking</h1>", first);
            Assert.Contains ("/media/portfolio/clinic-booking/banner.webp?v=", first);
            Assert.Contains ("An appointment booking system", first);
            // With the list order clinic-booking, fleet-tracker, online-store, the first project's
            // previous link wraps to the last and its next link is the second.
            Assert.Contains ("<a href=/portfolio/online-store>Previous project</a> <a href=/portfolio/fleet-tracker>Next project</a>", first);

            var last = await client.GetStringAsync ("/portfolio/online-store");
            // The last project's next link wraps back to the first.
            Assert.Contains ("<a href=/portfolio/fleet-tracker>Previous project</a> <a href=/portfolio/clinic-booking>Next project</a>", last);
        }

        [Fact]
        public async Task UnknownKeyShowsNotFound () {
            Assert.Contains ("<h1>Page not found</h1>", await _factory.CreateClient ().GetStringAsync ("/portfolio/nope"));
        }

        [Fact]
        public async Task DataTextIsCachedOnceFoundAndAMissingFileIsNot () {
            var factory = _factory.WithPortfolioData (null);
            var client = factory.CreateClient ();
            // no-cache asks that a stored response not be served, so each GET below renders again
            // from what the data lookup returns now.
            client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
            var data = Path.Combine (factory.Services.GetRequiredService<IWebHostEnvironment> ().WebRootPath, "data");

            Assert.Contains ("<h1>Page not found</h1>", await client.GetStringAsync ("/portfolio"));
            Directory.CreateDirectory (data);
            File.WriteAllText (Path.Combine (data, "portfolio.json"), "[]");
            // The newly written file is found on the next request, so the earlier missing file was
            // not remembered.
            Assert.Contains ("<h1>Portfolio</h1><ul></ul>", await client.GetStringAsync ("/portfolio"));
            File.WriteAllText (Path.Combine (data, "portfolio.json"), "[{\"Id\": \"new\", \"Title\": \"New\"}]");
            // The new project does not appear, so the text read at the previous step is kept and
            // the file is not read again.
            Assert.Contains ("<h1>Portfolio</h1><ul></ul>", await client.GetStringAsync ("/portfolio"));
        }

        /// <summary>
        /// Missing file: not found, nothing logged. Truncated JSON: not found and one log file.
        /// Empty array: an empty list and no log.
        /// </summary>
        [Theory]
        [InlineData (null, "<h1>Page not found</h1>", false)]
        [InlineData ("[{\"Id\": ", "<h1>Page not found</h1>", true)]
        [InlineData ("[]", "<h1>Portfolio</h1><ul></ul>", false)]
        public async Task DataFileThatIsMissingMalformedOrEmpty (string json, string shown, bool logged) {
            var factory = _factory.WithPortfolioData (json);

            Assert.Contains (shown, await factory.CreateClient ().GetStringAsync ("/portfolio"));
            var logs = Path.Combine (factory.Services.GetRequiredService<IWebHostEnvironment> ().WebRootPath, "logs");
            // True only when the logs folder under this host's own web root exists and holds
            // exactly one file.
            Assert.Equal (logged, Directory.Exists (logs) && Directory.GetFiles (logs).Length == 1);
        }
    }
}
