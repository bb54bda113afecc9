/*
 * A DispatchProxy fake lets a test build any service interface from name–value pairs, and Doubles
 * holds the single device fake that decrypts and encrypts for the model tests. The assembly
 * attribute turns off parallel test runs. Tests replace the static Settings.Instance and Mvx
 * singletons, so tests running in parallel would see each other's registrations.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Chat.Core.Interfaces;
using Cirrious.CrossCore;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Chat.Core.Tests
{
    /// <summary>
    /// Test double for a core interface: properties keep what is set, named members answer from Values.
    /// </summary>
    public class Fake<T> : DispatchProxy where T : class
    {
        /// <summary>
        /// Entries are keyed by member name with any get_ or set_ prefix removed, so a property and
        /// a method share one key space, and overloads share one entry.
        /// </summary>
        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        public static T Create(params (string Name, object Value)[] values)
        {
            // Every call on the returned T lands in Invoke. The cast through object reaches the
            // Fake behind the proxy so it can be seeded.
            var proxy = DispatchProxy.Create<T, Fake<T>>();
            foreach (var value in values)
                ((Fake<T>)(object)proxy).Values[value.Name] = value.Value;
            return proxy;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            var name = method.IsSpecialName ? method.Name.Substring(4) : method.Name;
            if (method.Name.StartsWith("set_"))
            {
                Values[name] = args[0];
                return null;
            }

            object value;
            // A stored delegate is called with the call's arguments, so its parameter types must
            // match the interface method or DynamicInvoke throws.
            if (Values.TryGetValue(name, out value))
                return value is Delegate ? ((Delegate)value).DynamicInvoke(args) : value;
            if (method.ReturnType == typeof(Task))
                return Task.CompletedTask;
            // For members that were never set: Task returns a finished task, value types return
            // their default, and void or other reference returns, Task<T> included, return null.
            return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }
    }

    /// <summary>
    /// One device double for the whole run, since Settings keeps the first one it resolves.
    /// </summary>
    public static class Doubles
    {
        /// <summary>
        /// RsaDecrypt returns "dec:" plus its input and throws FormatException for "bad". This lets
        /// the model tests cover a key that fails to decrypt.
        /// </summary>
        static readonly IDeviceService Device = Fake<IDeviceService>.Create(
            ("RsaDecrypt", (Func<object, object, object>)((provider, crypt) =>
            {
                if ((crypt as string) == "bad") throw new FormatException();
                return "dec:" + crypt;
            })),
            ("AesEncryptAsString", (Func<string, string, string>)((text, key) => "enc(" + text + ")")));

        public static void RegisterDevice()
        {
            Mvx.RegisterSingleton<IDeviceService>(Device);
        }
    }
}
