/*
 * Drives the SmartList Builder import background form. StartImport, ImportFile and EndImport call
 * its procedures directly. ImportXml rewrites a block of table XML so that XmlSerializer can read
 * it into a GpObject. It then flattens each record back into its own TABLE string, through
 * GetRecordXml, and passes each string to the ImportText procedure.
 */
using Microsoft.Dexterity.Applications.SmartListBuilderDictionary;
using System.Xml.Serialization;
using System.IO;
using lanleRa.Dynamics.GP.LibraryImport.Classes;
using System.Linq;
using System.Text;
using System;
using Microsoft.Dexterity.Applications;

namespace lanleRa.Dynamics.GP.LibraryImport
{
    public class ImportHelper
    {
        private static readonly ImportBackgroundForm FormImport = SmartListBuilder.Forms.ImportBackground;

        public static void StartImport()
        {
            FormImport.Procedures.StartImport.Invoke();
        }

        public static void EndImport()
        {
            FormImport.Procedures.EndImport.Invoke();
        }

        public static void ImportFile(string file)
        {
            FormImport.Procedures.ImportFile.Invoke(file);
        }

        #region Xml Parsing

        public static void ImportXml(string xml)
        {
            // The XML structure differs between importing from file and over the wire, so it is reshaped here to be deserializable.

            // We're wrapping in <GpObject> (needed to be deserializable)
            xml = string.Format("<GpObject><TABLES>{0}</TABLES></GpObject>", xml);


            xml = xml.Replace("<TABLE>", "<GpTable>");

            // Add our own <RECORDS> element
            xml = xml.Replace("</SEPARATOR>", "</SEPARATOR><RECORDS>");

            // Next - Records
            xml = xml.Replace("<RECORD>", "<GpRecord><FIELDS>");
            // This closes the RECORDS element opened after </SEPARATOR>, so each table in the
            // input must contain a SEPARATOR element.
            xml = xml.Replace("</TABLE>", "</RECORDS></GpTable>");
            xml = xml.Replace("</RECORD>", "</FIELDS></GpRecord>");

            // After that - Fields
            xml = xml.Replace("<FIELD>", "<GpField>");
            xml = xml.Replace("</FIELD>", "</GpField>");

            // Remove carriage returns for multi-line replacements
            xml = xml.Replace("\r\n", "").Replace("</NAME><TEXTVAL>", "</NAME><TextValues><TEXTVAL>");

            // After that - Field Values
            // We're wrapping <TEXTVAL>s in a GpTextValue so that we can deserialize it easily to a List<GpTextValue>
            xml = xml.Replace("</TEXTVAL></GpField>", "</TEXTVAL></TextValues></GpField>");
            // These replacements run after the TextValues wrappers are added. For example,
            // <TEXTVAL>a</TEXTVAL><TEXTVAL>b</TEXTVAL> becomes two GpTextValue items inside one
            // TextValues element.
            xml = xml.Replace("<TEXTVAL>", "<GpTextValue><TEXTVAL>");
            xml = xml.Replace("</TEXTVAL>", "</TEXTVAL></GpTextValue>");

            // Every ampersand is escaped, including ones that already begin an entity, so &amp;
            // becomes &amp;amp;. GetRecordXml later removes one level of this escaping.
            xml = xml.Replace("&", "&amp;");

            var gpSerializer = new XmlSerializer(typeof(GpObject));
            var reader = new StringReader(xml);
            var gpObject = (GpObject)gpSerializer.Deserialize(reader);

            if (gpObject == null) return;
            // Tables that have no RECORDS element are dropped before flattening.
            var tables = gpObject.TABLES.Where(table => table.RECORDS != null).ToList();

            // SelectMany pairs each record with the table that holds it. A table with three
            // records therefore yields three TABLE strings, each repeating that table's NAME,
            // PRODUCT and SEPARATOR.
            foreach (var line in tables.SelectMany(table => table.RECORDS, (table, record) => GetRecordXml(table, record)))
            {
                FormImport.Procedures.ImportText.Invoke(line);
            }
        }
        #endregion Xml Parsing

        /// <summary>
        /// Rebuilds the original tag names for one record, wrapping it with its table's header so
        /// that each string can be imported on its own.
        /// </summary>
        public static string GetRecordXml(GpTable table, GpRecord record)
        {
            var sb = new StringBuilder("<TABLE>");

            sb.AppendFormat("<NAME>{0}</NAME>", table.NAME);
            sb.AppendFormat("<PRODUCT>{0}</PRODUCT>", table.PRODUCT);
            sb.AppendFormat("<SEPARATOR>{0}</SEPARATOR>", table.SEPARATOR);
            sb.Append("<RECORD>");

            foreach (var field in record.FIELDS)
            {
                sb.AppendFormat("<FIELD><NAME>{0}</NAME>", field.NAME);

                // A field with at least one text value is written as repeated TEXTVAL elements. A
                // field with none falls back to its single VALUE element.
                if (field.TextValues != null && field.TextValues.Count > 0)
                {
                    foreach (var textValue in field.TextValues)
                    {
                        sb.AppendFormat("<TEXTVAL>{0}</TEXTVAL>", textValue.TEXTVAL);
                    }
                    sb.Append("</FIELD>");
                }
                else
                {
                    sb.AppendFormat("<VALUE>{0}</VALUE></FIELD>", field.VALUE);
                }
            }

            sb.Append("</RECORD></TABLE>");

            // Turning &amp; back into & restores the text as it was before ImportXml escaped it.
            // Values are otherwise inserted as they are, with no escaping.
            return sb.ToString().Replace("&amp;", "&");
        }
    }
}
