/*
 * Drives the contact form through the test host: it reads the home page for the antiforgery token,
 * posts the form, and checks the page shown after the redirect home and the day's log file.
 * SetResponse and GetErrorList are also checked directly, without a host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using CalleLio.Controllers;
using CalleLio.Utilities;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Site.Tests {
    public class ContactTests : IClassFixture<SiteFactory> {
        private readonly SiteFactory _factory;

        public ContactTests (SiteFactory factory) {
            _factory = factory;
        }

        /// <summary>
        /// Built from the host's content root and the local date as month, day and four-digit year,
        /// so a run that crosses midnight compares line counts from two different files.
        /// </summary>
        private string LogFile => Path.Combine (_factory.Services.GetRequiredService<IWebHostEnvironment> ().ContentRootPath, "logs", $"log_{DateTime.Now:MMddyyyy}.txt");

        /// <summary>
        /// Zero when nothing has been logged today, so a first valid post still compares 0 with 1.
        /// </summary>
        private int LogLines => File.Exists (LogFile) ? File.ReadAllLines (LogFile).Length : 0;

        private static async Task<string> PostAsync (HttpClient client, string name) {
            var form = await client.GetStringAsync ("/");
            // \W+ skips the quotes, spaces and equals signs between the words, and the optional
            // quote also lets an unquoted value in minified markup match.
            var token = Regex.Match (form, @"__RequestVerificationToken\W+type\W+hidden\W+value=""?([\w-]+)").Groups[1].Value;
            var response = await client.PostAsync ("/home/contact", new FormUrlEncodedContent (new Dictionary<string, string> {
                ["Name"] = name,
                ["Email"] = "ann@example.com",
                ["Phone"] = "555 0100",
                ["Subject"] = "A question",
                ["Message"] = "Hello there",
                ["__RequestVerificationToken"] = token,
            }));
            // The client follows the redirect, so a final path of "/" shows that the post, valid
            // or not, ended back on the home page.
            Assert.Equal ("/", response.RequestMessage.RequestUri.AbsolutePath);
            return await response.Content.ReadAsStringAsync ();
        }

        [Fact]
        public async Task ValidContactIsLoggedAndThanked () {
            var client = _factory.CreateClient ();
            var before = LogLines;

            var page = await PostAsync (client, "Ann Tester");

            Assert.Contains ("thank you for writing to us!<br>", page);
            var lines = File.ReadAllLines (LogFile);
            Assert.Equal (before + 1, lines.Length);
            // EndsWith leaves room for any prefix before the JSON on the line; the fields must
            // appear in exactly this order with these values.
            Assert.EndsWith ("{\"Name\":\"Ann Tester\",\"Email\":\"ann@example.com\",\"Phone\":\"555 0100\",\"Subject\":\"A question\",\"Message\":\"Hello there\"}", lines[^1]);
            // The message is read once.
            Assert.DoesNotContain ("thank you", await client.GetStringAsync ("/"));
        }

        [Fact]
        public async Task InvalidContactShowsErrorAndLogsNothing () {
            var before = LogLines;

            // An empty name must fail validation, so the error text is shown and the log keeps its
            // line count.
            var page = await PostAsync (_factory.CreateClient (), "");

            Assert.Contains ("Something went wrong", page);
            Assert.Equal (before, LogLines);
        }

        [Fact]
        public async Task ContactWithoutTokenIsRefused () {
            var response = await _factory.CreateClient ().PostAsync ("/home/contact", new FormUrlEncodedContent (new Dictionary<string, string> { ["Name"] = "Ann" }));

            Assert.Equal (400, (int) response.StatusCode);
        }

        [Fact]
        public void SetResponseJoinsTitleAndContent () {
            var controller = new HomeController (null);

            controller.SetResponse ("Thanks", "We got your message");

            // Title and content are joined by a single pipe into one ViewBag string.
            Assert.Equal ("Thanks|We got your message", (string) controller.ViewBag.Response);
        }

        [Fact]
        public void GetErrorListFlattensAllFieldErrors () {
            var state = new ModelStateDictionary ();
            state.AddModelError ("Name", "name missing");
            state.AddModelError ("Email", "bad email");
            state.AddModelError ("Email", "too long");

            // The errors come out flat, field by field, in the order they were added.
            Assert.Equal (new[] { "name missing", "bad email", "too long" }, state.GetErrorList ());
        }
    }
}
