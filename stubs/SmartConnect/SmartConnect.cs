// Small working stand-in for the SmartConnect integration server, which can't be had here: an HTTP
// server on 127.0.0.1 that answers the three calls SmartView (003) makes, from a maps file, one
// line a map: "list id|map id|description|column,column,...", # starts a comment.
//   GET  /getmaplist/smartview/<list id>  the list's maps: <Maps><Map><Description/><MapId/></Map>...
//   GET  /GetMappedMapColumns/<map id>    the map's columns: <Columns><Column><Name/><Number/></Column>...
//   POST /runmapdatatable/<map id>        a DataSet written as XML with its schema: stored under the
//                                         folder, one file a run; prints the map id and its rows
// Anything else gets 404.
// usage: SmartConnect <port> <maps file> <folder>
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace SmartConnect
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: SmartConnect <port> <maps file> <folder>");
                return 2;
            }
            List<string[]> maps = File.ReadAllLines(args[1]).Where(l => l.Trim().Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split('|')).ToList();
            string root = Directory.CreateDirectory(args[2]).FullName;
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + args[0] + "/ with " + maps.Count + " maps, storing runs in " + root);
            int runs = 0;
            while (true)
            {
                var context = listener.GetContext();
                var response = context.Response;
                // The callers join their base address and path with a slash, so empty segments are skipped.
                string[] path = context.Request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(Uri.UnescapeDataString).ToArray();
                string call = path.Length > 0 ? path[0].ToLowerInvariant() : string.Empty;
                XElement answer = null;
                if (call == "getmaplist" && path.Length == 3 && path[1].ToLowerInvariant() == "smartview")
                {
                    answer = new XElement("Maps", maps.Where(m => m[0] == path[2])
                        .Select(m => new XElement("Map", new XElement("Description", m[2]), new XElement("MapId", m[1]))));
                }
                else if (call == "getmappedmapcolumns" && path.Length == 2)
                {
                    answer = new XElement("Columns", maps.Where(m => m[1] == path[1]).SelectMany(m => m[3].Split(','))
                        .Select((c, i) => new XElement("Column", new XElement("Name", c.Trim()), new XElement("Number", i + 1))));
                }
                else if (call == "runmapdatatable" && path.Length == 2 && context.Request.HttpMethod == "POST")
                {
                    string file = Path.Combine(root, path[1] + "-" + ++runs + ".xml");
                    using (var stored = File.Create(file))
                    {
                        context.Request.InputStream.CopyTo(stored);
                    }
                    var dataSet = new DataSet();
                    dataSet.ReadXml(file, XmlReadMode.ReadSchema);
                    Console.WriteLine("run " + path[1] + ": " + dataSet.Tables.Cast<DataTable>().Sum(t => t.Rows.Count) + " rows, stored in " + file);
                    response.StatusCode = 200;
                }
                else
                {
                    response.StatusCode = 404;
                }
                if (answer != null)
                {
                    byte[] body = Encoding.UTF8.GetBytes(answer.ToString());
                    response.ContentType = "text/xml";
                    response.OutputStream.Write(body, 0, body.Length);
                }
                response.Close();
            }
        }
    }
}
