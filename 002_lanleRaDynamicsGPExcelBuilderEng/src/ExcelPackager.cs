using System;
using System.IO;
using System.IO.Packaging;
using System.Text;
using System.Xml;

namespace lanleRa.Dynamics.GP.ExcelBuilder.Engine
{
    /// <summary>
    /// Turns an unpacked workbook folder into an .xlsx package, registering every part with its
    /// content type and relationships, then deletes the folder.
    /// </summary>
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
            // Needs xl\workbook.xml, xl\sharedStrings.xml, xl\connections.xml and an xl\worksheets
            // folder; a missing one throws. Every source part is read as code page 1252 text and
            // reparsed before it is written.
            StreamReader sr = new StreamReader(folderToZip + @"\xl\workbook.xml", Encoding.GetEncoding(1252));

            string workbookxmlstring = sr.ReadToEnd();
            sr.Close();

            // Create the package
            Package myPackage = CreatePackageWithName(fileToCreate);

            //First add a default part
            WriteDefaultExcelDocumentPart(myPackage, "/default.xml", Constants.ContentTypeAppXml);

            // A null XmlResolver stops the parser from fetching external DTDs or entities while
            // loading a part.
            XmlDocument xmLtowrite = new XmlDocument {XmlResolver = null, InnerXml = workbookxmlstring};
            WriteExcelDocumentPart(myPackage, "/xl/workbook.xml", Constants.ContentTypeSheetMain, xmLtowrite);

            // This package-level relationship is what marks workbook.xml as the main document. Its
            // rId1 is separate from the workbook's own relationship ids.
            CreatePackageRelationship(myPackage, "/xl/workbook.xml", "xl/workbook.xml", Constants.RelOfficeDocument, "rId1");

            DirectoryInfo di = new DirectoryInfo(folderToZip + @"\xl\worksheets\");
            FileInfo[] fiArr = di.GetFiles("*.xml", SearchOption.TopDirectoryOnly);
            // GetFiles returns no set order, so the files are sorted by number (sheet2.xml before
            // sheet10.xml) to give the ids that workbook.xml names.
            Array.Sort(fiArr, (a, b) => a.Name.Length == b.Name.Length ? string.CompareOrdinal(a.Name, b.Name) : a.Name.Length - b.Name.Length);

            // Workbook relationship ids are numbered from 1 in the order parts are added:
            // worksheets, cache definitions, shared strings, calc chain, connections. For example,
            // three sheets take rId1 to rId3 and shared strings takes rId4. These ids must stay
            // unique and match the ids referenced inside workbook.xml.
            int ridCounter = 1;

            foreach (FileInfo fri in fiArr)
            {
                sr = new StreamReader(fri.FullName, Encoding.GetEncoding(1252));
                string xmlstring = sr.ReadToEnd();
                sr.Close();

                XmlDocument xmLtowrite2 = new XmlDocument {XmlResolver = null, InnerXml = xmlstring};
                WriteExcelDocumentPart(myPackage, "/xl/worksheets/" + fri.Name, Constants.ContentTypeWorksheet,
                    xmLtowrite2);
                CreatePackagePartRelationship(myPackage, "/xl/workbook.xml", "worksheets/" + fri.Name, Constants.RelWorksheet,
                    "rId" + ridCounter);

                ridCounter++;
            }

            // Each table is tied to the worksheet with the same number, so table1.xml goes to
            // sheet1.xml. That worksheet must already be in the package, and each one holds a
            // single table under rId1.
            if (excelReportType == Constants.ExcelReportTypeList)
            {
                di = new DirectoryInfo(folderToZip + @"\xl\tables\");
                fiArr = di.GetFiles("*.xml", SearchOption.TopDirectoryOnly);

                foreach (FileInfo fri in fiArr)
                {
                    sr = new StreamReader(fri.FullName, Encoding.GetEncoding(1252));
                    string xmlstring = sr.ReadToEnd();
                    sr.Close();

                    XmlDocument xmLtowrite2 = new XmlDocument {XmlResolver = null, InnerXml = xmlstring};
                    WriteExcelDocumentPart(myPackage, "/xl/tables/" + fri.Name, Constants.ContentTypeTable, xmLtowrite2);
                    CreatePackagePartRelationship(myPackage, "/xl/worksheets/" + fri.Name.Replace("table", "sheet"),
                        @"../tables/" + fri.Name, Constants.RelTable, "rId1");
                }
            }

            // A query table goes to the table with its number, so queryTable2.xml goes to
            // table2.xml. Tables must therefore be added first.
            if (excelReportType == Constants.ExcelReportTypeList)
            {
                di = new DirectoryInfo(folderToZip + @"\xl\queryTables\");
                fiArr = di.GetFiles("*.xml", SearchOption.TopDirectoryOnly);

                foreach (FileInfo fri in fiArr)
                {
                    sr = new StreamReader(fri.FullName, Encoding.GetEncoding(1252));
                    string xmlstring = sr.ReadToEnd();
                    sr.Close();

                    XmlDocument xmLtowrite2 = new XmlDocument {XmlResolver = null, InnerXml = xmlstring};
                    WriteExcelDocumentPart(myPackage, "/xl/queryTables/" + fri.Name, Constants.ContentTypeQueryTable,
                        xmLtowrite2);
                    CreatePackagePartRelationship(myPackage, "/xl/tables/" + fri.Name.Replace("queryTable", "table"),
                        @"../queryTables/" + fri.Name, Constants.RelQueryTable, "rId1");
                }
            }

            // A pivot table goes to the sheet with its number, so pivotTable1.xml goes to
            // sheet1.xml, under rId1.
            if (excelReportType == Constants.ExcelReportTypePivotTable)
            {
                di = new DirectoryInfo(folderToZip + @"\xl\pivotTables\");
                fiArr = di.GetFiles("*.xml", SearchOption.TopDirectoryOnly);

                foreach (FileInfo fri in fiArr)
                {
                    sr = new StreamReader(fri.FullName, Encoding.GetEncoding(1252));
                    string xmlstring = sr.ReadToEnd();
                    sr.Close();

                    XmlDocument xmLtowrite2 = new XmlDocument {XmlResolver = null, InnerXml = xmlstring};
                    WriteExcelDocumentPart(myPackage, "/xl/pivotTables/" + fri.Name, Constants.ContentTypePivotTable, xmLtowrite2);
                    CreatePackagePartRelationship(myPackage, "/xl/worksheets/" + fri.Name.Replace("pivotTable", "sheet"),
                        @"../pivotTables/" + fri.Name, Constants.RelPivotTable, "rId1");
                }
            }

            // Each cache definition is linked from its pivot table (pivotCacheDefinition1 to
            // pivotTable1) and also from the workbook, which gives it the next workbook rId.
            if (excelReportType == Constants.ExcelReportTypePivotTable)
            {
                di = new DirectoryInfo(folderToZip + @"\xl\pivotCache\");
                fiArr = di.GetFiles("pivotCacheDefinition*.xml", SearchOption.TopDirectoryOnly);
                Array.Sort(fiArr, (a, b) => a.Name.Length == b.Name.Length ? string.CompareOrdinal(a.Name, b.Name) : a.Name.Length - b.Name.Length);

                foreach (FileInfo fri in fiArr)
                {
                    sr = new StreamReader(fri.FullName, Encoding.GetEncoding(1252));
                    string xmlstring = sr.ReadToEnd();
                    sr.Close();

                    XmlDocument xmLtowrite2 = new XmlDocument {XmlResolver = null, InnerXml = xmlstring};
                    WriteExcelDocumentPart(myPackage, "/xl/pivotCache/" + fri.Name, Constants.ContentTypePivotCacheDefinition,
                        xmLtowrite2);
                    CreatePackagePartRelationship(myPackage, "/xl/pivotTables/" + fri.Name.Replace("pivotCacheDefinition", "pivotTable"),
                        @"../pivotCache/" + fri.Name, Constants.RelPivotCacheDefinition, "rId1");
                    CreatePackagePartRelationship(myPackage, "/xl/workbook.xml", "pivotCache/" + fri.Name, Constants.RelPivotCacheDefinition,
                        "rId" + ridCounter);

                    ridCounter++;
                }
            }

            // Shared strings are required for both report types. They take the rId after the last
            // worksheet or cache definition.
            sr = new StreamReader(folderToZip + @"\xl\sharedStrings.xml", Encoding.GetEncoding(1252));
            string sharedstringsxmlstring = sr.ReadToEnd();
            sr.Close();

            XmlDocument xmLtowrite3 = new XmlDocument {XmlResolver = null, InnerXml = sharedstringsxmlstring};
            WriteExcelDocumentPart(myPackage, "/xl/sharedStrings.xml", Constants.ContentTypeSharedStrings, xmLtowrite3);
            CreatePackagePartRelationship(myPackage, "/xl/workbook.xml", "sharedStrings.xml", Constants.RelSharedStrings,
                "rId" + ridCounter);

            ridCounter++;

            // The calc chain is optional. When it is absent, connections takes the rId it would
            // have used.
            if (File.Exists(folderToZip + @"\xl\calcChain.xml"))
            {
                sr = new StreamReader(folderToZip + @"\xl\calcChain.xml", Encoding.GetEncoding(1252));
                string calcxmlstring = sr.ReadToEnd();
                sr.Close();

                XmlDocument xmLtowrite4 = new XmlDocument {XmlResolver = null, InnerXml = calcxmlstring};
                WriteExcelDocumentPart(myPackage, "/xl/calcChain.xml", Constants.ContentTypeCalcChain, xmLtowrite4);
                CreatePackagePartRelationship(myPackage, "/xl/workbook.xml", "calcChain.xml", Constants.RelCalcChain,
                    "rId" + ridCounter);

                ridCounter++;
            }

            // Connections takes the last workbook rId handed out, so the counter is not advanced
            // afterwards.
            sr = new StreamReader(folderToZip + @"\xl\connections.xml", Encoding.GetEncoding(1252));
            string connectionsxmlstring = sr.ReadToEnd();
            sr.Close();

            XmlDocument xmLtowrite5 = new XmlDocument {XmlResolver = null, InnerXml = connectionsxmlstring};
            WriteExcelDocumentPart(myPackage, "/xl/connections.xml", Constants.ContentTypeConnections, xmLtowrite5);
            CreatePackagePartRelationship(myPackage, "/xl/workbook.xml", "connections.xml", Constants.RelConnections,
                "rId" + ridCounter);

            // Records come after their definitions because a relationship's source part must
            // already exist. The bare file name target resolves next to the definition in
            // xl/pivotCache.
            if (excelReportType == Constants.ExcelReportTypePivotTable)
            {
                di = new DirectoryInfo(folderToZip + @"\xl\pivotCache\");
                fiArr = di.GetFiles("pivotCacheRecords*.xml", SearchOption.TopDirectoryOnly);

                foreach (FileInfo fri in fiArr)
                {
                    sr = new StreamReader(fri.FullName, Encoding.GetEncoding(1252));
                    string xmlstring = sr.ReadToEnd();
                    sr.Close();

                    XmlDocument xmLtowrite7 = new XmlDocument {XmlResolver = null, InnerXml = xmlstring};
                    WriteExcelDocumentPart(myPackage, "/xl/pivotCache/" + fri.Name, Constants.ContentTypePivotCacheRecords,
                        xmLtowrite7);
                    CreatePackagePartRelationship(myPackage, "/xl/pivotCache/" + fri.Name.Replace("pivotCacheRecords", "pivotCacheDefinition"),
                        fri.Name, Constants.RelPivotCacheRecords, "rId1");
                }
            }

            // The placeholder part is removed before closing, so it is not saved in the file.
            DeletePackagePart(myPackage, "/default.xml");

            myPackage.Close();

            // The source folder is deleted recursively only after the package is closed. Any
            // exception before this leaves the folder in place.
            DirectoryInfo directoryInfoToDelete = new DirectoryInfo(folderToZip);
            directoryInfoToDelete.Delete(true);
        }

        private static Package CreatePackageWithName(string pname)
        {
            // FileMode.Create overwrites an existing file with the same name.
            Package package = Package.Open(pname, FileMode.Create);
            return package;
        }

        private static PackagePart CreatePackagePart(Package package, Uri uri, string part)
        {
            PackagePart packagepart = package.CreatePart(uri, part);
            return packagepart;
        }

        private static void CreatePackagePartRelationship(Package mypackage, string uritargetstring, string uristring, string reltowrite, string relid)
        {
            // GetPart throws if the source part has not been added yet.
            Uri targetUri = new Uri(uritargetstring, UriKind.Relative);
            Uri Relfile = new Uri(uristring, UriKind.Relative);
            PackagePart part = mypackage.GetPart(targetUri);
            part.CreateRelationship(Relfile, TargetMode.Internal, reltowrite, relid);
        }

        private static void CreatePackageRelationship(Package mypackage, string uritargetstring, string uristring, string reltowrite, string relid)
        {
            Uri targetUri = new Uri(uritargetstring, UriKind.Relative);
            Uri fileuri = new Uri(uristring, UriKind.Relative);
            // The lookup only requires that the part exists (it throws otherwise). The
            // relationship itself belongs to the package, not the part.
            mypackage.GetPart(targetUri);
            mypackage.CreateRelationship(fileuri, TargetMode.Internal, reltowrite, relid);
        }

        private static void DeletePackagePart(Package mypackage, string urideletestring)
        {
            Uri deleteUri = new Uri(urideletestring, UriKind.Relative);
            mypackage.DeletePart(deleteUri);
        }

        private static void WriteDefaultExcelDocumentPart(Package packagetowrite, string uriString, string packagePartStringtowrite)
        {
            Uri partUri = new Uri(uriString, UriKind.Relative);
            packagetowrite.CreatePart(partUri, packagePartStringtowrite);
        }

        /// <summary>
        /// CreatePart throws if a part with the same URI already exists, so each file can be added
        /// only once.
        /// </summary>
        private static void WriteExcelDocumentPart(Package packagetowrite, string uriString, string packagePartStringtowrite, XmlDocument xmLtowrite)
        {
            Uri partUri = new Uri(uriString, UriKind.Relative);
            PackagePart packagepart = CreatePackagePart(packagetowrite, partUri, packagePartStringtowrite);
            StreamWriter streamwriter = new StreamWriter(packagepart.GetStream(FileMode.Create, FileAccess.Write));
            xmLtowrite.Save(streamwriter);
            // Closing the writer also closes the part stream.
            streamwriter.Close();
        }
    }
}
