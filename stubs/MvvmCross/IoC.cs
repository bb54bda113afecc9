// Stands in for MvvmCross 3 Cirrious.CrossCore: the Mvx IoC container and tracing, the IoC scan extensions, and the PCL reflection shim.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Cirrious.CrossCore.Exceptions;
using Cirrious.CrossCore.Platform;

namespace Cirrious.CrossCore
{
    public static class Mvx
    {
        private static readonly Dictionary<Type, Func<object>> Resolvers = new Dictionary<Type, Func<object>>();

        public static void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            Register(typeof(TInterface), Lazy(() => constructor()));
        }

        public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
        {
            Register(typeof(TInterface), () => instance);
        }

        public static void RegisterType<TInterface, TType>() where TInterface : class where TType : class, TInterface
        {
            Register(typeof(TInterface), () => IocConstruct(typeof(TType)));
        }

        public static T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        // Builds on first resolve; a failed build is tried again on the next resolve.
        internal static Func<object> Lazy(Func<object> create)
        {
            object instance = null;
            var gate = new object();
            return () =>
            {
                lock (gate)
                    return instance ?? (instance = create());
            };
        }

        internal static void Register(Type type, Func<object> resolver)
        {
            lock (Resolvers)
                Resolvers[type] = resolver;
        }

        internal static bool TryResolve<T>(out T resolved) where T : class
        {
            Func<object> resolver;
            lock (Resolvers)
                Resolvers.TryGetValue(typeof(T), out resolver);
            resolved = resolver == null ? null : (T)resolver();
            return resolved != null;
        }

        internal static object Resolve(Type type)
        {
            Func<object> resolver;
            lock (Resolvers)
                Resolvers.TryGetValue(type, out resolver);
            if (resolver != null)
                return resolver();
            // An unregistered concrete class is built on the fly here, unlike MvvmCross, whose
            // Resolve throws MvxIoCResolveException for any type that was never registered.
            if (type.IsClass && !type.IsAbstract)
                return IocConstruct(type);
            throw new MvxIoCResolveException("Failed to resolve type " + type.FullName);
        }

        // Uses the public constructor with the most parameters and resolves each parameter.
        internal static object IocConstruct(Type type)
        {
            var ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (ctor == null)
                throw new MvxIoCResolveException("No public constructor on " + type.FullName);
            var args = ctor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();
            try
            {
                return ctor.Invoke(args);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        public static void Trace(string format, params object[] args)
        {
            MvxTrace.TaggedTrace(MvxTraceLevel.Diagnostic, null, format, args);
        }

        public static void Trace(MvxTraceLevel level, string format, params object[] args)
        {
            MvxTrace.TaggedTrace(level, null, format, args);
        }

        public static void TaggedTrace(string tag, string format, params object[] args)
        {
            MvxTrace.TaggedTrace(MvxTraceLevel.Diagnostic, tag, format, args);
        }

        public static void TaggedTrace(MvxTraceLevel level, string tag, string format, params object[] args)
        {
            MvxTrace.TaggedTrace(level, tag, format, args);
        }

        public static void Error(string format, params object[] args)
        {
            MvxTrace.TaggedTrace(MvxTraceLevel.Error, null, format, args);
        }

        public static void TaggedError(string tag, string format, params object[] args)
        {
            MvxTrace.TaggedTrace(MvxTraceLevel.Error, tag, format, args);
        }
    }

    [Flags]
    public enum BindingFlags
    {
        IgnoreCase = 1,
        Instance = 4,
        Static = 8,
        Public = 16
    }

    public static class ReflectionExtensions
    {
        // Without Instance or Static both are searched, so IgnoreCase|Public finds public members.
        private static System.Reflection.BindingFlags ToSystem(BindingFlags flags)
        {
            if ((flags & (BindingFlags.Instance | BindingFlags.Static)) == 0)
                flags |= BindingFlags.Instance | BindingFlags.Static;
            return (System.Reflection.BindingFlags)flags;
        }

        public static PropertyInfo GetProperty(this Type type, string name, BindingFlags flags)
        {
            return type.GetProperty(name, ToSystem(flags));
        }

        public static FieldInfo GetField(this Type type, string name, BindingFlags flags)
        {
            return type.GetField(name, ToSystem(flags));
        }
    }
}

namespace Cirrious.CrossCore.Platform
{
    public enum MvxTraceLevel
    {
        Diagnostic,
        Warning,
        Error
    }

    // Writes through System.Diagnostics.Trace; a host adds a listener to see the lines.
    public static class MvxTrace
    {
        public static readonly DateTime WhenTraceStartedUtc = DateTime.UtcNow;

        /// <summary>
        /// MvvmCross hands each line to its registered IMvxTrace instead. This stub looks up no
        /// registration and always writes the same way.
        /// </summary>
        public static void TaggedTrace(MvxTraceLevel level, string tag, string format, params object[] args)
        {
            string message = format;
            if (args != null && args.Length > 0)
            {
                try
                {
                    message = string.Format(CultureInfo.InvariantCulture, format, args);
                }
                catch (FormatException)
                {
                    message = format + " | " + string.Join(", ", args);
                }
            }
            var elapsed = (DateTime.UtcNow - WhenTraceStartedUtc).TotalSeconds;
            System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:0.000} {1} {2}{3}", elapsed, level, tag == null ? "" : tag + " ", message));
        }
    }
}

namespace Cirrious.CrossCore.Exceptions
{
    public class MvxIoCResolveException : Exception
    {
        public MvxIoCResolveException(string message) : base(message)
        {
        }
    }
}

namespace Cirrious.CrossCore.IoC
{
    public class MvxTypeServicePair
    {
        public MvxTypeServicePair(Type implementation, IEnumerable<Type> serviceTypes)
        {
            ImplementationType = implementation;
            ServiceTypes = serviceTypes.ToList();
        }

        public Type ImplementationType { get; private set; }
        public List<Type> ServiceTypes { get; private set; }
    }

    public static class MvxTypeExtensions
    {
        public static IEnumerable<Type> CreatableTypes(this Assembly assembly)
        {
            return assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition && t.GetConstructors().Any());
        }

        public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string endingWith)
        {
            return types.Where(t => t.Name.EndsWith(endingWith, StringComparison.Ordinal));
        }

        public static IEnumerable<MvxTypeServicePair> AsInterfaces(this IEnumerable<Type> types)
        {
            return types.Select(t => new MvxTypeServicePair(t, t.GetInterfaces()));
        }

        // One lazy instance per implementation type, shared by all its interfaces.
        public static void RegisterAsLazySingleton(this IEnumerable<MvxTypeServicePair> pairs)
        {
            foreach (var pair in pairs)
            {
                var type = pair.ImplementationType;
                var resolver = Mvx.Lazy(() => Mvx.IocConstruct(type));
                foreach (var service in pair.ServiceTypes)
                    Mvx.Register(service, resolver);
            }
        }
    }
}
