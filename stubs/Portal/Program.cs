// Starts the portal stand-in (see Portal.cs): dotnet run --project stubs/Portal -- 5080
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Portal
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            await using var portal = await PortalServer.StartAsync(port);
            Console.WriteLine("[portal] listening on " + portal.Url);
            await Task.Delay(Timeout.Infinite);
        }
    }
}
