/*
 * Holds one raw scan hit as plain settable data; RecipeScanProcessService reads only its Oids.
 */
using System.Collections.Generic;

namespace CydeRo.Core
{
    public class RecipeScanResult
    {
        public string Id { get; set; }
        public string ImageSHA1 { get; set; }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string ResponseTarget { get; set; }
        public string ResponseContent { get; set; }
        public string ThumbnailUrl { get; set; }
        /// <summary>
        /// Each entry serves as both a search term and an accepted recipe Id when results are
        /// matched.
        /// </summary>
        public IList<string> Oids { get; set; }
    }
}
