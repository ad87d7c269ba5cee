/*
 * Sends screen views and events to Tealium. Initialize must run before any tracking call, because
 * it creates the instance those calls use. It optionally enables web view debugging and builds the
 * configuration from configuration service values. That configuration includes a collect dispatch
 * URL carrying the account and profile. The screen and event methods fetch data-layer variables
 * and merge extra string parameters over them. They then pass the result to TrackView or
 * TrackEvent, which call Tealium on a thread-pool task.
 */
using CydeRo.Core;
using System.Threading.Tasks;
using System.Collections.Generic;
using Tealium;
using Tealium.Droid;
using Android.Webkit;
using Android.App;
using System.Linq;

namespace CydeRo.UI.Droid
{
    public class TealiumTrackingService : ITealiumTrackingService, IInitializableService
    {
        /// <summary>
        /// When the data contains this key, its value replaces the screen name given to TrackView.
        /// </summary>
        const string ScreenTitleDataKey = "screen_title";
        
        readonly INMAndroidApplicationService _androidApplicationService;
        readonly IConfigurationService _configurationService;
        readonly ITealiumDataLayerService _dataLayerService;
        
        ITealium _tealium;
        
        public TealiumTrackingService(INMAndroidApplicationService androidApplicationService, IConfigurationService configurationService, ITealiumDataLayerService dataLayerService)
        {
            _androidApplicationService = androidApplicationService;
            _configurationService = configurationService;
            _dataLayerService = dataLayerService;
        }

        public void Initialize()
        {
            // Enable web view debugging
            if (_configurationService.UseWebViewRemoteDebugging)
            {
                // This static switch enables remote debugging for every WebView in the app
                // process.
                WebView.SetWebContentsDebuggingEnabled(true);
            }

            var tealiumConfig = new TealiumConfig(_configurationService.TealiumInstanceKey, _configurationService.TealiumAccountName, _configurationService.TealiumProfileName, _configurationService.TealiumEnvironmentName);
            var dispatchUrl = new Java.Lang.StringBuilder();
            dispatchUrl.Append("https://collect.tealiumiq.com/vdata/");
            dispatchUrl.Append("i.gif?");
 
            // The query string becomes tealium_account=<account>&tealium_profile=<profile>, with
            // both values appended exactly as configured.
            dispatchUrl.Append("tealium_account=");
            dispatchUrl.Append(_configurationService.TealiumAccountName);
            dispatchUrl.Append("&");
 
            dispatchUrl.Append("tealium_profile=");
            dispatchUrl.Append(_configurationService.TealiumProfileName);
            
            tealiumConfig.OverrideCollectDispatchUrl = dispatchUrl.ToString();

            var tealiumFactory = new TealiumInstanceFactoryDroid(_androidApplicationService.Application);

            ITealiumInstanceManager tealiumManager = new TealiumInstanceManager(tealiumFactory);
            
            // The one Tealium instance shared by all tracking calls.
            _tealium = tealiumManager.CreateInstance(tealiumConfig);
        }

        public Task TrackView(string screenName, IDictionary<string, object> data)
        {
            return  Task.Run(() =>
            {
                // If the key's value is not a string, the as cast makes the screen name null.
                if(data.ContainsKey(ScreenTitleDataKey))
                {
                    screenName = data[ScreenTitleDataKey] as string;
                }

                // Runs on the thread pool. data must not be null, because ContainsKey is called on
                // it first.
                _tealium.TrackView(screenName, data);
            });
        }

        public Task TrackEvent(string eventTitle, IDictionary<string, object> data)
        {
            return Task.Run(()=>
                {
                    _tealium.TrackEvent(eventTitle, data);
                });
        }

        public async Task TrackScreenView(string screenName, string title, IDictionary<string, string> extraParams = null)
        {
            var data = await _dataLayerService.GetDataLayerVariablesForScreen(screenName, title);
            data = MergeDictionaries(extraParams, data);
            
            // TrackView's task is not awaited. This method completes after the lookup and merge,
            // possibly before the view is sent.
            TrackView(screenName, data);
        }

        public async Task TrackWebsiteScreenView(string screenName, string title, string url)
        {
            var data = await _dataLayerService.GetDataLayerVariablesForScreen(screenName, title, url);
            
            // There are no extra parameters to merge here. The URL only shapes the data-layer
            // lookup.
            TrackView(screenName, data);
        }

        public async Task TrackEventAction(string screenName, string eventName, string eventAction, string eventLabel, IDictionary<string, string> extraParams = null)
        {
            var data = await _dataLayerService.GetDataLayerVariablesForEvent(screenName, eventAction, eventLabel);
            data = MergeDictionaries(extraParams, data);
            
            // Tracked under eventName, while eventAction and eventLabel only shape the data-layer
            // variables. The send is not awaited.
            TrackEvent(eventName, data);
        }

        private IDictionary<string, object> MergeDictionaries(IDictionary<string, string> appendage, IDictionary<string, object> destination)
        {
            // Copying into a new dictionary leaves the data layer service's dictionary unchanged.
            var mergedData = new Dictionary<string, object>(destination);
            
            if(appendage != null && appendage.Count > 0) 
            {
                foreach(var pair in appendage)
                {
                    // Extra parameters overwrite data-layer values when keys collide. For example,
                    // {a:1} merged with {a:"x", b:"y"} gives {a:"x", b:"y"}.
                    mergedData[pair.Key] = pair.Value;
                }
            }
            
            return mergedData;
        }
    }
}
