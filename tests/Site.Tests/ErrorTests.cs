/*
 * Checks the Production error paths. An unknown URL, an exception thrown while handling a request
 * and a failed start each yield an error status, and the first two show the not-found page. Bare
 * host names are redirected to their www form.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Xunit;

namespace Site.Tests {
    public class ErrorTests : IClassFixture<SiteFactory> {
        private readonly SiteFactory _factory;

        public ErrorTests (SiteFactory factory) {
            _factory = factory;
        }

        [Fact]
        public async Task UnknownUrlShowsNotFoundWithStatus404 () {
            var response = await _factory.CreateClient ().GetAsync ("/no-such-page");

            Assert.Equal (404, (int) response.StatusCode);
            Assert.Contains ("<h1>Page not found</h1>", await response.Content.ReadAsStringAsync ());
        }

        [Fact]
        public async Task UnhandledExceptionShowsNotFoundWithStatus500 () {
            // Two projects with one Id make SingleOrDefault throw.
            var factory = _factory.WithPortfolioData ("[{\"Id\": \"twin\"}, {\"Id\": \"twin\"}]");

            // Only the status separates this case from an unknown URL: the same page, but 500
            // instead of 404.
            var response = await factory.CreateClient ().GetAsync ("/portfolio/twin");

            Assert.Equal (500, (int) response.StatusCode);
            Assert.Contains ("<h1>Page not found</h1>", await response.Content.ReadAsStringAsync ());
        }

        [Fact]
        public async Task FailedStartupHidesItsException () {
            // A MediaVersion that is not a number makes Startup.ConfigureAppSettings throw.
            var factory = _factory.WithWebHostBuilder (builder => builder.ConfigureAppConfiguration (config =>
                config.AddInMemoryCollection (new Dictionary<string, string> { ["AppSettings:MediaVersion"] = "x" })));

            var response = await factory.CreateClient ().GetAsync ("/");

            Assert.Equal (500, (int) response.StatusCode);
            // The setting's name would appear in the exception text, so its absence shows the
            // exception is kept out of the body.
            Assert.DoesNotContain ("AppSettings:MediaVersion", await response.Content.ReadAsStringAsync ());
        }

        [Theory]
        [InlineData ("example.com", 301, "http://www.example.com/about?x=1")]
        [InlineData ("localhost", 200, null)]
        [InlineData ("www.example.com", 200, null)]
        public async Task BareHostIsRedirectedToItsWwwForm (string host, int status, string location) {
            // Redirects are not followed, so the 301 and its Location header stay visible.
            var client = _factory.CreateClient (new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            var request = new HttpRequestMessage (HttpMethod.Get, "/about?x=1");
            request.Headers.Host = host;

            var response = await client.SendAsync (request);

            // A bare host gets a 301 to the www host with path and query kept, while localhost and
            // the www host are served as they are, with no Location.
            Assert.Equal (status, (int) response.StatusCode);
            Assert.Equal (location, response.Headers.Location?.ToString ());
        }
    }
}
