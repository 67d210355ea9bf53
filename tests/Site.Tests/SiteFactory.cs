using System.IO;
using CalleLio;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

// AppSettings is static and every host start refills it, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Site.Tests {
    /// <summary>
    /// Hosts the real Startup through Program, as the site runs: Production environment.
    /// </summary>
    public class SiteFactory : WebApplicationFactory<Startup> {
        protected override void ConfigureWebHost (IWebHostBuilder builder) {
            builder.UseEnvironment ("Production");
        }

        /// <summary>
        /// The same host over a web root of the test's own, holding data/portfolio.json when json is given.
        /// </summary>
        public WebApplicationFactory<Startup> WithPortfolioData (string json) {
            var webRoot = Directory.CreateTempSubdirectory ().FullName;
            if (json != null) {
                Directory.CreateDirectory (Path.Combine (webRoot, "data"));
                File.WriteAllText (Path.Combine (webRoot, "data", "portfolio.json"), json);
            }
            return WithWebHostBuilder (builder => builder.UseWebRoot (webRoot));
        }
    }
}
