// Stand-in for the terminal gateway server, which commands payment terminals and can't be had
// here. Arguments: [prefix] [commerce code] [password] [terminal code].
using System;

namespace TerminalGateway
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (Gateway gateway = new Gateway(args.Length > 0 ? args[0] : "http://127.0.0.1:5080/api/"))
            {
                if (args.Length > 3)
                {
                    gateway.CommerceCode = args[1];
                    gateway.CommercePassword = args[2];
                    gateway.TerminalCode = args[3];
                }
                Console.WriteLine("Stand-in terminal gateway listening on " + gateway.Prefix + " (Ctrl+C stops it)");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
