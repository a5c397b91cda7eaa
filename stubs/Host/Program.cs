// The start program: does the phone's part (the platform, the courier API stand-in on a loopback port) and
// runs the app, reading the host's commands from standard input and printing each screen as text.
// Usage: dotnet run --project stubs/Host [-- --port N]   (default port 58025, which the cached client list keeps)
using System;
using System.IO;

namespace TelriNor.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var port = 58025;
            var at = Array.IndexOf(args, "--port");
            if (at >= 0 && at + 1 < args.Length)
                port = int.Parse(args[at + 1]);

            Directory.CreateDirectory(HostPlatform.DataFolder);
            using var server = new ApiServer.ApiServer(Path.Combine(AppContext.BaseDirectory, "data.json"), port, Path.Combine(HostPlatform.DataFolder, "ApiServerState.json"));
            server.Start();
            var phone = new PhoneHost(server);
            phone.EventShown += Console.WriteLine;
            Console.Write(phone.Start());

            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length == 0)
                    continue;
                try
                {
                    Console.Write(phone.Run(line));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error: " + ex.Message);
                }
            }
            phone.Stop();
            return 0;
        }
    }
}
