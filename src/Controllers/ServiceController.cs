/*
 * Maps fixed URLs under /services to static views that take no model and share no state. Every
 * action answers only GET on its own attribute route, and ResponseCache makes each response send a
 * Cache-Control header with a max-age of Constants.CacheDuration seconds. Because each route
 * starts with "/", it is absolute and ignores any controller-level route prefix.
 */
using CalleLio.Utilities;
using Microsoft.AspNetCore.Mvc;

namespace CalleLio.Controllers
{
    public class ServiceController : Controller
    {
        /// <summary>
        /// The bare path renders the Index view, the landing page that the other routes sit under.
        /// </summary>
        [HttpGet("/services")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult Index()
        {
            return View();
        }

        [HttpGet("/services/software-development")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult SoftwareDevelopment()
        {
            // View() with no name looks up the view by action name, so this URL renders the
            // SoftwareDevelopment view; renaming the method changes the view file sought but not
            // the URL.
            return View();
        }

        [HttpGet("/services/application-development")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult ApplicationDevelopment()
        {
            return View();
        }

        [HttpGet("/services/application-maintenance")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult ApplicationMaintenance()
        {
            return View();
        }

        [HttpGet("/services/application-modernization")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult ApplicationModernization()
        {
            return View();
        }

        [HttpGet("/services/testing-and-quality-assurance")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult TestingAndQa()
        {
            // The slug and the view name differ here: testing-and-quality-assurance renders the
            // TestingAndQa view.
            return View();
        }

        [HttpGet("/services/business-analysis")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult BusinessAnalysis()
        {
            return View();
        }

        [HttpGet("/services/ui-and-ux")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult UiAndUx()
        {
            return View();
        }

        [HttpGet("/services/dev-ops")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult DevOps()
        {
            return View();
        }

        [HttpGet("/services/artificial-intelligence-and-machine-learning")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult AiAndMl()
        {
            // Likewise the long artificial-intelligence-and-machine-learning slug renders the
            // AiAndMl view.
            return View();
        }

        [HttpGet("/services/augmented-reality-and-virtual-reality")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult ArAndVr()
        {
            // The augmented-reality-and-virtual-reality slug renders the ArAndVr view.
            return View();
        }

        [HttpGet("/services/cloud-solution")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult CloudSolution()
        {
            return View();
        }

        [HttpGet("/services/internet-of-things")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult IoT()
        {
            // The internet-of-things slug renders the IoT view, so this view name and the URL must
            // be changed separately.
            return View();
        }

        [HttpGet("/services/data-management")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult DataManagement()
        {
            return View();
        }

        [HttpGet("/services/it-strategy-and-consulting")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult ItStrategyAndConsulting()
        {
            return View();
        }

        [HttpGet("/services/it-security")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult ItSecurity()
        {
            return View();
        }

        [HttpGet("/services/it-staff-augmentation")]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public IActionResult ItStaffAugmentation()
        {
            // Adding another service page needs a new method with its own route and a matching
            // view.
            return View();
        }
    }
}
