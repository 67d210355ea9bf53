/*
 * Maps fixed URLs under /why-us to static views, each answering only GET and sending a
 * Cache-Control max-age of Constants.CacheDuration seconds. The routes start with "/", so they are
 * absolute.
 */
using CalleLio.Utilities;
using Microsoft.AspNetCore.Mvc;

namespace CalleLio.Controllers
{
    public class WhyUsController : Controller
    {
        [HttpGet("/why-us")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult Index()
        {
            return View();
        }

        [HttpGet("/why-us/we-listen")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult WeListen()
        {
            // View() resolves the view from the action name, so this renders WeListen whatever the
            // URL slug is.
            return View();
        }

        [HttpGet("/why-us/we-know-technology")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult WeKnowTechnology()
        {
            return View();
        }

        [HttpGet("/why-us/highly-dedicated")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult HighlyDedicated()
        {
            return View();
        }

        [HttpGet("/why-us/fairly-priced")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult FairlyPriced()
        {
            return View();
        }

        [HttpGet("/why-us/honest-delivery")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult HonestDelivery()
        {
            return View();
        }
    }
}
