// Stand-in for the library's web service, which can't be had: an HttpListener on 127.0.0.1 that lists
// the definition files of its Library folder, narrowed by the product and series asked for, and serves
// each file's XML by its id. Library/index.txt holds one line a file: id|product|series|name|description;
// the file itself is Library/<id>.xml.
//   GET /list?product=P&series=S   the reply as JSON: status (200, or 404 when no file matches),
//                                  status_message and data (id, name, description); an empty or
//                                  missing product or series matches every file
//   GET /file?id=ID                the file's XML as it is stored
// usage: LibraryService <port> [library folder]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;

namespace LibraryService
{
    public class Entry
    {
        public string id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
    }

    public class Reply
    {
        public int status { get; set; }
        public string status_message { get; set; }
        public List<Entry> data { get; set; }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            string folder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Library");
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                var context = listener.GetContext();
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.RawUrl);
                Answer(context, folder);
            }
        }

        private static void Answer(HttpListenerContext context, string folder)
        {
            var query = context.Request.QueryString;
            var index = File.ReadAllLines(Path.Combine(folder, "index.txt")).Where(l => l.Trim().Length > 0).Select(l => l.Split('|')).ToList();
            byte[] body;
            switch (context.Request.Url.AbsolutePath)
            {
                case "/list":
                    var files = index.Where(f => Matches(query["product"], f[1]) && Matches(query["series"], f[2]))
                        .Select(f => new Entry { id = f[0], name = f[3], description = f[4] }).ToList();
                    var reply = files.Count > 0
                        ? new Reply { status = 200, status_message = "OK", data = files }
                        : new Reply { status = 404, status_message = "The library holds no files for this product and series." };
                    var stream = new MemoryStream();
                    new DataContractJsonSerializer(typeof(Reply)).WriteObject(stream, reply);
                    body = stream.ToArray();
                    context.Response.ContentType = "application/json";
                    break;
                case "/file" when index.Any(f => f[0] == query["id"]):
                    body = File.ReadAllBytes(Path.Combine(folder, query["id"] + ".xml"));
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    break;
                default:
                    context.Response.StatusCode = 404;
                    body = Encoding.UTF8.GetBytes("not found");
                    break;
            }
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static bool Matches(string asked, string value)
        {
            return string.IsNullOrEmpty(asked) || asked == value;
        }
    }
}
