using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO.Packaging;
using System.Collections.Generic;

using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.SmartListBuilderDictionary;

using Microsoft.Dynamics.GP.Sharepoint;

using lanleRa.Dynamics.GP.ExcelBuilder.Engine;

namespace lanleRa.Dynamics.GP.ExcelBuilder
{
	#region General Classes

	/// <summary>
	/// The wrapper class for a GP column
	/// </summary>
	class Column : IComparable
	{
		#region Variables

		private string _function;
		private string _columnName;
		private string _reference;
		private bool _isSummary = false;
		#endregion

		#region Properties

		/// <summary>
		/// The name of the column. 
		/// </summary>
		public string ColumnName
		{
			get { return _columnName; }
		}

		/// <summary>
		/// The name of the column with the prefix. 
		/// </summary>
		public string Reference
		{
			get { return _reference; }
			set { _reference = value; }
		}

		/// <summary>
		/// The summary function of the column. 
		/// </summary>
		public string Function
		{
			get { return _function; }
			set { _function = value; }
		}

		/// <summary>
		/// Whether the column is summarised. 
		/// </summary>
		public bool IsSummary
		{
			get { return _isSummary; }
			set { _isSummary = value; }
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="columnName">Column name</param>
		public Column(string columnName)
		{
			_columnName = columnName;
		}
		#endregion

		#region General Methods

		/// <summary>
		/// Compares the columns by name
		/// </summary>
		/// <param name="obj">The column to compare with</param>
		/// <returns>The result of the name comparison</returns>
		public int CompareTo(object obj)
		{
			if (obj is Column)
			{
				Column temp = (Column)obj;
				// Ordering is by ColumnName alone. Sort and BinarySearch in GetColumns both depend
				// on it.
				return this.ColumnName.CompareTo(temp.ColumnName);
			}
			// Any argument that is not a Column, including null, throws, so the lists being sorted
			// or searched must hold only Column objects.
			throw new Exception("The object is not a column");
		}
		#endregion
	}
	#endregion

	/// <summary>
	/// This add-in hooks the publish button and, after the standard publish has run, turns the
	/// prepared folders into .xlsx packages.
	/// </summary>
	public class GPAddIn : IDexterityAddIn
	{

		#region Variables
		private const string dotNetMessage = "could not load file or assembly 'windowsbase";

		/*
		 * Relationships
		 */
		private const string relOfficeDocument = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
		private const string relStyles = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles";
		private const string relWorksheet = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet";
		private const string relConnections = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/connections";
		private const string relCalcChain = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/calcChain";
		private const string relTable = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/table";
		private const string relQueryTable = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/queryTable";
		private const string relPivotCacheDefinition = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotCacheDefinition";
		private const string relPivotCacheRecords = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotCacheRecords";
		private const string relPivotTable = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotTable";
		private const string relSharedStrings = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/sharedStrings";
		private const string relStyle = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles";

		/*
		 * Content Types
		 */
		private const string contentTypeAppXml = "application/xml";
		private const string contentTypeSheetMain = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml";
		private const string contentTypeStyles = "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml";
		private const string contentTypeWorksheet = "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml";
		private const string contentTypeConnections = "application/vnd.openxmlformats-officedocument.spreadsheetml.connections+xml";
		private const string contentTypeCalcChain = "application/vnd.openxmlformats-officedocument.spreadsheetml.calcChain+xml";
		private const string contentTypeTable = "application/vnd.openxmlformats-officedocument.spreadsheetml.table+xml";
		private const string contentTypeQueryTable = "application/vnd.openxmlformats-officedocument.spreadsheetml.queryTable+xml";
		private const string contentTypeSharedStrings = "application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml";
		private const string contentTypePivotTable = "application/vnd.openxmlformats-officedocument.spreadsheetml.pivotTable+xml";
		private const string contentTypePivotCacheDefinition = "application/vnd.openxmlformats-officedocument.spreadsheetml.pivotCacheDefinition+xml";
		private const string contentTypePivotCacheRecords = "application/vnd.openxmlformats-officedocument.spreadsheetml.pivotCacheRecords+xml";

		/*
		 * Variables
		 */
		private static ErbPublishReportForm _formPublish = SmartListBuilder.Forms.ErbPublishReport;
		/// <summary>
		/// Both fields are bound to the publish form when the type is first used, before Initialize
		/// runs.
		/// </summary>
		private static ErbPublishReportForm.PublishReportWindow _windowPublish = _formPublish.PublishReport;

		//The global list of the companies
		private static List<GpCompany> _gpCompanies;

		//The global list of the columns
		private static List<Column> _summaryColumns;
		#endregion

		#region Enums

		/// <summary>
		/// The publish destinations
		/// </summary>
		private enum PublishType : int
		{
			/// <summary>
			/// These values are compared with LocalPublishType.Value after conversion to Int16, so
			/// they must match the values the form stores.
			/// </summary>
			File = 2,
			ReportList = 1,
			Sharepoint = 3,
		}
		#endregion

		#region Event Methods
		/// <summary>
		/// Initialize event
		/// </summary>
		public void Initialize()
		{
			///////////////////////////////////////////////////////////////////////////////
			//Events to fire after the GP save
			///////////////////////////////////////////////////////////////////////////////
			_windowPublish.LocalPublishButton.ClickAfterOriginal += new EventHandler(LocalPublishButton_ClickAfterOriginal);
		}

		/// <summary>
		/// The Publish Button clicked event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LocalPublishButton_ClickAfterOriginal(object sender, EventArgs e)
		{
			//Exit if no excel report is to be created
			if (!_windowPublish.LocalCreateExcelReport.Value)
				return;

			//Get the publish method
			SingleSelectList<Int16> publish = _windowPublish.LocalPublishMethod;

			try
			{
				//Get the list of fields that need to be the sum
				GetSummaryColumns();

				//Get the list of Dynamics GP companies and fields
				GetCompanies();

				//Generate the excel sheet(s)
				Generate();
			}
			catch (Exception ex)
			{
				// A failure to load WindowsBase (which provides System.IO.Packaging) gets its own
				// dialog; every other error shows only its message. The match is case-insensitive
				// because the message is lowercased first.
				if (ex.Message.ToLower().Contains(dotNetMessage))
				{
					using (FormMessage formMessage = new FormMessage())
					{
						formMessage.ShowDialog();
					}
				}
				else
					System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Removes the / on the end of a file path
		/// </summary>
		/// <param name="path"></param>
		private string RemoveTrailing(string path)
		{
			// Only one trailing separator is removed. "C:\Out\\" becomes "C:\Out\".
			if (path.EndsWith("\\") || path.EndsWith("/"))
			{
				return path.Substring(0, path.Length - 1);
			}
			return path;
		}

		#endregion

		#region General Methods

		/// <summary>
		/// Start the creation of the file
		/// </summary>
		private void Generate()
		{
			string fullOutputPath = string.Empty;
			string outputPath;
			FrontPageRPC frontPageRPC;
			string sharePointPath;
			bool result;
			FileInfo fileInfo;

			string odcPath;
			string sharePointOdcPath;
			FileInfo fileInfoOdc;

			//File Directory
			if (!_windowPublish.ConsolidateReport.Value)
			{
				fullOutputPath = string.Empty;
				//File Directory
				if (_windowPublish.LocalPublishType.Value == Convert.ToInt16(PublishType.File))
				{
					outputPath = RemoveTrailing(_windowPublish.ExcelReportLocation.Value.Trim());
					fullOutputPath = outputPath + "\\" + _windowPublish.ExcelReportFilename.Value + ".xlsx";
					// The source folder is the output path with ".xlsx" removed. For example,
					// C:\Out\Sales.xlsx is built from the folder C:\Out\Sales. Replace removes
					// every occurrence of ".xlsx" in the path, not only the last one.
					PackageFile(fullOutputPath, fullOutputPath.Replace(".xlsx", String.Empty));
				}
				else if (_windowPublish.LocalPublishType.Value == Convert.ToInt16(PublishType.ReportList))
				{
					foreach (GpCompany gpCompany in _gpCompanies)
					{
						// RemoveTrailing runs after the subfolder is appended, so only the
						// separator at the very end is removed. An empty subfolder gives
						// location\DBID.
						outputPath = RemoveTrailing(_windowPublish.ExcelReportLocation.Value + "\\" + gpCompany.DatabaseId + "\\" + _windowPublish.LocalSubfolder.Value);
						fullOutputPath = outputPath + "\\" + _windowPublish.ExcelReportFilename.Value + ".xlsx";
						PackageFile(fullOutputPath, fullOutputPath.Replace(".xlsx", String.Empty));
					}
				}
				else if (_windowPublish.LocalPublishType.Value == Convert.ToInt16(PublishType.Sharepoint))
				{
					//Get Publish Path
					frontPageRPC = new FrontPageRPC();
					// For SharePoint, the workbook is built in the current directory, uploaded,
					// and then the local copy is deleted.
					outputPath = RemoveTrailing(System.Environment.CurrentDirectory);
					fullOutputPath = outputPath + "\\" + _windowPublish.ExcelReportFilename.Value + ".xlsx";

					PackageFile(fullOutputPath, fullOutputPath.Replace(".xlsx", String.Empty));
					sharePointPath = _windowPublish.ExcelReportLocation.Value + "/" + _windowPublish.ExcelReportFilename.Value + ".xlsx";
					result = frontPageRPC.PutDocument(sharePointPath, fullOutputPath);
					// A failed upload keeps the local file and stops the publish with its message.
					if (!result) throw new Exception("Could not upload " + fullOutputPath + " to " + sharePointPath);
					fileInfo = new FileInfo(fullOutputPath);
					fileInfo.Delete();

					foreach (GpCompany gpCompany in _gpCompanies)
					{
						// The .odc file is expected in the current directory as "DBID name.odc"
						// and is uploaded as "DBID_name.odc". For example, TWO Sales.odc is
						// uploaded as TWO_Sales.odc. The local file is deleted afterwards.
						odcPath = fullOutputPath = System.Environment.CurrentDirectory + "\\" + gpCompany.DatabaseId + " " + _windowPublish.DataConnectionFilename.Value + ".odc";
						sharePointOdcPath =
							_windowPublish.DataConnectionLocation.Value + "/" + gpCompany.DatabaseId + "_" + _windowPublish.DataConnectionFilename.Value + ".odc";

						result = frontPageRPC.PutDocument(sharePointOdcPath, odcPath);
						if (!result) throw new Exception("Could not upload " + odcPath + " to " + sharePointOdcPath);
						fileInfoOdc = new FileInfo(odcPath);
						fileInfoOdc.Delete();
					}
				}
			}
			else
			{
				//Perform for each company
				foreach (GpCompany gpCompany in _gpCompanies)
				{
					fullOutputPath = string.Empty;
					odcPath = string.Empty;
					outputPath = string.Empty;

					//File Directory
					if (_windowPublish.LocalPublishType.Value == Convert.ToInt16(PublishType.File))
					{
						outputPath = RemoveTrailing(_windowPublish.ExcelReportLocation.Value);
						fullOutputPath = outputPath + "\\" + gpCompany.DatabaseId + " " + _windowPublish.ExcelReportFilename.Value + ".xlsx";

					}
					else if (_windowPublish.LocalPublishType.Value == Convert.ToInt16(PublishType.ReportList))
					{
						outputPath =
							RemoveTrailing(_windowPublish.ExcelReportLocation.Value + "\\" + gpCompany.DatabaseId + "\\" + _windowPublish.LocalSubfolder.Value);

						fullOutputPath = outputPath + "\\" + gpCompany.DatabaseId + " " + _windowPublish.ExcelReportFilename.Value + ".xlsx";
					}
					else if (_windowPublish.LocalPublishType.Value == Convert.ToInt16(PublishType.Sharepoint))
					{
						// for SP we need to create a temp file and send it up
						outputPath = RemoveTrailing(System.Environment.CurrentDirectory + "\\" + gpCompany.DatabaseId);
						// For example, company TWO and file name Sales give <current dir>\TWO
						// Sales.xlsx.
						fullOutputPath = outputPath + " " + _windowPublish.ExcelReportFilename.Value + ".xlsx";
					}

					PackageFile(fullOutputPath, fullOutputPath.Replace(".xlsx", String.Empty));
					if (_windowPublish.LocalPublishType.Value == Convert.ToInt16(PublishType.Sharepoint))
					{
						//Get Publish Path
						frontPageRPC = new FrontPageRPC();
						// For example, location/TWO/sub/TWO_Sales.xlsx, with the same folder
						// layout as the report list.
						sharePointPath = _windowPublish.ExcelReportLocation.Value + "/" + gpCompany.DatabaseId + "/" + _windowPublish.LocalSubfolder.Value + "/" + gpCompany.DatabaseId + "_" + _windowPublish.ExcelReportFilename.Value + ".xlsx";
						result = frontPageRPC.PutDocument(sharePointPath, fullOutputPath);
						if (!result) throw new Exception("Could not upload " + fullOutputPath + " to " + sharePointPath);
						fileInfo = new FileInfo(fullOutputPath);
						fileInfo.Delete();

						odcPath = fullOutputPath = System.Environment.CurrentDirectory + "\\" + gpCompany.DatabaseId + " " + _windowPublish.DataConnectionFilename.Value + ".odc";
						sharePointOdcPath =
							_windowPublish.DataConnectionLocation.Value + "/" + gpCompany.DatabaseId + "/" + _windowPublish.LocalSubfolder.Value + "/" + gpCompany.DatabaseId + "_" + _windowPublish.DataConnectionFilename.Value + ".odc";

						result = frontPageRPC.PutDocument(sharePointOdcPath, odcPath);
						if (!result) throw new Exception("Could not upload " + odcPath + " to " + sharePointOdcPath);
						fileInfoOdc = new FileInfo(odcPath);
						fileInfoOdc.Delete();
					}
				}
			}
		}

		/// <summary>
		/// Get the list of companies from the compnies field
		/// </summary>
		private void GetCompanies()
		{
			//Get the value of the hidden field
			string valueCompany = _windowPublish.LocalCompanies.Value;
			// Companies are separated by carriage returns only. Each entry must be "DBID|Name": an
			// entry with fewer than two fields throws IndexOutOfRangeException. Empty entries are
			// skipped.
			string[] entries = valueCompany.Split('\r');

			//Initialize the global list
			_gpCompanies = new List<GpCompany>();

			//Get the fields for each company
			foreach (string entry in entries)
			{
				//Skip empty items
				if (entry == String.Empty)
					continue;

				//Get the a wrapper company object
				string[] parts = entry.Split('|');

				string dataBaseId = parts[0];
				string name = parts[1];

				string connectionString = GetConnectionString(dataBaseId);
				// "[[COMPANY]].dbo" is reduced to "dbo", so the query text does not name a company
				// database.
				GpCompany gpCompany = new GpCompany(dataBaseId, name, connectionString, _windowPublish.TextField.Value.Replace("[[COMPANY]].dbo", "dbo"));
				// Every company gets its own column list built from the same fields and summaries.
				gpCompany.Columns = GetColumns();
				_gpCompanies.Add(gpCompany);

			}
		}

		/// <summary>
		/// Get the list of summary columns from the summary fields field
		/// </summary>
		private void GetSummaryColumns()
		{
			//Get the value of the hidden field
			string valueSummaryColumn = _windowPublish.LocalSummaryFields.Value;
			// Each entry is "column|function". An entry without a "|" throws
			// IndexOutOfRangeException.
			string[] entries = valueSummaryColumn.Split('\r');

			//Initialize the global list
			_summaryColumns = new List<Column>();

			//Get each summary column
			foreach (string entry in entries)
			{
				//Skip empty items
				if (entry == String.Empty)
					continue;

				//Get the a wrapper column object
				string[] parts = entry.Split('|');

				string columnName = parts[0];
				string expression = parts[1];

				Column column = new Column(columnName);
				column.Function = expression;
				column.IsSummary = true;
				_summaryColumns.Add(column);
			}
		}

		/// <summary>
		/// Get the connection string
		/// </summary>
		/// <param name="databaseId">The database id of the company</param>
		/// <returns></returns>
		private string GetConnectionString(string databaseId)
		{
			string result = _windowPublish.LocalConnectionString.Value;
			// Every "[[COMPANY]]" is replaced. For example, "Database=[[COMPANY]]" with TWO gives
			// "Database=TWO".
			result = result.Replace("[[COMPANY]]", databaseId);
			return result;
		}

		/// <summary>
		/// Get the wrapper columns
		/// </summary>
		/// <returns></returns>
		private List<Column> GetColumns()
		{
			List<Column> result = new List<Column>();

			//Get the value of the hidden field
			string columns = _windowPublish.LocalFields.Value;
			// Fields are separated by carriage returns only. Each non-empty entry becomes one
			// column, in the order given.
			string[] fields = columns.Split('\r');

			//Get each field and build the object
			foreach (string field in fields)
			{
				//Skip empty items
				if (field == String.Empty)
					continue;

				Column column = new Column(field);

				// BinarySearch only gives correct results on a list sorted by the same CompareTo,
				// so the summary list must be sorted before the search.
				_summaryColumns.Sort();
				int index = _summaryColumns.BinarySearch(column);

				// A negative index means the field is not a summary column. It then keeps
				// IsSummary false and a null Function.
				if (index >= 0)
				{
					column.IsSummary = _summaryColumns[index].IsSummary;
					column.Function = _summaryColumns[index].Function;
				}

				result.Add(column);
			}

			return result;
		}

		private void PackageFile(string fileToCreate, string folderToZip)
		{

			/*
			 * We need to read the workbook.xml and source each of the worksheet names to 
			 * package them in the order we need them.  We cannot be guaranteed that they 
			 * will read in that order from the folder
			 */

			StreamReader reader = new StreamReader(folderToZip + @"\xl\workbook.xml", Encoding.GetEncoding(1252));
			// All part files are read as code page 1252 and re-saved through XmlDocument.
			string workbookXMLData = reader.ReadToEnd();
			reader.Close();

			Package myPackage = CreatePackageWithName(fileToCreate);
			// A placeholder part is created as soon as the package is opened and is deleted again
			// before closing, so it never appears in the saved workbook.
			WriteDefaultExcelDocumentPart(myPackage, "/default.xml", contentTypeAppXml);

			XmlDocument workbookXMLDataDoc = new XmlDocument();
			workbookXMLDataDoc.InnerXml = workbookXMLData;
			WriteExcelDocumentPart(myPackage, "/xl/workbook.xml", contentTypeSheetMain, workbookXMLDataDoc);
			// The package-level relationship to the workbook uses rId1. It lives in the package's
			// own relationship part, so it cannot clash with the workbook's rId numbers below.
			CreatePackageRelationship(myPackage, "/xl/workbook.xml", "xl/workbook.xml", relOfficeDocument, "rId1");

			DirectoryInfo sheetFolder = new DirectoryInfo(folderToZip + @"\xl\worksheets\");
			// GetFiles returns no set order, so the files are sorted by number (sheet2.xml before
			// sheet10.xml) to give the ids that workbook.xml names.
			FileInfo[] partFiles = sheetFolder.GetFiles("*.xml", SearchOption.TopDirectoryOnly);
			Array.Sort(partFiles, (a, b) => a.Name.Length == b.Name.Length ? string.CompareOrdinal(a.Name, b.Name) : a.Name.Length - b.Name.Length);
			// One counter numbers every relationship from workbook.xml: worksheets, pivot cache
			// definitions, shared strings, calc chain and connections. This keeps their ids
			// unique. For example, with three sheets, no pivot and a calc chain: sheets get
			// rId1-rId3, sharedStrings rId4, calcChain rId5 and connections rId6.
			int counter = 1;
			foreach (FileInfo partFile in partFiles)
			{
				reader = new StreamReader(partFile.FullName, Encoding.GetEncoding(1252));
				string partXMLData = reader.ReadToEnd();
				reader.Close();

				XmlDocument partXMLDataDoc = new XmlDocument();
				partXMLDataDoc.InnerXml = partXMLData;
				WriteExcelDocumentPart(myPackage, "/xl/worksheets/" + partFile.Name, contentTypeWorksheet, partXMLDataDoc);
				CreatePackagePartRelationship(myPackage, "/xl/workbook.xml", "worksheets/" + partFile.Name, relWorksheet, "rId" + counter.ToString());
				counter++;
			}

			// Report type 1 packs tables and query tables. Type 2 packs pivot tables and pivot
			// caches. Worksheets are written first because each later relationship looks up its
			// parent part with GetPart, which needs that part to exist already.
			if (_windowPublish.ExcelReportType.Value == 1)
			{
				DirectoryInfo tableFolder = new DirectoryInfo(folderToZip + @"\xl\tables\");
				partFiles = tableFolder.GetFiles("*.xml", SearchOption.TopDirectoryOnly);
				foreach (FileInfo partFile in partFiles)
				{

					reader = new StreamReader(partFile.FullName, Encoding.GetEncoding(1252));
					string partXMLData = reader.ReadToEnd();
					reader.Close();

					XmlDocument partXMLDataDoc = new XmlDocument();
					partXMLDataDoc.InnerXml = partXMLData;

					WriteExcelDocumentPart(myPackage, "/xl/tables/" + partFile.Name, contentTypeTable, partXMLDataDoc);
					// The owning sheet is found from the file name, for example table1.xml becomes
					// sheet1.xml. Each sheet therefore takes at most one table, and that table is
					// always rId1 on the sheet.
					CreatePackagePartRelationship(myPackage, "/xl/worksheets/" + partFile.Name.Replace("table", "sheet"), "../tables/" + partFile.Name, relTable, "rId1");
				}
			}

			if (_windowPublish.ExcelReportType.Value == 1)
			{
				DirectoryInfo queryTableFolder = new DirectoryInfo(folderToZip + @"\xl\queryTables\");
				partFiles = queryTableFolder.GetFiles("*.xml", SearchOption.TopDirectoryOnly);
				foreach (FileInfo partFile in partFiles)
				{
					reader = new StreamReader(partFile.FullName, Encoding.GetEncoding(1252));
					string partXMLData = reader.ReadToEnd();
					reader.Close();

					XmlDocument partXMLDataDoc = new XmlDocument();
					partXMLDataDoc.InnerXml = partXMLData;

					WriteExcelDocumentPart(myPackage, "/xl/queryTables/" + partFile.Name, contentTypeQueryTable, partXMLDataDoc);
					// Query tables must come after tables: queryTable2.xml attaches to the already
					// written table2.xml.
					CreatePackagePartRelationship(myPackage, "/xl/tables/" + partFile.Name.Replace("queryTable", "table"), "../queryTables/" + partFile.Name, relQueryTable, "rId1");
				}
			}

			if (_windowPublish.ExcelReportType.Value == 2)
			{
				DirectoryInfo pivotTableFolder = new DirectoryInfo(folderToZip + @"\xl\pivotTables\");
				partFiles = pivotTableFolder.GetFiles("*.xml", SearchOption.TopDirectoryOnly);

				foreach (FileInfo partFile in partFiles)
				{
					reader = new StreamReader(partFile.FullName, Encoding.GetEncoding(1252));
					string partXMLData = reader.ReadToEnd();
					reader.Close();

					XmlDocument partXMLDataDoc = new XmlDocument();
					partXMLDataDoc.InnerXml = partXMLData;

					WriteExcelDocumentPart(myPackage, "/xl/pivotTables/" + partFile.Name, contentTypePivotTable, partXMLDataDoc);
					// For example, pivotTable1.xml attaches to sheet1.xml as its rId1. The sheet
					// part must already exist.
					CreatePackagePartRelationship(myPackage, "/xl/worksheets/" + partFile.Name.Replace("pivotTable", "sheet"), "../pivotTables/" + partFile.Name, relPivotTable, "rId1");
				}
			}

			if (_windowPublish.ExcelReportType.Value == 2)
			{
				DirectoryInfo pivotCacheFolder = new DirectoryInfo(folderToZip + @"\xl\pivotCache\");
				// Only definition files are read here. Record files are added after connections,
				// because they attach to these definition parts.
				partFiles = pivotCacheFolder.GetFiles("pivotCacheDefinition*.xml", SearchOption.TopDirectoryOnly);
				Array.Sort(partFiles, (a, b) => a.Name.Length == b.Name.Length ? string.CompareOrdinal(a.Name, b.Name) : a.Name.Length - b.Name.Length);
				foreach (FileInfo partFile in partFiles)
				{
					reader = new StreamReader(partFile.FullName, Encoding.GetEncoding(1252));
					string partXMLData = reader.ReadToEnd();
					reader.Close();

					XmlDocument partXMLDataDoc = new XmlDocument();
					partXMLDataDoc.InnerXml = partXMLData;

					WriteExcelDocumentPart(myPackage, "/xl/pivotCache/" + partFile.Name, contentTypePivotCacheDefinition, partXMLDataDoc);
					// The definition is linked twice: from its pivot table
					// (pivotCacheDefinition1.xml goes to pivotTable1.xml) and from the workbook
					// under the next shared counter id.
					CreatePackagePartRelationship(myPackage, "/xl/pivotTables/" + partFile.Name.Replace("pivotCacheDefinition", "pivotTable"), "../pivotCache/" + partFile.Name, relPivotCacheDefinition, "rId1");
					CreatePackagePartRelationship(myPackage, "/xl/workbook.xml", "pivotCache/" + partFile.Name, relPivotCacheDefinition, "rId" + counter.ToString());
					counter++;
				}
			}

			//Write the string table
			reader = new StreamReader(folderToZip + @"\xl\sharedStrings.xml", Encoding.GetEncoding(1252));
			string sharedStringsXMLData = reader.ReadToEnd();
			reader.Close();

			XmlDocument sharedStringsXMLDataDoc = new XmlDocument();
			sharedStringsXMLDataDoc.InnerXml = sharedStringsXMLData;
			WriteExcelDocumentPart(myPackage, "/xl/sharedStrings.xml", contentTypeSharedStrings, sharedStringsXMLDataDoc);
			CreatePackagePartRelationship(myPackage, "/xl/workbook.xml", "sharedStrings.xml", relSharedStrings, "rId" + counter.ToString());
			counter++;

			//Calc chain
			if (File.Exists(folderToZip + @"\xl\calcChain.xml"))
			{
				reader = new StreamReader(folderToZip + @"\xl\calcChain.xml", Encoding.GetEncoding(1252));
				string calcChainXMLData = reader.ReadToEnd();
				reader.Close();

				XmlDocument calcChainXMLDataDoc = new XmlDocument();
				calcChainXMLDataDoc.InnerXml = calcChainXMLData;
				WriteExcelDocumentPart(myPackage, "/xl/calcChain.xml", contentTypeCalcChain, calcChainXMLDataDoc);
				CreatePackagePartRelationship(myPackage, "/xl/workbook.xml", "calcChain.xml", relCalcChain, "rId" + counter.ToString());
				counter++;
			}

			//Connections
			reader = new StreamReader(folderToZip + @"\xl\connections.xml", Encoding.GetEncoding(1252));
			string connectionsXMLData = reader.ReadToEnd();
			reader.Close();

			XmlDocument connectionsXMLDataDoc = new XmlDocument();
			connectionsXMLDataDoc.InnerXml = connectionsXMLData;
			WriteExcelDocumentPart(myPackage, "/xl/connections.xml", contentTypeConnections, connectionsXMLDataDoc);
			CreatePackagePartRelationship(myPackage, "/xl/workbook.xml", "connections.xml", relConnections, "rId" + counter.ToString());

			if (_windowPublish.ExcelReportType.Value == 2)
			{
				DirectoryInfo pivotCacheFolder = new DirectoryInfo(folderToZip + @"\xl\pivotCache\");
				partFiles = pivotCacheFolder.GetFiles("pivotCacheRecords*.xml", SearchOption.TopDirectoryOnly);
				foreach (FileInfo partFile in partFiles)
				{
					reader = new StreamReader(partFile.FullName, Encoding.GetEncoding(1252));
					string partXMLData = reader.ReadToEnd();
					reader.Close();

					XmlDocument partXMLDataDoc = new XmlDocument();
					partXMLDataDoc.InnerXml = partXMLData;

					WriteExcelDocumentPart(myPackage, "/xl/pivotCache/" + partFile.Name, contentTypePivotCacheRecords, partXMLDataDoc);
					// The target has no folder because the records file sits in the same
					// pivotCache folder as its definition. For example, pivotCacheRecords1.xml is
					// linked from pivotCacheDefinition1.xml.
					CreatePackagePartRelationship(myPackage, "/xl/pivotCache/" + partFile.Name.Replace("pivotCacheRecords", "pivotCacheDefinition"), partFile.Name, relPivotCacheRecords, "rId1");
				}
			}

			//Delete the default relationship
			DeletePackagePart(myPackage, "/default.xml");

			//We're done..let's close the package lest we throw an ambiguous error message.
			ClosePackage(myPackage);

			//We need to finally delete the raw directory
			DirectoryInfo rawFolder = new DirectoryInfo(folderToZip);
			// The raw folder is removed only after the package has closed without error. If any
			// earlier step throws, the folder stays on disk.
			rawFolder.Delete(true);
		}

		/// <summary>
		/// A method to create a package with a given name.  Package will be started with name in local path.
		/// </summary>
		/// <param name="fileName">The full path to create as string.</param>
		/// <returns>The package that is created.</returns>
		private Package CreatePackageWithName(string fileName)
		{
			// FileMode.Create overwrites any workbook already at this path.
			return Package.Open(fileName, FileMode.Create);
		}

		/// <summary>
		/// A method to close the package
		/// </summary>
		/// <param name="package">The package to close.</param>
		private void ClosePackage(Package package)
		{
			package.Close();
		}

		/// <summary>
		/// A method to create a new package part in the workbook
		/// </summary>
		/// <param name="package">The package we are using.</param>
		/// <param name="uri">The uri of the relationship we are creating</param>
		/// <param name="contentType">The content/Mime type we are using.</param>
		/// <returns>The part that is created in the package.</returns>
		private PackagePart CreatePackagePart(Package package, Uri uri, string contentType)
		{
			return package.CreatePart(uri, contentType);
		}

		/// <summary>
		/// A method to create a new package part relationship with a given URI
		/// </summary>
		/// <param name="package">The packaged to create the relationship in.</param>
		/// <param name="partName">The relationship partname with the / between components.</param>
		/// <param name="targetName">The relationship target with / between components.</param>
		/// <param name="relationshipType">The relationship type to write.</param>
		/// <param name="relationshipId">The relationship id to write.</param>
		private void CreatePackagePartRelationship(Package package, string partName, string targetName, string relationshipType, string relationshipId)
		{
			Uri packageParentRelationshipUri = new Uri(partName, UriKind.Relative);
			Uri packageRelationshipUri = new Uri(targetName, UriKind.Relative);
			PackagePart packageParentPart;
			packageParentPart = package.GetPart(packageParentRelationshipUri);
			packageParentPart.CreateRelationship(packageRelationshipUri, TargetMode.Internal, relationshipType, relationshipId);
		}

		/// <summary>
		/// A method to create a packages relationship to a file...like workbook.xml
		/// </summary>
		/// <param name="package">The package to create the package relationship in.</param>
		/// <param name="partName">The part name in the format with / between components.</param>
		/// <param name="targetName">The target name with / between components.</param>
		/// <param name="relationshipType">The relationship type to write.</param>
		/// <param name="relationshipId">The relationship id to write.</param>
		private void CreatePackageRelationship(Package package, string partName, string targetName, string relationshipType, string relationshipId)
		{
			Uri packageParentRelationshipUri = new Uri(partName, UriKind.Relative);
			Uri packageRelationshipUri = new Uri(targetName, UriKind.Relative);
			package.GetPart(packageParentRelationshipUri);
			package.CreateRelationship(packageRelationshipUri, TargetMode.Internal, relationshipType, relationshipId);
		}

		/// <summary>
		/// A method to delete the package part
		/// </summary>
		/// <param name="package">The package to delete the part from.</param>
		/// <param name="partName">The package part as a string to delete with the / between the components.</param>
		private void DeletePackagePart(Package package, string partName)
		{
			Uri packageParentDeleteUri = new Uri(partName, UriKind.Relative);
			package.DeletePart(packageParentDeleteUri);
		}

		/// <summary>
		/// A method to write the default Excel document after a new package has been created.  This is so the package is populated.
		/// We then delete this document part from the package so that it does not exist anymore.
		/// So the package actually contains items that we want it to now.
		/// </summary>
		/// <param name="package">The package to write the default package part in.</param>
		/// <param name="uriString">The URI of the part being written as a string.</param>
		/// <param name="contentType">The content type or MIME type written.  Consider this the proxy for file type in Windows.</param>
		private void WriteDefaultExcelDocumentPart(Package package, string uriString, string contentType)
		{
			Uri defaultUri = new Uri(uriString, UriKind.Relative);
			package.CreatePart(defaultUri, contentType);
		}

		/// <summary>
		/// A method to write a standard document part (usually XML) to the package
		/// </summary>
		/// <param name="package">The package we are going to write the part in.</param>
		/// <param name="uriString">The URI part name as a string with the / between components.</param>
		/// <param name="contentType">The MIME type or content type of the file written.</param>
		/// <param name="document">The XmlDocument to write to the package part.</param>
		private void WriteExcelDocumentPart(Package package, string uriString, string contentType, XmlDocument document)
		{
			Uri partUri = new Uri(uriString, UriKind.Relative);
			PackagePart part = CreatePackagePart(package, partUri, contentType);

			// Closing the writer flushes the XML into the part stream. Without it the part could
			// be saved empty or cut short.
			StreamWriter partStream = new StreamWriter(part.GetStream(FileMode.Create, FileAccess.Write));
			document.Save(partStream);
			partStream.Close();
		}

		#endregion
	}

	/// <summary>
	/// Wrapper class to describe a GP company
	/// </summary>
	class GpCompany
	{
		#region Variables

		//The database id of the company
		private string _databaseId;

		//The name of the company
		private string _companyName;

		//The connection string
		private string _connectionString;

		//The execute string
		private string _executeString;

		//The list of columns
		private List<Column> _columns;
		#endregion

		#region Properties

		/// <summary>
		/// The database id for the company
		/// </summary>
		public string DatabaseId
		{
			get { return _databaseId; }
		}

		/// <summary>
		/// The name of the company
		/// </summary>
		public string CompanyName
		{
			get { return _companyName; }
		}

		/// <summary>
		/// The ODBC connection string
		/// </summary>
		public string ConnectionString
		{
			get { return _connectionString; }
		}

		/// <summary>
		/// The execute string
		/// </summary>
		public string ExecuteString
		{
			get { return _executeString; }
		}

		/// <summary>
		/// The list of columns
		/// </summary>
		public List<Column> Columns
		{
			get { return _columns; }
			set { _columns = value; }
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="databaseId"></param>
		/// <param name="companyName"></param>
		/// <param name="connectionString"></param>
		/// <param name="executeString"></param>
		public GpCompany(string databaseId, string companyName, string connectionString, string executeString)
		{
			_databaseId = databaseId;
			_companyName = companyName;
			_connectionString = connectionString;
			_executeString = executeString;
			_columns = new List<Column>();
		}
		#endregion
	}
}
