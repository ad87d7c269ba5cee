// Stand-in for the Tealium tag-management tracking SDK for Xamarin (namespaces Tealium and
// Tealium.Droid), which no registry here serves. Nothing is sent anywhere: an instance keeps its
// config and records the last view or event tracked.
using System;
using System.Collections.Generic;

namespace Tealium
{
    public interface ITealium
    {
        TealiumConfig Config { get; }
        void TrackView (string viewName, IDictionary<string, object> data);
        void TrackEvent (string eventName, IDictionary<string, object> data);
    }

    public interface ITealiumInstanceFactory
    {
        ITealium CreateInstance (TealiumConfig config);
    }

    public interface ITealiumInstanceManager
    {
        ITealium CreateInstance (TealiumConfig config);
    }

    public class TealiumConfig
    {
        public TealiumConfig (string instanceId, string account, string profile, string environment)
        {
            InstanceId = instanceId;
            Account = account;
            Profile = profile;
            Environment = environment;
        }

        public string InstanceId { get; }
        public string Account { get; }
        public string Profile { get; }
        public string Environment { get; }
        public string OverrideCollectDispatchUrl { get; set; }
    }

    public class TealiumInstanceManager : ITealiumInstanceManager
    {
        readonly ITealiumInstanceFactory factory;
        readonly Dictionary<string, ITealium> instances = new Dictionary<string, ITealium> ();

        public TealiumInstanceManager (ITealiumInstanceFactory factory) { this.factory = factory; }

        public ITealium CreateInstance (TealiumConfig config)
        {
            lock (instances)
                return instances [config.InstanceId ?? ""] = factory.CreateInstance (config);
        }
    }
}

namespace Tealium.Droid
{
    public class TealiumInstanceFactoryDroid : ITealiumInstanceFactory
    {
        public TealiumInstanceFactoryDroid (Android.App.Application application) { Application = application; }

        public Android.App.Application Application { get; }

        /// <summary>
        /// The application given to the constructor is not used here, whereas the Android SDK needs
        /// it to set up each native Tealium instance.
        /// </summary>
        public ITealium CreateInstance (TealiumConfig config) => new TealiumDroid (config);
    }

    /// <summary>A tracking instance: the last call is kept (kind "view" or "event", its name and data).</summary>
    public class TealiumDroid : ITealium
    {
        public TealiumDroid (TealiumConfig config) { Config = config; }

        public TealiumConfig Config { get; }
        public (string Kind, string Name, IDictionary<string, object> Data) LastTracked { get; private set; }

        public void TrackView (string viewName, IDictionary<string, object> data) => LastTracked = ("view", viewName, data);
        public void TrackEvent (string eventName, IDictionary<string, object> data) => LastTracked = ("event", eventName, data);
    }
}
