/*
 * Plain string property bag for a portfolio item with no behaviour of its own; every property
 * starts as null, and nothing here validates or fills them.
 */
namespace CalleLio.Models {
    public class PortfolioModel {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Category { get; set; }
        public string Frontend { get; set; }
        public string Backend { get; set; }
        public string Database { get; set; }
        public string ThirdPartyTools { get; set; }
        public string Architecture { get; set; }
        public string Domain { get; set; }

        public string PartialViewName { get; set; }
        public string PrevUrl { get; set; }
        public string NextUrl { get; set; }
    }
}
