/*
 * Turns a folder holding the unpacked XML parts of a spreadsheet into a single .xlsx file, then
 * deletes the folder. PackageFile reads each part file, parses it into an XmlDocument, writes it
 * as a package part with its content type, and links it to its owner through a relationship; the
 * private helpers wrap the System.IO.Packaging calls. A relationship can only be attached to a
 * part that already exists, so parts are added from the workbook down: worksheets first, then
 * tables and query tables or pivot tables and caches, then the shared pieces. Relationship ids on
 * the workbook come from one running counter.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Text;
using System.Xml;

namespace lanleRa.Dynamics.GP.ExcelBuilder.Engine
{
    public class ExcelPackager
    {
        /// <summary>
        ///     Packages a folder into an Xlsx file.
        /// </summary>
        /// <param name="fileToCreate">The full path and filename to be created.</param>
        /// <param name="folderToZip">The folder that exists that needs to be packaged.</param>
        /// <param name="excelReportType">1 = List, 2 = Pivot Table.</param>
        public static void PackageFile(string fileToCreate, string folderToZip, int excelReportType)
        {
            // Files are read with code page 1252. workbook.xml, the worksheets folder,
            // sharedStrings.xml and connections.xml are required, and a missing one throws; only
            // calcChain.xml is checked for before it is read.
            StreamReader reader = new StreamReader(folderToZip + @"\xl\workbook.xml", Encoding.GetEncoding(1252));

            string workbookXml = reader.ReadToEnd();
            reader.Close();

            // Create the package
            Package package = CreatePackageWithName(fileToCreate);

            //First add a default part
            WriteDefaultExcelDocumentPart(package, "/default.xml", Constants.ContentTypeAppXml);

            // XmlResolver is null, so no external DTD or entity is fetched while parsing.
            XmlDocument workbookDocument = new XmlDocument {XmlResolver = null, InnerXml = workbookXml};
            WriteExcelDocumentPart(package, "/xl/workbook.xml", Constants.ContentTypeSheetMain, workbookDocument);

            // This package-level link marks the workbook as the main document. Its target has no
            // leading slash because package relationships resolve from the package root.
            CreatePackageRelationship(package, "/xl/workbook.xml", "xl/workbook.xml", Constants.RelOfficeDocument, "rId1");

            DirectoryInfo partFolder = new DirectoryInfo(folderToZip + @"\xl\worksheets\");
            FileInfo[] partFiles = partFolder.GetFiles("*.xml", SearchOption.TopDirectoryOnly);
            // GetFiles returns no set order, so the files are sorted by number (sheet2.xml before
            // sheet10.xml) to give the ids that workbook.xml names.
            Array.Sort(partFiles, (a, b) => a.Name.Length == b.Name.Length ? string.CompareOrdinal(a.Name, b.Name) : a.Name.Length - b.Name.Length);

            // Shared by every workbook relationship below. For a list report with two sheets and a
            // calcChain: sheets get rId1 and rId2, shared strings rId3, calcChain rId4,
            // connections rId5. In a pivot report with one cache, the cache takes rId3 and the
            // rest shift up by one.
            int ridCounter = 1;

            foreach (FileInfo partFile in partFiles)
            {
                reader = new StreamReader(partFile.FullName, Encoding.GetEncoding(1252));
                string partXml = reader.ReadToEnd();
                reader.Close();

                XmlDocument partDocument = new XmlDocument {XmlResolver = null, InnerXml = partXml};
                WriteExcelDocumentPart(package, "/xl/worksheets/" + partFile.Name, Constants.ContentTypeWorksheet,
                    partDocument);
                // The target is relative to the workbook part, so "worksheets/sheet1.xml" resolves
                // to /xl/worksheets/sheet1.xml.
                CreatePackagePartRelationship(package, "/xl/workbook.xml", "worksheets/" + partFile.Name, Constants.RelWorksheet,
                    "rId" + ridCounter);

                ridCounter++;
            }

            // Tables come back in no set order, which does not matter here: each one links from
            // the sheet with the same number under the fixed id rId1, so table1.xml becomes a
            // relationship of sheet1.xml.
            if (excelReportType == Constants.ExcelReportTypeList)
            {
                partFolder = new DirectoryInfo(folderToZip + @"\xl\tables\");
                partFiles = partFolder.GetFiles("*.xml", SearchOption.TopDirectoryOnly);

                foreach (FileInfo partFile in partFiles)
                {
                    reader = new StreamReader(partFile.FullName, Encoding.GetEncoding(1252));
                    string partXml = reader.ReadToEnd();
                    reader.Close();

                    XmlDocument partDocument = new XmlDocument {XmlResolver = null, InnerXml = partXml};
                    WriteExcelDocumentPart(package, "/xl/tables/" + partFile.Name, Constants.ContentTypeTable, partDocument);
                    // The owning sheet part must already exist, because the relationship helper
                    // looks it up and fails otherwise.
                    CreatePackagePartRelationship(package, "/xl/worksheets/" + partFile.Name.Replace("table", "sheet"),
                        @"../tables/" + partFile.Name, Constants.RelTable, "rId1");
                }
            }

            // Runs after the table loop because each query table links from its table part;
            // queryTable1.xml belongs to table1.xml.
            if (excelReportType == Constants.ExcelReportTypeList)
            {
                partFolder = new DirectoryInfo(folderToZip + @"\xl\queryTables\");
                partFiles = partFolder.GetFiles("*.xml", SearchOption.TopDirectoryOnly);

                foreach (FileInfo partFile in partFiles)
                {
                    reader = new StreamReader(partFile.FullName, Encoding.GetEncoding(1252));
                    string partXml = reader.ReadToEnd();
                    reader.Close();

                    XmlDocument partDocument = new XmlDocument {XmlResolver = null, InnerXml = partXml};
                    WriteExcelDocumentPart(package, "/xl/queryTables/" + partFile.Name, Constants.ContentTypeQueryTable,
                        partDocument);
                    CreatePackagePartRelationship(package, "/xl/tables/" + partFile.Name.Replace("queryTable", "table"),
                        @"../queryTables/" + partFile.Name, Constants.RelQueryTable, "rId1");
                }
            }

            // Pivot tables take the place of tables: pivotTable1.xml links from sheet1.xml as
            // rId1.
            if (excelReportType == Constants.ExcelReportTypePivotTable)
            {
                partFolder = new DirectoryInfo(folderToZip + @"\xl\pivotTables\");
                partFiles = partFolder.GetFiles("*.xml", SearchOption.TopDirectoryOnly);

                foreach (FileInfo partFile in partFiles)
                {
                    reader = new StreamReader(partFile.FullName, Encoding.GetEncoding(1252));
                    string partXml = reader.ReadToEnd();
                    reader.Close();

                    XmlDocument partDocument = new XmlDocument {XmlResolver = null, InnerXml = partXml};
                    WriteExcelDocumentPart(package, "/xl/pivotTables/" + partFile.Name, Constants.ContentTypePivotTable, partDocument);
                    CreatePackagePartRelationship(package, "/xl/worksheets/" + partFile.Name.Replace("pivotTable", "sheet"),
                        @"../pivotTables/" + partFile.Name, Constants.RelPivotTable, "rId1");
                }
            }

            // Cache definitions are sorted like the sheets, so their workbook ids follow the same
            // numeric order. Each one gets two links: one from the pivot table with its number, as
            // rId1, and one from the workbook, with the next counter value.
            if (excelReportType == Constants.ExcelReportTypePivotTable)
            {
                partFolder = new DirectoryInfo(folderToZip + @"\xl\pivotCache\");
                partFiles = partFolder.GetFiles("pivotCacheDefinition*.xml", SearchOption.TopDirectoryOnly);
                Array.Sort(partFiles, (a, b) => a.Name.Length == b.Name.Length ? string.CompareOrdinal(a.Name, b.Name) : a.Name.Length - b.Name.Length);

                foreach (FileInfo partFile in partFiles)
                {
                    reader = new StreamReader(partFile.FullName, Encoding.GetEncoding(1252));
                    string partXml = reader.ReadToEnd();
                    reader.Close();

                    XmlDocument partDocument = new XmlDocument {XmlResolver = null, InnerXml = partXml};
                    WriteExcelDocumentPart(package, "/xl/pivotCache/" + partFile.Name, Constants.ContentTypePivotCacheDefinition,
                        partDocument);
                    CreatePackagePartRelationship(package, "/xl/pivotTables/" + partFile.Name.Replace("pivotCacheDefinition", "pivotTable"),
                        @"../pivotCache/" + partFile.Name, Constants.RelPivotCacheDefinition, "rId1");
                    CreatePackagePartRelationship(package, "/xl/workbook.xml", "pivotCache/" + partFile.Name, Constants.RelPivotCacheDefinition,
                        "rId" + ridCounter);

                    ridCounter++;
                }
            }

            // The shared strings, calcChain and connections parts all hang off the workbook and
            // continue the counter.
            reader = new StreamReader(folderToZip + @"\xl\sharedStrings.xml", Encoding.GetEncoding(1252));
            string sharedStringsXml = reader.ReadToEnd();
            reader.Close();

            XmlDocument sharedStringsDocument = new XmlDocument {XmlResolver = null, InnerXml = sharedStringsXml};
            WriteExcelDocumentPart(package, "/xl/sharedStrings.xml", Constants.ContentTypeSharedStrings, sharedStringsDocument);
            CreatePackagePartRelationship(package, "/xl/workbook.xml", "sharedStrings.xml", Constants.RelSharedStrings,
                "rId" + ridCounter);

            ridCounter++;

            // Only this part may be absent; when it is missing, connections takes the id that
            // calcChain would have used.
            if (File.Exists(folderToZip + @"\xl\calcChain.xml"))
            {
                reader = new StreamReader(folderToZip + @"\xl\calcChain.xml", Encoding.GetEncoding(1252));
                string calcChainXml = reader.ReadToEnd();
                reader.Close();

                XmlDocument calcChainDocument = new XmlDocument {XmlResolver = null, InnerXml = calcChainXml};
                WriteExcelDocumentPart(package, "/xl/calcChain.xml", Constants.ContentTypeCalcChain, calcChainDocument);
                CreatePackagePartRelationship(package, "/xl/workbook.xml", "calcChain.xml", Constants.RelCalcChain,
                    "rId" + ridCounter);

                ridCounter++;
            }

            reader = new StreamReader(folderToZip + @"\xl\connections.xml", Encoding.GetEncoding(1252));
            string connectionsXml = reader.ReadToEnd();
            reader.Close();

            XmlDocument connectionsDocument = new XmlDocument {XmlResolver = null, InnerXml = connectionsXml};
            WriteExcelDocumentPart(package, "/xl/connections.xml", Constants.ContentTypeConnections, connectionsDocument);
            CreatePackagePartRelationship(package, "/xl/workbook.xml", "connections.xml", Constants.RelConnections,
                "rId" + ridCounter);

            // Records are added last because each one links from its cache definition, which was
            // written earlier. The target is just the file name, since both parts sit in the
            // pivotCache folder.
            if (excelReportType == Constants.ExcelReportTypePivotTable)
            {
                partFolder = new DirectoryInfo(folderToZip + @"\xl\pivotCache\");
                partFiles = partFolder.GetFiles("pivotCacheRecords*.xml", SearchOption.TopDirectoryOnly);

                foreach (FileInfo partFile in partFiles)
                {
                    reader = new StreamReader(partFile.FullName, Encoding.GetEncoding(1252));
                    string partXml = reader.ReadToEnd();
                    reader.Close();

                    XmlDocument partDocument = new XmlDocument {XmlResolver = null, InnerXml = partXml};
                    WriteExcelDocumentPart(package, "/xl/pivotCache/" + partFile.Name, Constants.ContentTypePivotCacheRecords,
                        partDocument);
                    CreatePackagePartRelationship(package, "/xl/pivotCache/" + partFile.Name.Replace("pivotCacheRecords", "pivotCacheDefinition"),
                        partFile.Name, Constants.RelPivotCacheRecords, "rId1");
                }
            }

            // The placeholder part from the start is removed, so it does not remain in the
            // finished file.
            DeletePackagePart(package, "/default.xml");

            package.Close();

            // Closing the package writes the .xlsx; only after that is the source folder deleted
            // with everything in it. An exception at any earlier point leaves the folder in place.
            DirectoryInfo directoryInfoToDelete = new DirectoryInfo(folderToZip);
            directoryInfoToDelete.Delete(true);
        }

        /// <summary>
        /// FileMode.Create replaces any existing file with the same name.
        /// </summary>
        private static Package CreatePackageWithName(string fileName)
        {
            return Package.Open(fileName, FileMode.Create);
        }

        private static PackagePart CreatePackagePart(Package package, Uri uri, string contentType)
        {
            return package.CreatePart(uri, contentType);
        }

        /// <summary>
        /// Adds a link from an existing part to another part. The target URI is resolved relative
        /// to the source part, so "../tables/table1.xml" from /xl/worksheets/sheet1.xml means
        /// /xl/tables/table1.xml. GetPart throws if the source part has not been created yet.
        /// </summary>
        private static void CreatePackagePartRelationship(Package package, string partName, string targetName, string relationshipType, string relationshipId)
        {
            Uri partUri = new Uri(partName, UriKind.Relative);
            Uri targetUri = new Uri(targetName, UriKind.Relative);
            PackagePart part = package.GetPart(partUri);
            part.CreateRelationship(targetUri, TargetMode.Internal, relationshipType, relationshipId);
        }

        /// <summary>
        /// Adds a package-level link rather than a part link. The result of the GetPart call is
        /// discarded, so that call only serves to throw when the named part does not exist.
        /// </summary>
        private static void CreatePackageRelationship(Package package, string partName, string targetName, string relationshipType, string relationshipId)
        {
            Uri partUri = new Uri(partName, UriKind.Relative);
            Uri targetUri = new Uri(targetName, UriKind.Relative);
            package.GetPart(partUri);
            package.CreateRelationship(targetUri, TargetMode.Internal, relationshipType, relationshipId);
        }

        /// <summary>
        /// Used only to drop the placeholder part before the package is closed.
        /// </summary>
        private static void DeletePackagePart(Package package, string partName)
        {
            Uri partUri = new Uri(partName, UriKind.Relative);
            package.DeletePart(partUri);
        }

        /// <summary>
        /// Creates a part with no content; nothing is ever written to its stream.
        /// </summary>
        private static void WriteDefaultExcelDocumentPart(Package package, string uriString, string contentType)
        {
            Uri partUri = new Uri(uriString, UriKind.Relative);
            package.CreatePart(partUri, contentType);
        }

        /// <summary>
        /// Creates the part, then saves the parsed document into its stream through a StreamWriter,
        /// which encodes in UTF-8 by default; closing the writer also closes the part stream.
        /// Creating a second part with the same URI throws, so each part name can be written only
        /// once.
        /// </summary>
        private static void WriteExcelDocumentPart(Package package, string uriString, string contentType, XmlDocument document)
        {
            Uri partUri = new Uri(uriString, UriKind.Relative);
            PackagePart part = CreatePackagePart(package, partUri, contentType);
            StreamWriter streamWriter = new StreamWriter(part.GetStream(FileMode.Create, FileAccess.Write));
            document.Save(streamWriter);
            streamWriter.Close();
        }
    }
}
