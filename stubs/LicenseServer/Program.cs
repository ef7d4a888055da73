// Stand-in for the vendor's activation and licence server. It always refuses: it issues no
// activation key and no licence file. Clients reach it through the http_proxy setting, so the
// licence server's address in LicenseProtectorSettings.ServerUrl stays as it is.
namespace LicenseServer
{
    using System;
    using System.Net;
    using System.Text;

    public static class Program
    {
        /// <summary>
        /// Listens on http://*:PORT/ (PORT from the first argument, 8471 when none) and answers
        /// every request until the process ends.
        /// </summary>
        public static void Main(string[] args)
        {
            var prefix = "http://*:" + (args.Length > 0 ? args[0] : "8471") + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Licence server stand-in listening on " + prefix);

            while (true)
            {
                var context = listener.GetContext();
                var request = context.Request;
                var status = 403;
                var text = "No licence is issued here.";

                if (request.Url.AbsolutePath.EndsWith("KeyGenerator.aspx", StringComparison.OrdinalIgnoreCase))
                {
                    var entryKey = request.QueryString["entrykey"];
                    status = 200;
                    text = string.IsNullOrEmpty(entryKey)
                               ? "EntryKey is a required field!"
                               : "No licence is issued for the serial " + entryKey + ".";
                }

                Console.WriteLine("{0} {1} -> {2} {3}", request.HttpMethod, request.Url, status, text);

                var body = Encoding.UTF8.GetBytes(text);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
