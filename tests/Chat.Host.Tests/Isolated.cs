using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;

namespace Chat.Host.Tests
{
    // Runs one app start in its own load context: the core keeps its state in statics, so each start gets fresh ones, as a new process would.
    public class Isolated : AssemblyLoadContext
    {
        private Isolated() : base("app start")
        {
        }

        protected override Assembly Load(AssemblyName name)
        {
            var path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return name.Name.StartsWith("xunit", StringComparison.Ordinal) || !File.Exists(path) ? null : LoadFromAssemblyPath(path);
        }

        public static void Run(string job, params object[] args)
        {
            var jobs = new Isolated().LoadFromAssemblyName(typeof(Jobs).Assembly.GetName()).GetType(typeof(Jobs).FullName);
            try
            {
                jobs.GetMethod(job).Invoke(null, args);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }
    }
}
