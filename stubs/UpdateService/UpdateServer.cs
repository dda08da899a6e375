// Stand-in for the maker's update service, which cannot be had: a small local HTTP server that answers
// from a data file on this machine, one line a package: "<package id> <major.minor.build> <download url>".
// GET <prefix>latest?package=ID answers "<major.minor.build> <download url>", or 404 for an unknown id.
// Run: UpdateService.exe http://127.0.0.1:8765/ builds.txt
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace UpdateService
{
    public static class UpdateServer
    {
        public static void Main(string[] args)
        {
            using (Start(args[0], args[1]))
            {
                Console.WriteLine($"Update service on {args[0]}, answering from {args[1]}");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public static HttpListener Start(string prefix, string dataFile)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    var build = File.ReadAllLines(dataFile).Select(l => l.Split(' '))
                        .FirstOrDefault(x => x.Length == 3 && x[0] == context.Request.QueryString["package"]);
                    context.Response.StatusCode = build == null ? 404 : 200;
                    var body = Encoding.UTF8.GetBytes(build == null ? "unknown package" : build[1] + " " + build[2]);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }
    }
}
