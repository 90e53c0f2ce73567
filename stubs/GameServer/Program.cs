// Game server stand-in: serves the files of a folder over HTTP on 127.0.0.1; GET /<path> gives the file or 404.
using System;
using System.IO;
using System.Net;

namespace GameServer
{
    public static class Program
    {
        // Usage: GameServer [folder (default: the www folder beside the program)] [port (default 8787)]
        public static void Main(string[] args)
        {
            string root = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "www"));
            int port = args.Length > 1 ? int.Parse(args[1]) : 8787;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Serving " + root + " at http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string file = Path.Combine(root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/'));
                HttpListenerResponse response = context.Response;
                if (context.Request.HttpMethod == "GET" && File.Exists(file))
                {
                    byte[] data = File.ReadAllBytes(file);
                    response.ContentLength64 = data.Length;
                    response.OutputStream.Write(data, 0, data.Length);
                }
                else
                {
                    response.StatusCode = 404;
                }
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + response.StatusCode);
                response.Close();
            }
        }
    }
}
