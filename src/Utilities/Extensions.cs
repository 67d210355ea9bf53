/*
 * Controller and ModelState helpers. SetResponse puts a message in ViewBag for the current view
 * or, with nextPage, in TempData so it survives a redirect; the two-part overload joins title and
 * content with a pipe, so Done and Saved become Done|Saved. GetErrorList flattens every error
 * message across all model-state entries.
 */
using CalleLio.Utilities;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System.Collections.Generic;
using System.Linq;

namespace CalleLio.Utilities {
    public static class Extensions {
        public static void SetResponse (this Controller controller, string content, bool nextPage = false) {
            if (!nextPage) {
                controller.ViewBag.Response = content;
            } else {
                controller.TempData["Response"] = content;
            }
        }

        public static void SetResponse (this Controller controller, string title, string content, bool nextPage = false) {
            if (!nextPage) {
                controller.ViewBag.Response = title + "|" + content;
            } else {
                controller.TempData["Response"] = title + "|" + content;
            }
        }

        public static IEnumerable<string> GetErrorList (this ModelStateDictionary modelState) {
            return modelState.Values.SelectMany (x => x.Errors.Select (y => y.ErrorMessage));
        }
    }
}
