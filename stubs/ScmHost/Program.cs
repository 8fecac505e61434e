// Stands in for the Windows Service Control Manager, which Mono on Linux lacks
// (ServiceBase.Run only prints "Use mono-service to start service processes").
// Usage: mono ScmHost.exe PATH/TO/Service.exe [args]
// Loads the service's assembly, creates its ServiceBase class and calls OnStart(args);
// on Ctrl+C (SIGINT) or SIGTERM it calls OnStop() and exits.
using System;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using Mono.Unix;
using Mono.Unix.Native;

namespace ScmHost
{
    public static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Usage: mono ScmHost.exe PATH/TO/Service.exe [args]");
                return 2;
            }
            ServiceBase service;
            try
            {
                service = Start(args[0], args.Skip(1).ToArray());
            }
            catch (TargetInvocationException e)
            {
                // as the SCM reports a service whose OnStart throws: it did not start
                Console.Error.WriteLine("Service failed to start: " + e.InnerException);
                return 1;
            }
            Console.WriteLine(service.ServiceName + " started; Ctrl+C or SIGTERM stops it.");
            UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) });
            Stop(service);
            Console.WriteLine(service.ServiceName + " stopped.");
            // the service may still run threads of its own, which end with the process
            Environment.Exit(0);
            return 0;
        }

        // Creates the ServiceBase class of the assembly at exePath and calls its OnStart(args).
        public static ServiceBase Start(string exePath, string[] args)
        {
            Type type = Assembly.LoadFrom(exePath).GetTypes().First(t => t.IsSubclassOf(typeof(ServiceBase)));
            ServiceBase service = (ServiceBase)Activator.CreateInstance(type);
            Call(service, "OnStart", new object[] { args });
            return service;
        }

        public static void Stop(ServiceBase service)
        {
            Call(service, "OnStop", new object[0]);
        }

        static void Call(ServiceBase service, string method, object[] args)
        {
            typeof(ServiceBase).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
        }
    }
}
