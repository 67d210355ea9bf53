/*
 * Serves the portfolio overview and single-item pages from a JSON file under the web root. Both
 * actions go through GetPortfoliosAsync, which keeps the raw file text in the memory cache and
 * deserializes it anew on every call, so each request gets its own list. A missing or unparsable
 * file comes back as null, which the actions turn into the shared 404 view.
 */
using CalleLio.Helpers;
using CalleLio.Models;
using CalleLio.Utilities;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace CalleLio.Controllers
{
    public class PortfolioController : Controller
    {
        private readonly IHostingEnvironment _environment;
        private readonly IMemoryCache _memoryCache;

        public PortfolioController(IHostingEnvironment environment, IMemoryCache memoryCache)
        {
            _environment = environment;
            _memoryCache = memoryCache;
        }

        [HttpGet]
        [ResponseCache(Duration = Constants.CacheDuration)]
        public async Task<IActionResult> Index()
        {
            var portfolios = await GetPortfoliosAsync();
            if (portfolios == null)
            {
                return View(Constants.ViewError404);
            }

            return View(portfolios);
        }

        [HttpGet]
        [Route("portfolio/{key}")]
        [ResponseCache(Duration = Constants.CacheDuration, VaryByQueryKeys = new[] { "key" })]
        public async Task<IActionResult> Details(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return View(Constants.ViewError404);
            }

            var portfolios = await GetPortfoliosAsync();
            if (portfolios == null)
            {
                return View(Constants.ViewError404);
            }

            // Ids match by case-sensitive ordinal equality, and SingleOrDefault throws if two
            // entries share the key.
            var portfolio = portfolios.SingleOrDefault(x => x.Id == key);
            if (portfolio == null)
            {
                return View(Constants.ViewError404);
            }

            // Neighbours wrap around: with three items, index 0 gets prev = index 2 and next =
            // index 1, index 2 gets next = index 0, and a single item links to itself both ways.
            int total = portfolios.Count;
            int currentIndex = portfolios.IndexOf(portfolio);
            string prevId = currentIndex > 0 ? portfolios[currentIndex - 1].Id : portfolios[total - 1].Id;
            string nextId = (total > currentIndex + 1) ? portfolios[currentIndex + 1].Id : portfolios[0].Id;

            // These writes change only this request's deserialized copy, never the cached text.
            portfolio.PrevUrl = Utility.GetPortfolioUrl(prevId);
            portfolio.NextUrl = Utility.GetPortfolioUrl(nextId);

            return View(portfolio);
        }

        private async Task<List<PortfolioModel>> GetPortfoliosAsync()
        {
            string data = CacheHelper.GetItem(_memoryCache, Constants.CacheKeys.PortfolioData);
            if (data == null)
            {
                string path = $"{_environment.WebRootPath}{Path.DirectorySeparatorChar}data{Path.DirectorySeparatorChar}portfolio.json";
                // A missing file is not cached, so each later request checks the disk again.
                if (!System.IO.File.Exists(path))
                {
                    return null;
                }

                data = await System.IO.File.ReadAllTextAsync(path);
                CacheHelper.SetItem(_memoryCache, Constants.CacheKeys.PortfolioData, data);
            }

            List<PortfolioModel> portfolios;
            try
            {
                portfolios = JsonConvert.DeserializeObject<List<PortfolioModel>>(data);
            }
            catch (Exception ex)
            {
                // The unparsable text stays cached, so later calls keep logging and returning null
                // until that cache entry goes away.
                await Utility.WriteLogAsync(_environment.WebRootPath, ex.ToString());
                return null;
            }

            return portfolios;
        }
    }
}
