/*
 * Registers services and builds the request pipeline, then copies the AppSettings configuration
 * section into the static AppSettings class. Requests pass through error handling, the www
 * redirect, static files with a one-day cache header, response caching, compression, HTML
 * minification and finally MVC conventional routing. Settings are filled at the end of Configure,
 * so code reading AppSettings relies on Configure having run.
 */
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.StaticFiles;
using WebMarkupMin.Core;
using WebMarkupMin.AspNetCoreLatest;
using Microsoft.Extensions.Configuration;
using CalleLio.Utilities;
using Microsoft.AspNetCore.ResponseCompression;
using Microsoft.AspNetCore.Rewrite;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;

namespace CalleLio {
    public class Startup {
        public Startup (IConfiguration configuration) {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices (IServiceCollection services) {
            services.AddResponseCaching ();
            services.AddMemoryCache ();
            // Only responses with one of these MIME types are compressed, and the list includes
            // image and font types besides text.
            services.AddResponseCompression (options => {
                options.MimeTypes = new [] { "text/plain", "text/css", "application/javascript", "text/html", "application/xml", "text/xml", "application/json", "text/json", "image/png", "image/jpg", "image/jpeg", "image/gif", "image/svg+xml", "application/vnd.ms-fontobject", "application/x-font-opentype", "application/x-font-truetype", "application/font-woff", "font/woff2" };
            });

            services
                .AddWebMarkupMin ()
                .AddHtmlMinification (options => {
                    // Redundant attributes are kept, while http: and https: prefixes are stripped
                    // from attribute URLs, leaving protocol-relative links.
                    options.MinificationSettings.RemoveRedundantAttributes = false;
                    options.MinificationSettings.RemoveHttpProtocolFromAttributes = true;
                    options.MinificationSettings.RemoveHttpsProtocolFromAttributes = true;
                });
            // Endpoint routing is turned off so the UseMvc route table below works.
            services.AddMvc (options => options.EnableEndpointRouting = false);
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure (IApplicationBuilder app, IHostingEnvironment env) {
            if (env.IsDevelopment ()) {
                app.UseDeveloperExceptionPage ();
            } else {
                // Outside Development, unhandled exceptions re-run the pipeline at /error/500,
                // which ErrorController answers with the 404 view.
                app.UseExceptionHandler ("/error/500");
                app.UseHsts ();
            }
            // Error statuses re-execute as /error/{code}, which ErrorController renders, keeping
            // the status.
            app.UseStatusCodePagesWithReExecute ("/error/{0}");
            // The www redirect comes before static files, so static requests on a bare host are
            // redirected too.
            app.UseRewriter (new RewriteOptions ().Add (new RedirectToWwwRule ()));

            app.UseStaticFiles (new StaticFileOptions () {
                OnPrepareResponse = ctx => {
                    // Static files get max-age 86400, one day in seconds.
                    ctx.Context.Response.Headers["Cache-Control"] = "public,max-age=" + (int) TimeSpan.FromDays (1).TotalSeconds;
                }
            });
            app.UseResponseCaching ();
            app.UseResponseCompression ();
            app.UseWebMarkupMin ();
            app.UseMvc (routes => {
                routes.MapRoute (
                    name: "default",
                    template: "{controller=home}/{action=index}/{id?}");
            });

            // Runs during startup, after the pipeline is built and before any request is served.
            ConfigureAppSettings ();
        }

        private void ConfigureAppSettings () {
            var section = Configuration.GetSection ("AppSettings");

            AppSettings.AppBaseUrl = section.GetValue<string> ("AppBaseUrl");
            AppSettings.CdnBaseUrl = section.GetValue<string> ("CdnBaseUrl");
            // A missing MediaVersion key gives 0, and missing string keys give null.
            AppSettings.MediaVersion = section.GetValue<long> ("MediaVersion");

            AppSettings.SmtpSenderEmail = section.GetValue<string> ("SmtpSenderEmail");
            AppSettings.SmtpSenderName = section.GetValue<string> ("SmtpSenderName");
            AppSettings.SmtpHost = section.GetValue<string> ("SmtpHost");
            AppSettings.SmtpPort = section.GetValue<int> ("SmtpPort");
            AppSettings.SendGridKey = section.GetValue<string> ("SendGridKey");
            AppSettings.SendGridHost = section.GetValue<string> ("SendGridHost");
        }


        public class RedirectToWwwRule : IRule {
            public virtual void ApplyRule (RewriteContext context) {
                var request = context.HttpContext.Request;

                // skip if localhost
                if (request.Host.Host.Equals ("localhost", StringComparison.OrdinalIgnoreCase)) {
                    context.Result = RuleResult.ContinueRules;
                    return;
                }

                // Host.Value includes any port, which is kept in the new host.
                if (request.Host.Value.StartsWith ("www.", StringComparison.OrdinalIgnoreCase)) {
                    context.Result = RuleResult.ContinueRules;
                    return;
                }

                var host = new HostString ("www." + request.Host.Value);
                // Scheme, path base, path and query string are carried over unchanged.
                var absoluteUrl = Microsoft.AspNetCore.Http.Extensions.UriHelper.BuildAbsolute (request.Scheme, host, request.PathBase, request.Path, request.QueryString);
                var response = context.HttpContext.Response;
                // A permanent redirect, so browsers follow the Location header.
                response.StatusCode = StatusCodes.Status301MovedPermanently;
                response.Headers["Location"] = absoluteUrl;
                // EndResponse stops later middleware, so the 301 goes out with an empty body.
                context.Result = RuleResult.EndResponse;
            }
        }
    }
}
