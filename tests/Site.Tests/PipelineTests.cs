/*
 * Checks the headers the pipeline puts on responses. Static media is cached publicly for 86400
 * seconds (24 × 3600). Pages are cached for 20 seconds and gzip-compressed when asked, and their
 * HTML is minified.
 */
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests {
    public class PipelineTests : IClassFixture<SiteFactory> {
        private readonly SiteFactory _factory;

        public PipelineTests (SiteFactory factory) {
            _factory = factory;
        }

        [Fact]
        public async Task StaticFileIsCachedForOneDay () {
            var response = await _factory.CreateClient ().GetAsync ("/media/logo-m.webp");

            Assert.Equal (200, (int) response.StatusCode);
            // Removing ", " makes the check independent of how the directives are separated.
            Assert.Equal ("public,max-age=86400", response.Headers.CacheControl.ToString ().Replace (", ", ","));
        }

        [Fact]
        public async Task PagesAreCachedCompressedAndMinified () {
            var request = new HttpRequestMessage (HttpMethod.Get, "/about");
            request.Headers.Add ("Accept-Encoding", "gzip");

            var response = await _factory.CreateClient ().SendAsync (request);

            Assert.Equal ("public, max-age=20", response.Headers.CacheControl.ToString ());
            Assert.Equal ("gzip", Assert.Single (response.Content.Headers.ContentEncoding));
            // The body arrives still gzip-encoded, as the header check shows, so it is unzipped
            // here. The unquoted attributes and missing whitespace in the expected prefix show the
            // markup was minified.
            using var html = new StreamReader (new GZipStream (await response.Content.ReadAsStreamAsync (), CompressionMode.Decompress));
            Assert.StartsWith ("<!DOCTYPE html><html lang=en><head><meta charset=utf-8>", await html.ReadToEndAsync ());
        }
    }
}
