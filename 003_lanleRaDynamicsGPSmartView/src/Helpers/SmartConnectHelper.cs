/*
 * Talks to a remote map service over HTTP. GetSmartConnectSettings reads the base URL and
 * credentials from a setup table into a WebClient. The other methods reuse that client's
 * BaseAddress and Credentials to build their own WebRequests: one lists the maps for a smart list
 * and adds a ribbon button for each, one lists a map's columns, and one posts a dataset to run a
 * map. Callers must get a non-null client from the settings method first.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using DevExpress.XtraBars.Ribbon;
using Microsoft.Dexterity.Bridge;


namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    internal class SmartConnectHelper
    {
        /// <summary>
        /// Returns true only when the setup record is found and its URL is non-empty. The client is
        /// created only in that case, so webClient stays null whenever the result is false.
        /// </summary>
        public static bool GetSmartConnectSettings(out WebClient webClient)
        {
            var urlStored = false;
            webClient = null;

            // Key selects which table key the lookup uses, and SetupKey is the value searched for;
            // both are 1, so there is a single setup record.
            var smartConnectSetup = Microsoft.Dexterity.Applications.SmartView.Tables.SvSmartConnectSetup;
            smartConnectSetup.Key = 1;
            smartConnectSetup.SetupKey.Value = 1;

            if (smartConnectSetup.Get() == TableError.NoError)
            {

                urlStored = smartConnectSetup.Url != string.Empty;
                if (urlStored)
                {
                    webClient = new WebClient()
                    {
                        BaseAddress = smartConnectSetup.Url.Value
                    };

                    var fullUser = smartConnectSetup.SmartConnectUsername.Value;
                    if (smartConnectSetup.SmartConnectDomain.Value != string.Empty)
                    {
                        fullUser = smartConnectSetup.SmartConnectDomain.Value + @"\" + fullUser;
                    }

                    webClient.Credentials = new NetworkCredential(fullUser, smartConnectSetup.SmartConnectPassword.Value);
                }
            }

            // The table is closed on every path, whether or not Get succeeded.
            smartConnectSetup.Close();

            return urlStored;
        }

        /// <summary>
        /// Posts the dataset, with its schema, as UTF-8 XML to run the map. ContentLength is the
        /// byte count, not the character count, so it must be set from the encoded bytes. The
        /// response is not read, only closed so its connection is freed.
        /// </summary>
        public static void RunSmartConnectGoTo(string mapId, DataSet dataset, WebClient webClient)
        {
            var runMapRequest = WebRequest.Create(string.Format("{0}/runmapdatatable/{1}", webClient.BaseAddress, mapId));
            runMapRequest.Credentials = webClient.Credentials;
            runMapRequest.Method = "POST";

            string datasetXml;
            using (var stringWriter = new StringWriter())
            {
                // WriteSchema embeds the schema with the data, so the receiver can rebuild the
                // tables and column types as well as the values.
                dataset.WriteXml(stringWriter, XmlWriteMode.WriteSchema);
                stringWriter.Close();
                datasetXml = stringWriter.ToString();
            }
            var datasetXmlBytes = Encoding.UTF8.GetBytes(datasetXml);
            runMapRequest.ContentLength = datasetXmlBytes.Length;
            runMapRequest.ContentType = "text/xml";

            // The body must be fully written and the stream closed before GetResponse, which
            // completes the request.
            var requestStream = runMapRequest.GetRequestStream();
            requestStream.Write(datasetXmlBytes, 0, datasetXmlBytes.Length);
            requestStream.Close();

            runMapRequest.GetResponse().Close();
        }

        /// <summary>
        /// Returns the first child's text from each entry under the response's root element. The
        /// list is empty when the response stream is null or lists no entries.
        /// </summary>
        public static List<string> GetSmartConnectColumns(string mapId, WebClient webClient)
        {
            var returnColumns = new List<string>();

            var columnRequest = WebRequest.Create(string.Format("{0}/GetMappedMapColumns/{1}", webClient.BaseAddress, mapId));
            columnRequest.Credentials = webClient.Credentials;
            var columnStream = columnRequest.GetResponse().GetResponseStream();
            if (columnStream != null)
            {
                var reader = new StreamReader(columnStream);
                var columnXmlString = reader.ReadToEnd();
                reader.Close();

                // With a null resolver, the document does not fetch external DTDs or entities
                // while loading.
                var columnXmlDoc = new XmlDocument { XmlResolver = null };
                columnXmlDoc.LoadXml(columnXmlString);

                // Each entry must have at least two child nodes; one with fewer throws. The second
                // child's text is read into the pair but then dropped, and only the keys are
                // returned.
                var columnList = columnXmlDoc.FirstChild.ChildNodes.Cast<XmlNode>().Select(node => new KeyValuePair<string, string>(node.ChildNodes[0].InnerText, node.ChildNodes[1].InnerText)).ToList();

                if (columnList.Count > 0)
                    returnColumns.AddRange(columnList.Select(pair => pair.Key));
            }

            return returnColumns;
        }

        /// <summary>
        /// A ribbon group is added to the page only when the response lists at least one map.
        /// </summary>
        public static void LoadSmartConnectMapGotos(RibbonPage pageGotoButtons, string smartListId, WebClient webClient)
        {
            // This URL has a fixed smartview segment placed before the smart list id.
            var mapRequest = WebRequest.Create(webClient.BaseAddress + "/getmaplist/smartview/" + smartListId);
            mapRequest.Credentials = webClient.Credentials;
            var responseStream = mapRequest.GetResponse().GetResponseStream();

            if (responseStream == null)
                return;

            var reader = new StreamReader(responseStream);
            var xmlString = reader.ReadToEnd();
            reader.Close();

            var xmlDoc = new XmlDocument { XmlResolver = null };
            xmlDoc.LoadXml(xmlString);

            // Uses the same two-child entry layout as the column list, and both texts of each pair
            // are passed on when its button is created.
            var mapList = xmlDoc.FirstChild.ChildNodes.Cast<XmlNode>().Select(node => new KeyValuePair<string, string>(node.ChildNodes[0].InnerText, node.ChildNodes[1].InnerText)).ToList();

            if (mapList.Count > 0)
            {
                var group = new RibbonPageGroup("SmartConnect")
                {
                    ShowCaptionButton = false
                };

                pageGotoButtons.Groups.Add(group);

                foreach (var pair in mapList)
                {
                    // Buttons are added in the order the maps appear in the response.
                    FormSmartView.StaticVar.AddSmartConnectGotoButton(group, pair.Key, pair.Value);
                }
            }
        }
    }
}
