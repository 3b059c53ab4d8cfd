// Small working replacement for Dynamics GP's Microsoft.Dynamics.GP.Sharepoint.FrontPageRPC, with the
// members the older Excel report add-in (002) calls: it sends a local file to a document library URL
// by HTTP PUT and answers whether the server stored it.
using System;
using System.IO;
using System.Net;

namespace Microsoft.Dynamics.GP.Sharepoint
{
    public class FrontPageRPC
    {
        /// <summary>Puts the file at localFilePath to serverDocumentUrl; true when the server answers 2xx.</summary>
        public bool PutDocument(string serverDocumentUrl, string localFilePath)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(new Uri(serverDocumentUrl));
                request.Method = "PUT";
                request.Credentials = CredentialCache.DefaultCredentials;
                using (var fileStream = File.OpenRead(localFilePath))
                using (var requestStream = request.GetRequestStream())
                {
                    fileStream.CopyTo(requestStream);
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return (int)response.StatusCode >= 200 && (int)response.StatusCode < 300;
                }
            }
            catch (WebException)
            {
                return false;
            }
        }
    }
}
