/*
 * Builds dictionaries of data layer variables for analytics. One call covers a screen view, with
 * an optional title and url; the other covers an event, with an action and a label.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    public interface ITealiumDataLayerService
    {
        Task<IDictionary<string, object>> GetDataLayerVariablesForScreen(string screenName, string title = null, string url = null);
        Task<IDictionary<string, object>> GetDataLayerVariablesForEvent(string screenName,
                                                                        string eventAction, 
                                                                        string eventLabel);
    }
}
