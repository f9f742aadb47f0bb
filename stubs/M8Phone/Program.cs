// Stand-in for the M8 phone (stubs/M8Phone): the console program M8Phone <deviceRoot> [port].
using System;
using System.Configuration;

namespace M8Phone
{
    public static class Program
    {
        /// <summary>
        /// Serves the folder deviceRoot as the phone on 127.0.0.1:port (default: the port of the appSetting
        /// M8Device.Endpoint) until Ctrl+C or until its input closes.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1 || args.Length > 2)
            {
                Console.Error.WriteLine("usage: M8Phone <deviceRoot> [port]");
                return 2;
            }
            string endpoint = ConfigurationManager.AppSettings["M8Device.Endpoint"] ?? "127.0.0.1:7700";
            int port = int.Parse(args.Length > 1 ? args[1] : endpoint.Substring(endpoint.LastIndexOf(':') + 1));
            Phone phone = new Phone(args[0], port);
            phone.Start();
            Console.WriteLine("M8Phone (stand-in phone) serves " + phone.Root + " on port " + port);
            while (Console.In.ReadLine() != null)
            {
            }
            phone.Stop();
            return 0;
        }
    }
}
