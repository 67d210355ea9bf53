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
    }
}
