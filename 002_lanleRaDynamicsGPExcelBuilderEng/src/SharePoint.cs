/*
 * Uploads a local file with an HTTP PUT to the given address plus the escaped file name, so "ABC
 * Sales.xlsx" becomes "ABC%20Sales.xlsx", using the current Windows user's credentials. An error
 * response throws from GetResponse.
 */
using System.IO;
using System.Net;

namespace lanleRa.Dynamics.GP.ExcelBuilder.Engine
{
    public class SharePoint
    {
        public static void CopyFileToSharePoint(string fileName, string folderPath, string sharepointUri)
        {
            var uri = new System.Uri(sharepointUri + "/" + System.Uri.EscapeDataString(fileName));
            using (var fileStream = File.OpenRead(folderPath + @"\" + fileName))
            {
                var request = WebRequest.Create(uri);
                request.Method = "PUT";
                request.Credentials = CredentialCache.DefaultCredentials;
                using (var requestStream = request.GetRequestStream())
                {
                    fileStream.CopyTo(requestStream);
                }
                using (request.GetResponse())
                {
                }
            }
        }
    }
}
