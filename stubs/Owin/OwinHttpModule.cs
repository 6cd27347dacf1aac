// Stand-in for Microsoft.Owin.Host.SystemWeb (not served here): an HTTP module that runs the [assembly: OwinStartup]
// class once and passes every request through the pipeline that class built.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Web;
using System.Web.Compilation;
using Owin;

namespace Microsoft.Owin.Host.SystemWeb
{
    public sealed class OwinHttpModule : IHttpModule
    {
        private static readonly object _StartupLock = new object();
        private static Func<OwinContext, Task> _Pipeline;

        public void Init(HttpApplication application)
        {
            lock (_StartupLock)
            {
                if (_Pipeline == null)
                    _Pipeline = BuildPipeline();
            }
            var handler = new EventHandlerTaskAsyncHelper(RunAsync);
            application.BeginRequest += (sender, e) => ResetLogicalCallContext();
            application.AddOnPostAuthenticateRequestAsync(handler.BeginEventHandler, handler.EndEventHandler);
        }

        /// <summary>
        /// Each request starts with an empty logical call context, as under IIS. Mono's FastCGI host runs
        /// requests on reused threads whose context still holds the previous request's data (the tenant's
        /// connection string among it); the runtime offers no public call to empty it.
        /// </summary>
        private static void ResetLogicalCallContext()
        {
            var context = typeof(System.Threading.Thread).GetMethod("GetMutableExecutionContext", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(System.Threading.Thread.CurrentThread, null);
            context.GetType().GetProperty("LogicalCallContext", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(context, null);
        }

        public void Dispose()
        {
        }

        private static Func<OwinContext, Task> BuildPipeline()
        {
            Type startupType = FindStartupType(AppDomain.CurrentDomain.GetAssemblies())
                ?? FindStartupType(BuildManager.GetReferencedAssemblies().Cast<Assembly>())
                ?? throw new InvalidOperationException("No assembly names its OWIN startup class with [assembly: OwinStartup].");
            MethodInfo configuration = startupType.GetMethod("Configuration", new[] { typeof(IAppBuilder) })
                ?? throw new InvalidOperationException(startupType + " has no Configuration(IAppBuilder) method.");
            var builder = new AppBuilder();
            try
            {
                configuration.Invoke(configuration.IsStatic ? null : Activator.CreateInstance(startupType), new object[] { builder });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return builder.Build();
        }

        private static Type FindStartupType(IEnumerable<Assembly> assemblies)
        {
            foreach (Assembly assembly in assemblies)
            {
                try
                {
                    Type startupType = assembly.GetCustomAttribute<OwinStartupAttribute>()?.StartupType;
                    if (startupType != null)
                        return startupType;
                }
                catch (Exception)
                {
                    // An assembly whose attributes cannot be loaded names no startup class.
                }
            }
            return null;
        }

        /// <summary>Runs the pipeline and ends the request when a middleware answered it.</summary>
        private static async Task RunAsync(object sender, EventArgs e)
        {
            var application = (HttpApplication)sender;
            var context = new OwinContext(new HttpContextWrapper(application.Context));
            await _Pipeline(context);
            if (context.Handled)
                application.CompleteRequest();
        }

        private sealed class AppBuilder : IAppBuilder
        {
            private readonly List<Func<OwinContext, Func<Task>, Task>> _Middleware = new List<Func<OwinContext, Func<Task>, Task>>();

            public IAppBuilder Use(Func<OwinContext, Func<Task>, Task> middleware)
            {
                _Middleware.Add(middleware);
                return this;
            }

            public Func<OwinContext, Task> Build()
            {
                Func<OwinContext, Task> pipeline = context => Task.CompletedTask;
                for (int i = _Middleware.Count - 1; i >= 0; i--)
                {
                    Func<OwinContext, Func<Task>, Task> middleware = _Middleware[i];
                    Func<OwinContext, Task> next = pipeline;
                    pipeline = context => middleware(context, () => next(context));
                }
                return pipeline;
            }
        }
    }
}
