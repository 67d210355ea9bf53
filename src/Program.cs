using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;

namespace CalleLio {
    /// <summary>
    /// Hosts the site with the default builder, so settings come from appsettings, environment
    /// variables and command-line arguments.
    /// </summary>
    public class Program {
        public static void Main (string[] args) {
            CreateWebHostBuilder (args).Build ().Run ();
        }

        /// <summary>
        /// Captured startup errors make a failed startup answer with an error page instead of a
        /// bare process exit; the page shows the exception in the Development environment only.
        /// </summary>
        public static IWebHostBuilder CreateWebHostBuilder (string[] args) =>
            WebHost.CreateDefaultBuilder (args)
            .UseSetting ("detailedErrors", "false")
            .CaptureStartupErrors (true)
            .UseStartup<Startup> ();
    }
}
