// Small working stand-in for a SharePoint document library, which can't be had here: an HTTP server
// on 127.0.0.1 that stores each file PUT to it under a folder of this machine, at the URL's path
// (folders are made as needed), and answers 201 Created. Other methods get 405.
// usage: SharePointLibrary <port> <folder>
using System;
using System.IO;
using System.Net;

namespace SharePointLibrary
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: SharePointLibrary <port> <folder>");
                return 2;
            }
            string root = Path.GetFullPath(args[1]);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + args[0] + "/ storing in " + root);
            while (true)
            {
                var context = listener.GetContext();
                var response = context.Response;
                if (context.Request.HttpMethod == "PUT")
                {
                    string relative = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
                    string path = Path.Combine(root, relative.Replace('/', Path.DirectorySeparatorChar));
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (var file = File.Create(path))
                    {
                        context.Request.InputStream.CopyTo(file);
                    }
                    Console.WriteLine("stored /" + relative);
                    response.StatusCode = 201;
                }
                else
                {
                    response.StatusCode = 405;
                }
                response.Close();
            }
        }
    }
}
