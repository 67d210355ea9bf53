/*
 * Requests every fixed page over one client and checks for a 200 status, the page's own h1 heading
 * and the shared layout: the versioned logo and the main navigation links. The Services and WhyUs
 * tables map URLs to headings. They are merged into the page list and also checked as links on
 * their index pages.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Site.Tests {
    public class PagesTests : IClassFixture<SiteFactory> {
        private readonly SiteFactory _factory;

        public PagesTests (SiteFactory factory) {
            _factory = factory;
        }

        /// <summary>
        /// Sixteen service pages, each URL mapped to the heading its view must render.
        /// </summary>
        private static readonly Dictionary<string, string> Services = new Dictionary<string, string> {
            ["/services/software-development"] = "Software development",
            ["/services/application-development"] = "Application development",
            ["/services/application-maintenance"] = "Application maintenance",
            ["/services/application-modernization"] = "Application modernization",
            ["/services/testing-and-quality-assurance"] = "Testing and quality assurance",
            ["/services/business-analysis"] = "Business analysis",
            ["/services/ui-and-ux"] = "UI and UX",
            ["/services/dev-ops"] = "DevOps",
            ["/services/artificial-intelligence-and-machine-learning"] = "Artificial intelligence and machine learning",
            ["/services/augmented-reality-and-virtual-reality"] = "Augmented reality and virtual reality",
            ["/services/cloud-solution"] = "Cloud solution",
            ["/services/internet-of-things"] = "Internet of things",
            ["/services/data-management"] = "Data management",
            ["/services/it-strategy-and-consulting"] = "IT strategy and consulting",
            ["/services/it-security"] = "IT security",
            ["/services/it-staff-augmentation"] = "IT staff augmentation",
        };

        /// <summary>
        /// Five pages under /why-us, mapped the same way.
        /// </summary>
        private static readonly Dictionary<string, string> WhyUs = new Dictionary<string, string> {
            ["/why-us/we-listen"] = "We listen",
            ["/why-us/we-know-technology"] = "We know technology",
            ["/why-us/highly-dedicated"] = "Highly dedicated",
            ["/why-us/fairly-priced"] = "Fairly priced",
            ["/why-us/honest-delivery"] = "Honest delivery",
        };

        [Fact]
        public async Task EveryPageRendersItsOwnViewInTheLayout () {
            var pages = new Dictionary<string, string> {
                ["/"] = "We make creativity happen",
                ["/about"] = "About us",
                ["/home/comingsoon"] = "Coming soon",
                ["/services"] = "Services",
                ["/why-us"] = "Why us",
            };
            // The indexer is used rather than Add, so a URL in both tables would overwrite its
            // entry instead of throwing.
            foreach (var page in Services.Concat (WhyUs)) {
                pages[page.Key] = page.Value;
            }
            var client = _factory.CreateClient ();

            foreach (var page in pages) {
                var response = await client.GetAsync (page.Key);
                var html = await response.Content.ReadAsStringAsync ();

                // Assert.True with the URL as its message names the failing page, which a plain
                // status comparison would not.
                Assert.True (200 == (int) response.StatusCode, page.Key);
                Assert.Contains ($"<h1>{page.Value}</h1>", html);
                // Only the ?v= prefix is checked, so the version value itself can change without
                // breaking the test.
                Assert.Contains ("/media/logo-m.webp?v=", html);
                // These are substring matches anywhere in the page, so they show that each link is
                // present, not where it sits.
                foreach (var link in new[] { "/about", "/why-us", "/services", "/portfolio", "//twitter.com/callelio" }) {
                    Assert.Contains (link, html);
                }
            }

            // Each index page must link every detail URL in its table.
            var services = await client.GetStringAsync ("/services");
            Assert.All (Services.Keys, url => Assert.Contains (url, services));
            var whyUs = await client.GetStringAsync ("/why-us");
            Assert.All (WhyUs.Keys, url => Assert.Contains (url, whyUs));
        }
    }
}
