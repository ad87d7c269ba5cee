// Stand-in for MvvmCross 5 (not served here): the IoC container behind Mvx, and the type-scanning helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Platform.IoC
{
    // One container per process; Initialize() replaces it with an empty one (the setup does, and
    // so can a test). Work that began before keeps the container it began with (it flows with
    // the async context), as work of an ended process would end with it. All members are
    // thread-safe: the registrations are kept under one lock, and constructors and callbacks run
    // outside it.
    public class MvxSimpleIoCContainer
    {
        private static MvxSimpleIoCContainer _instance = new MvxSimpleIoCContainer();
        private static readonly System.Threading.AsyncLocal<MvxSimpleIoCContainer> _flowInstance = new System.Threading.AsyncLocal<MvxSimpleIoCContainer>();

        private readonly object _lock = new object();
        private readonly object _constructionLock = new object();
        private readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();
        private readonly Dictionary<Type, List<Action>> _waiters = new Dictionary<Type, List<Action>>();

        public static MvxSimpleIoCContainer Instance => _flowInstance.Value ?? _instance;

        // The new container serves the flow that made it at once; work outside that flow keeps the
        // one before until Publish, which the setup calls once the new one is filled.
        public static MvxSimpleIoCContainer Initialize()
        {
            var container = new MvxSimpleIoCContainer();
            _flowInstance.Value = container;
            return container;
        }

        public static void Publish()
        {
            _instance = Instance;
        }

        public void RegisterType(Type interfaceType, Type implementationType)
        {
            Register(interfaceType, () => IocConstruct(implementationType));
        }

        public void RegisterSingleton(Type interfaceType, object instance)
        {
            Register(interfaceType, () => instance);
        }

        // Built on first resolve and shared after that. Unlike Lazy<T>, a constructor that throws
        // is tried again on the next resolve; a constructor that needs its own type fails at once.
        // All of them are built under one lock, so two threads that build singletons needing each
        // other cannot wait on each other.
        public void RegisterLazySingleton(Type interfaceType, Func<object> constructor)
        {
            object instance = null;
            bool building = false;
            Register(interfaceType, () =>
            {
                lock (_constructionLock)
                {
                    if (instance != null)
                        return instance;
                    if (building)
                        throw new MvxException("Circular dependency while constructing " + interfaceType.FullName);
                    building = true;
                    try
                    {
                        instance = constructor();
                    }
                    finally
                    {
                        building = false;
                    }
                    return instance;
                }
            });
        }

        public bool CanResolve(Type type)
        {
            lock (_lock)
                return _resolvers.ContainsKey(type);
        }

        public bool TryResolve(Type type, out object resolved)
        {
            Func<object> resolver;
            lock (_lock)
                _resolvers.TryGetValue(type, out resolver);
            resolved = resolver?.Invoke();
            return resolver != null;
        }

        public object Resolve(Type type)
        {
            if (TryResolve(type, out var resolved))
                return resolved;
            throw new MvxException("Failed to resolve " + type.FullName + ": nothing is registered for it");
        }

        // Uses the public constructor with the most parameters that are all registered.
        public object IocConstruct(Type type)
        {
            var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                if (!parameters.All(p => CanResolve(p.ParameterType)))
                    continue;
                var arguments = parameters.Select(p => Resolve(p.ParameterType)).ToArray();
                return constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
            var missing = type.GetConstructors().SelectMany(c => c.GetParameters())
                .Select(p => p.ParameterType).Where(t => !CanResolve(t)).Distinct().Select(t => t.Name);
            throw new MvxException("Failed to construct " + type.FullName + ": no public constructor has all its parameters registered (missing: "
                + string.Join(", ", missing) + ")");
        }

        // Runs the callback at once if the type is registered, else when it is registered.
        public void CallbackWhenRegistered(Type type, Action action)
        {
            lock (_lock)
            {
                if (!_resolvers.ContainsKey(type))
                {
                    if (!_waiters.TryGetValue(type, out var list))
                        _waiters[type] = list = new List<Action>();
                    list.Add(action);
                    return;
                }
            }
            action();
        }

        private void Register(Type type, Func<object> resolver)
        {
            List<Action> waiters;
            lock (_lock)
            {
                _resolvers[type] = resolver;
                if (_waiters.TryGetValue(type, out waiters))
                    _waiters.Remove(type);
            }
            waiters?.ForEach(action => action());
        }
    }

    public static class MvxTypeExtensions
    {
        public static IEnumerable<Type> CreatableTypes(this Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types.Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                                    && t.GetConstructors(BindingFlags.Public | BindingFlags.Instance).Any());
        }

        public static IEnumerable<Type> Inherits<TBase>(this IEnumerable<Type> types)
        {
            return types.Where(t => typeof(TBase).IsAssignableFrom(t));
        }
    }
}
