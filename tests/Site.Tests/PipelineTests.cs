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
            Assert.Equal ("public,max-age=86400", response.Headers.CacheControl.ToString ().Replace (", ", ","));
        }
    }
}
