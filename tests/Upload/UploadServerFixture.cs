using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Xunit;
using Xunit.Sdk;

namespace Tests.Upload
{
    /// <summary>
    /// Starts the stand-in server of stubs/UploadServer on a free port of 127.0.0.1 (YouTube account
    /// alice/secret) and writes a .config whose setting "UploadServer" points at it. Mono reads a
    /// .config once per application domain, so the tests run in a domain of their own with that
    /// .config, as the program runs with its own.
    /// </summary>
    public class UploadServerFixture : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "uploads-" + Guid.NewGuid().ToString("N"));
        public readonly UploadServer.Server Server;
        private Runner runner;

        public UploadServerFixture()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new UploadServer.Server(port, Folder, new Dictionary<string, string> { { "alice", "secret" } });
            Server.Start();
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, "program.config"), "<configuration><appSettings><add key=\"UploadServer\" value=\"http://127.0.0.1:" + port + "/\" /></appSettings></configuration>");
        }

        /// <summary>Runs test(Folder) in the domain with the .config; its failure fails the test.</summary>
        public void Run(Action<string> test)
        {
            if (runner == null)
            {
                AppDomainSetup setup = new AppDomainSetup();
                setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
                setup.ConfigurationFile = Path.Combine(Folder, "program.config");
                // The domain is not unloaded: Mono may wait for ever on the threads left in it.
                AppDomain domain = AppDomain.CreateDomain("upload tests", null, setup);
                runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
            }
            string failure = runner.Run(test.Method.DeclaringType.AssemblyQualifiedName, test.Method.Name, Folder);
            if (failure != null)
            {
                throw new XunitException(failure);
            }
        }

        public class Runner : MarshalByRefObject
        {
            public string Run(string type, string method, string folder)
            {
                try
                {
                    Type.GetType(type).GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { folder });
                    return null;
                }
                catch (TargetInvocationException e)
                {
                    return e.InnerException.ToString();
                }
            }
        }

        /// <summary>The files the server kept for one service (facebook / youtube) under that name.</summary>
        public static string[] Kept(string folder, string service, string name)
        {
            string dir = Path.Combine(folder, service);
            return Directory.Exists(dir) ? Directory.GetFiles(dir, name, SearchOption.AllDirectories) : new string[0];
        }

        public void Dispose()
        {
            Server.Dispose();
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }

    [CollectionDefinition("Upload")]
    public class UploadCollection : ICollectionFixture<UploadServerFixture>
    {
    }
}
