/*
 * Serves the home, about and coming-soon pages and handles the contact form post. Contact
 * validates the bound model, appends the serialized submission to a daily log file under the
 * content root, then stores a thank-you message in TempData and redirects to index, where the next
 * view can read it.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using CalleLio.Helpers;
using CalleLio.Models;
using CalleLio.Utilities;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;

namespace CalleLio.Controllers {

    public class HomeController : Controller {
        private IHostingEnvironment _environment;

        public HomeController (IHostingEnvironment environment) {
            _environment = environment;
        }

        /// <summary>
        /// Index and About carry a Cache-Control lifetime of Constants.CacheDuration seconds, which
        /// the response-caching middleware in Startup also honours.
        /// </summary>
        [HttpGet]
        [ResponseCache (Duration = Constants.CacheDuration)]
        public IActionResult Index () {
            return View ();
        }

        [HttpGet ("about")]
        [ResponseCache (Duration = Constants.CacheDuration)]
        public IActionResult About () {
            return View ();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> Contact ([FromForm] ContactUsModel model) {
            // Invalid input is not logged; the message goes to TempData because ViewBag would not
            // survive the redirect.
            if (!ModelState.IsValid) {
                this.SetResponse ("Something went wrong. Please fill all the required fields and try again.", nextPage : true);
                return RedirectToAction ("index");
            }

            await Utility.WriteLogAsync (_environment.ContentRootPath, JsonConvert.SerializeObject (model));

            var emailMessage = new StringBuilder ("We have received your message and would like to thank you for writing to us!");
            emailMessage.Append ("<br /><br />If your inquiry is urgent, please use the telephone number listed below to talk to one of our staff members. Otherwise, we will reply by email as soon as possible.");
            emailMessage.Append ("<br /><br /><br />Talk to you soon,");
            emailMessage.Append ("<br />CALLELIO Technologies");

            this.SetResponse (emailMessage.ToString (), nextPage : true);

            return RedirectToAction ("index");
        }

        [HttpGet]
        public IActionResult ComingSoon () {
            return View ();
        }
    }
}
