// Stand-in for the push-messaging SDK's entry classes (com.salesforce.marketingcloud: MarketingCloudSdk,
// MarketingCloudConfig, InitializationStatus), which the binding copy in 004 does
// not hold. No push service is reached here: Init keeps the config and answers its listener with
// success, RequestSdk hands out the instance once initialised, and the registration manager keeps the
// device's tags and attributes in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Com.Salesforce.Marketingcloud.Messages.Push;
using Com.Salesforce.Marketingcloud.Notifications;
using Com.Salesforce.Marketingcloud.Registration;
using Java.Lang;

namespace Com.Salesforce.Marketingcloud
{
    [Register ("com/salesforce/marketingcloud/MarketingCloudSdk", DoNotGenerateAcw = true)]
    public class MarketingCloudSdk : Java.Lang.Object
    {
        static readonly List<IWhenReadyListener> waiting = new List<IWhenReadyListener> ();
        static MarketingCloudSdk instance;

        MarketingCloudSdk (MarketingCloudConfig config) { Config = config; }

        public MarketingCloudConfig Config { get; }
        public PushMessageManager PushMessageManager { get; } = new PushMessageManager ();
        public IRegistrationManager RegistrationManager { get; } = new InMemoryRegistrationManager ();

        /// <summary>
        /// The context is never used, and a later call keeps the first call's config; the SDK sets
        /// itself up from the context and can report Failed or CompletedWithDegradedFunctionality.
        /// </summary>
        public static void Init (Context context, MarketingCloudConfig config, IInitializationListener listener)
        {
            IWhenReadyListener [] ready;
            lock (waiting) {
                instance ??= new MarketingCloudSdk (config);
                ready = waiting.ToArray ();
                waiting.Clear ();
            }
            listener?.Complete (new InitializationStatus (InitializationStatus.Status.Success));
            foreach (var whenReady in ready)
                whenReady.Ready (instance);
        }

        public static void RequestSdk (IWhenReadyListener listener)
        {
            lock (waiting)
                if (instance == null) {
                    waiting.Add (listener);
                    return;
                }
            listener.Ready (instance);
        }

        [Register ("com/salesforce/marketingcloud/MarketingCloudSdk$InitializationListener", "", "Com.Salesforce.Marketingcloud.MarketingCloudSdk/IInitializationListenerInvoker")]
        public interface IInitializationListener : IJavaObject
        {
            void Complete (InitializationStatus status);
        }

        [Register ("com/salesforce/marketingcloud/MarketingCloudSdk$WhenReadyListener", "", "Com.Salesforce.Marketingcloud.MarketingCloudSdk/IWhenReadyListenerInvoker")]
        public interface IWhenReadyListener : IJavaObject
        {
            void Ready (MarketingCloudSdk sdk);
        }
    }

    [Register ("com/salesforce/marketingcloud/MarketingCloudConfig", DoNotGenerateAcw = true)]
    public class MarketingCloudConfig : Java.Lang.Object
    {
        MarketingCloudConfig () { }

        public string AccessToken { get; private set; }
        public string ApplicationId { get; private set; }
        public string GcmSenderId { get; private set; }
        public string NotificationChannelName { get; private set; }
        public NotificationManager.INotificationLaunchIntentProvider NotificationLaunchIntentProvider { get; private set; }
        public int NotificationSmallIconResId { get; private set; }

        public static Builder InvokeBuilder () => new Builder ();

        [Register ("com/salesforce/marketingcloud/MarketingCloudConfig$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            readonly MarketingCloudConfig config = new MarketingCloudConfig ();

            internal Builder () { }

            Builder Set (Action<MarketingCloudConfig> set)
            {
                set (config);
                return this;
            }

            public Builder SetAccessToken (string accessToken) => Set (c => c.AccessToken = accessToken);
            public Builder SetApplicationId (string applicationId) => Set (c => c.ApplicationId = applicationId);
            public Builder SetGcmSenderId (string gcmSenderId) => Set (c => c.GcmSenderId = gcmSenderId);
            public Builder SetNotificationChannelName (string name) => Set (c => c.NotificationChannelName = name);
            public Builder SetNotificationLaunchIntentProvider (NotificationManager.INotificationLaunchIntentProvider provider)
                => Set (c => c.NotificationLaunchIntentProvider = provider);
            public Builder SetNotificationSmallIconResId (int resId) => Set (c => c.NotificationSmallIconResId = resId);
            public MarketingCloudConfig Build () => config;
        }
    }

    [Register ("com/salesforce/marketingcloud/InitializationStatus", DoNotGenerateAcw = true)]
    public class InitializationStatus : Java.Lang.Object
    {
        readonly Status status;

        internal InitializationStatus (Status status) { this.status = status; }

        public Status InvokeStatus () => status;

        public enum Status
        {
            Success,
            CompletedWithDegradedFunctionality,
            Failed,
        }
    }

    /// <summary>The device's registration, in memory: an editor's changes apply on Commit.</summary>
    sealed class InMemoryRegistrationManager : Java.Lang.Object, IRegistrationManager
    {
        readonly HashSet<string> tags = new HashSet<string> ();
        readonly Dictionary<string, string> attributes = new Dictionary<string, string> ();
        string contactKey, signedString;

        /// <summary>
        /// Always an empty list, even after SetAttribute, unlike the SDK, which lists the
        /// attributes set on the device.
        /// </summary>
        public IList<Registration.Attribute> Attributes => new List<Registration.Attribute> ();
        public IDictionary<string, string> AttributesMap { get { lock (tags) return new Dictionary<string, string> (attributes); } }
        public string ContactKey => contactKey;
        /// <summary>
        /// A new id for each manager, so each process start gets another one, whereas the SDK keeps
        /// the device id across launches.
        /// </summary>
        public string DeviceId { get; } = Guid.NewGuid ().ToString ();
        public string SignedString => signedString;
        /// <summary>
        /// Always null here, while the SDK gives the push token once the device has one.
        /// </summary>
        public string SystemToken => null;
        public ICollection<string> Tags { get { lock (tags) return tags.ToList (); } }
        public IRegistrationManagerEditor Edit () => new Editor (this);
        public void RegisterForRegistrationEvents (IRegistrationManagerRegistrationEventListener p0) { }
        public void UnregisterForRegistrationEvents (IRegistrationManagerRegistrationEventListener p0) { }

        sealed class Editor : Java.Lang.Object, IRegistrationManagerEditor
        {
            readonly InMemoryRegistrationManager manager;
            readonly List<Action> changes = new List<Action> ();

            public Editor (InMemoryRegistrationManager manager) { this.manager = manager; }

            IRegistrationManagerEditor Change (Action change)
            {
                changes.Add (change);
                return this;
            }

            /// <summary>
            /// A Java iterable that is not also an IEnumerable&lt;string&gt; counts as empty here,
            /// so its items are silently left out, where the SDK would take each of them.
            /// </summary>
            static IEnumerable<string> Strings (IIterable items) => (items as IEnumerable<string>) ?? Enumerable.Empty<string> ();

            public IRegistrationManagerEditor AddTag (string p0) => Change (() => manager.tags.Add (p0));
            public IRegistrationManagerEditor AddTags (IIterable p0) => AddTags (Strings (p0).ToArray ());
            public IRegistrationManagerEditor AddTags (params string [] p0) => Change (() => manager.tags.UnionWith (p0));
            public IRegistrationManagerEditor RemoveTag (string p0) => Change (() => manager.tags.Remove (p0));
            public IRegistrationManagerEditor RemoveTags (IIterable p0) => RemoveTags (Strings (p0).ToArray ());
            public IRegistrationManagerEditor RemoveTags (params string [] p0) => Change (() => manager.tags.ExceptWith (p0));
            public IRegistrationManagerEditor ClearTags () => Change (() => manager.tags.Clear ());
            public IRegistrationManagerEditor SetAttribute (string p0, string p1) => Change (() => manager.attributes [p0] = p1);
            public IRegistrationManagerEditor SetAttribute (Registration.Attribute p0) => this;
            public IRegistrationManagerEditor SetAttributes (params Registration.Attribute [] p0) => this;
            public IRegistrationManagerEditor SetAttributes (IIterable p0) => this;
            public IRegistrationManagerEditor ClearAttribute (string p0) => Change (() => manager.attributes.Remove (p0));
            public IRegistrationManagerEditor ClearAttributes (IIterable p0) => ClearAttributes (Strings (p0).ToArray ());
            public IRegistrationManagerEditor ClearAttributes (params string [] p0) => Change (() => Array.ForEach (p0, key => manager.attributes.Remove (key)));
            public IRegistrationManagerEditor SetContactKey (string p0) => Change (() => manager.contactKey = p0);
            public IRegistrationManagerEditor SetSignedString (string p0) => Change (() => manager.signedString = p0);

            /// <summary>
            /// Runs the queued changes in order under the tags lock and always returns true, with
            /// nothing sent to a server, which the SDK does with a committed registration.
            /// </summary>
            public bool Commit ()
            {
                lock (manager.tags)
                    changes.ForEach (change => change ());
                changes.Clear ();
                return true;
            }
        }
    }
}
