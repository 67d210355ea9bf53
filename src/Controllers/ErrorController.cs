/*
 * Renders the same 404 view for every error route, whatever status code arrives in the id segment.
 */
using System;
using CalleLio.Models;
using CalleLio.Utilities;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;

namespace CalleLio.Controllers {
    public class ErrorController : Controller {
        [Route ("error/{id}")]
        public IActionResult Index (int id) {
            return View (Constants.ViewError404);
        }
    }
}
