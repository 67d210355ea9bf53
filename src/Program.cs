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
        /// Detailed errors and captured startup errors make a failed startup show its exception
        /// instead of a bare process exit.
        /// </summary>
        public static IWebHostBuilder CreateWebHostBuilder (string[] args) =>
            WebHost.CreateDefaultBuilder (args)
            .UseSetting ("detailedErrors", "true")
            .CaptureStartupErrors (true)
            .UseStartup<Startup> ();
    }
}
