// Stand-in server for the YouTube and Facebook upload services (see Server.cs): the command line.
using System;
using System.Collections.Generic;
using System.Threading;

namespace UploadServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: mono UploadServer.exe <port> <folder> [user:password ...]");
                Console.WriteLine("  YouTube accepts only the given accounts; Facebook signs in anyone.");
                return 1;
            }
            Dictionary<string, string> accounts = new Dictionary<string, string>();
            for (int i = 2; i < args.Length; i++)
            {
                int colon = args[i].IndexOf(':');
                accounts[args[i].Substring(0, colon)] = args[i].Substring(colon + 1);
            }
            using (Server server = new Server(int.Parse(args[0]), args[1], accounts))
            {
                server.Log = Console.Out;
                server.Start();
                Console.WriteLine("Listening on http://127.0.0.1:{0}/, keeping uploads in {1}. Enter stops.", args[0], args[1]);
                if (Console.ReadLine() == null)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
            }
            return 0;
        }
    }
}
