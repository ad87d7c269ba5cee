// Stand-in for MvvmCross 5 (not served here): plugin loading, bootstrap actions, and the loaders of the Color, Json, Sqlite and WebBrowser plugins.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Platform.Plugins
{
    public interface IMvxPlugin
    {
        void Load();
    }

    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    public interface IMvxPluginManager
    {
        void EnsurePluginLoaded<TLoader>() where TLoader : IMvxPluginLoader;
        void EnsurePlatformAdaptionLoaded<TLoader>() where TLoader : IMvxPluginLoader;
    }

    // A loader is used through its public static Instance field or property if it has one, else
    // through a new instance. Each loader, and each adaptation, is loaded once (a failed load may
    // be tried again).
    //
    // The platform adaptation of a loader in namespace X is the class X.Droid.Plugin, or, if there
    // is none, X.Core.Plugin (a plain .NET adaptation); it implements IMvxPlugin, and its Load()
    // registers the plugin's services. It is looked up in the loaded assemblies, then in the
    // assemblies they reference (framework assemblies left out). None found is an error.
    public class MvxPluginManager : IMvxPluginManager
    {
        private static readonly string[] PlatformNamespaces = { "Droid", "Core" };

        private readonly object _gate = new object();
        private readonly HashSet<Type> _loaded = new HashSet<Type>();
        private readonly HashSet<Type> _adaptionsLoaded = new HashSet<Type>();

        public void EnsurePluginLoaded<TLoader>() where TLoader : IMvxPluginLoader
        {
            lock (_gate)
            {
                if (_loaded.Contains(typeof(TLoader)))
                    return;
                var instanceMember = typeof(TLoader).GetMember("Instance", BindingFlags.Public | BindingFlags.Static).FirstOrDefault();
                var loader = instanceMember is FieldInfo field ? field.GetValue(null)
                    : instanceMember is PropertyInfo property ? property.GetValue(null)
                    : Activator.CreateInstance(typeof(TLoader));
                ((IMvxPluginLoader)loader).EnsureLoaded();
                _loaded.Add(typeof(TLoader));
            }
        }

        public void EnsurePlatformAdaptionLoaded<TLoader>() where TLoader : IMvxPluginLoader
        {
            lock (_gate)
            {
                if (_adaptionsLoaded.Contains(typeof(TLoader)))
                    return;
                var names = PlatformNamespaces.Select(platform => typeof(TLoader).Namespace + "." + platform + ".Plugin").ToList();
                var pluginType = names.Select(FindType).FirstOrDefault(t => t != null);
                if (pluginType == null || !typeof(IMvxPlugin).IsAssignableFrom(pluginType))
                    throw new MvxException("No platform adaptation for " + typeof(TLoader).FullName + ": none of "
                        + string.Join(", ", names) + " is an IMvxPlugin in the loaded assemblies");
                ((IMvxPlugin)Activator.CreateInstance(pluginType)).Load();
                _adaptionsLoaded.Add(typeof(TLoader));
            }
        }

        private static Type FindType(string fullName)
        {
            var seen = new HashSet<string>();
            var queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            while (queue.Count > 0)
            {
                var assembly = queue.Dequeue();
                if (!seen.Add(assembly.FullName))
                    continue;
                var type = assembly.GetType(fullName, false);
                if (type != null)
                    return type;
                foreach (var reference in assembly.GetReferencedAssemblies())
                {
                    if (seen.Contains(reference.FullName) || IsFrameworkAssembly(reference.Name))
                        continue;
                    try
                    {
                        queue.Enqueue(Assembly.Load(reference));
                    }
                    catch (Exception)
                    {
                        // An assembly that cannot be loaded holds no plugin here.
                    }
                }
            }
            try
            {
                // A platform part may sit in an assembly of its own, named after its namespace,
                // that no loaded assembly references.
                return Assembly.Load(new AssemblyName(fullName.Substring(0, fullName.LastIndexOf('.')))).GetType(fullName, false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static bool IsFrameworkAssembly(string name)
        {
            return name.StartsWith("System", StringComparison.Ordinal) || name.StartsWith("Microsoft", StringComparison.Ordinal)
                   || name == "netstandard" || name == "mscorlib";
        }
    }

    // Found by the setup among the app's types; Run() loads the plugin through its loader.
    public interface IMvxBootstrapAction
    {
        void Run();
    }

    public class MvxPluginBootstrapAction<TLoader> : IMvxBootstrapAction where TLoader : IMvxPluginLoader
    {
        public virtual void Run()
        {
            Mvx.Resolve<IMvxPluginManager>().EnsurePluginLoaded<TLoader>();
        }
    }
}

// No code here calls a service of these plugins, so loading them registers nothing.
namespace MvvmCross.Plugins.Color
{
    public class PluginLoader : MvvmCross.Platform.Plugins.IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
        }
    }
}

namespace MvvmCross.Plugins.Sqlite
{
    public class PluginLoader : MvvmCross.Platform.Plugins.IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
        }
    }
}

namespace MvvmCross.Plugins.WebBrowser
{
    public class PluginLoader : MvvmCross.Platform.Plugins.IMvxPluginLoader
    {
        public void EnsureLoaded()
        {
        }
    }
}
