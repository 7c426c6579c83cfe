// Licence service stand-in: the maker's licence service that the Activator calls (ActivateWELMERIO,
// DeactivateWELMERIO under its ServiceURL) can't be had and no key format is known, so this answers every
// request on loopback with the service's JSON reply marked as an error: every activation and surrender is refused.
// Settings: --port (14331).
using System.Net;
using System.Text;

namespace LicenceServiceStandIn
{
    public static class Server
    {
        public static void Main(string[] args)
        {
            int port = args.Length == 2 && args[0] == "--port" ? int.Parse(args[1]) : 14331;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + port);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string sOperation = context.Request.Url.Segments.Last();
                Console.WriteLine(DateTime.Now.ToString("s") + " " + sOperation + ": refused");
                byte[] reply = Encoding.UTF8.GetBytes("{\"Error\":true,\"Result\":\"Error: " + sOperation +
                    " refused: this licence service issues no licence\"}");
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }
    }
}
