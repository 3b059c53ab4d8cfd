/*
 * Holds a file entry with an id, a name and a description, and a response that carries a status
 * code, a status message and a list of those entries.
 */
namespace lanleRa.Dynamics.GP.LibraryImport.Classes
{
    public class WebFile
    {
        public string id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
    }

    public class Response
    {
        public int status { get; set; }
        public string status_message { get; set; }
        public System.Collections.Generic.List<WebFile> data { get; set; }
    }
}
