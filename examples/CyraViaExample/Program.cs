// The library's example: pings a gateway, logs in, reads the terminal's info, pays an amount and
// logs out. Arguments: <gateway URL> [commerce code] [password] [terminal code] [amount].
using System;
using System.Globalization;
using System.Net;
using BravaRia;

namespace CyraViaExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Only the gateway URL is required; without it the usage line is printed and the exit
            // code is 2, which keeps it apart from the 1 used for a failed login or payment.
            if (args.Length < 1)
            {
                Console.WriteLine("usage: CyraViaExample <gateway URL> [commerce code] [password] [terminal code] [amount]");
                return 2;
            }
            CyraVia.CyraVia client = new CyraVia.CyraVia(args[0]);
            string APIError = null;

            // The ping status is only printed, and the run goes on to log in whatever it is.
            HttpStatusCode status = client.Ping(ref APIError);
            Console.WriteLine("Ping: " + status);

            // Arguments are positional, so giving a password also needs a commerce code before it;
            // any argument left out falls back to a fixed default.
            LoginRequest login = new LoginRequest
            {
                RENDARENCommerceCode = args.Length > 1 ? args[1] : "COMMERCE01",
                RENDARENCommercePassword = args.Length > 2 ? args[2] : "secret",
                RENDARENTerminalCode = args.Length > 3 ? args[3] : "TERMINAL01"
            };
            status = client.Login(login, ref APIError);
            Console.WriteLine("Login: " + status + (status == HttpStatusCode.OK ? "" : " " + APIError));
            if (status != HttpStatusCode.OK)
            {
                return 1;
            }

            // C# requires a ref argument to be assigned before the call, so the response object is
            // created here.
            TerminalInfoResponse info = new TerminalInfoResponse();
            status = client.TerminalInfo(new TerminalInfoRequest(), ref info, ref APIError);
            Console.WriteLine("TerminalInfo: " + status + Environment.NewLine + (status == HttpStatusCode.OK ? info.ToString() : APIError));

            // The amount is parsed with the invariant culture, so it takes a dot as decimal
            // separator (for example 7.25) on any machine locale; text that isn't a number throws.
            PaymentRequest payment = new PaymentRequest { Amount = args.Length > 4 ? decimal.Parse(args[4], CultureInfo.InvariantCulture) : 12.50m };
            PaymentResponse paid = new PaymentResponse();
            status = client.Payment(payment, ref paid, ref APIError);
            Console.WriteLine("Payment: " + status + Environment.NewLine + (status == HttpStatusCode.OK ? paid.ToString() : APIError));

            client.Logout();
            // The exit code follows the payment alone: a failed terminal info read does not change
            // it.
            return status == HttpStatusCode.OK ? 0 : 1;
        }
    }
}
