/*
 * Holds the working state of a SmartList viewer hosted in Dynamics GP and turns it into SQL text.
 * Initialise reads the company, user, database and formatting context from Dexterity globals and
 * works out the fiscal year and period dates around the user date. LoadFields fills ColumnSettings
 * and a field tree, one node per loadable field. The Select* methods then record the chosen
 * columns as sort items that point into ColumnSettings by index. GetTableSql, GetSqlScript and
 * GetSmartConnectDataSql assemble queries from those selections, and the favourite methods save or
 * restore them. Initialise must run first, because until then ColumnSettings and
 * TrialBalanceOptions are null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.Dynamics.GP.SmartView.Classes;
using lanleRa.Dynamics.GP.SmartView.Helpers;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Microsoft.Dexterity.Applications.SmartViewDictionary;
using Microsoft.Dexterity.Bridge;

namespace lanleRa.Dynamics.GP.SmartView
{
	/// <summary>
	/// Every list here lives as long as the instance, so callers reset state through the Clear*
	/// methods and LoadFields rather than by creating a new object.
	/// </summary>
	public class DataAccess
	{
		private string _userId;
		
		/// <summary>
		/// Count of account segments, read in Initialise and RestartSmartView; GetAccountNumberSql
		/// emits one substring per segment from 1 up to this value.
		/// </summary>
		private short _numberOfSegments;
		/// <summary>
		/// Text placed between account segments by GetAccountNumberSql after it is passed through
		/// FormatSqlString.
		/// </summary>
		private string _accountSeparator;

		/// <summary>
		/// The 12-element array is replaced by DynamicsGpHelper.GetAccountSegmentWidths in
		/// Initialise; GetAccountNumberSql reads it from element 1 upward, so element 0 is not used
		/// there.
		/// </summary>
		private short[] _segmentWidths = new short[12];

		/// <summary>
		/// Masks taken from Dynamics GP message text in Initialise; GetStringSql applies them to
		/// phone and social security fields, and GetStringMask hands them out for string formats 2
		/// and 3.
		/// </summary>
		private string _maskPhoneNumber;
		private string _maskSsn;
		/// <summary>
		/// Functional currency decimal places, used as the decimal count for currency, quantity and
		/// multicurrency number formats in GetDynamicsNumberFormat.
		/// </summary>
		private short _defaultDecimals;

		/// <summary>
		/// Columns selected for the main grid; each item's Index is a position in ColumnSettings,
		/// and list order is the order in which GetSqlScript emits the columns.
		/// </summary>
		private readonly List<SortItem> _sortItems = new List<SortItem>();
		/// <summary>
		/// Selected columns for the aged trial balance detail grid, kept apart from the main list
		/// and read by GetDetailTableSql and SaveDetailFavoriteColumns.
		/// </summary>
		private readonly List<SortItem> _detailsortItems = new List<SortItem>();
		/// <summary>
		/// Grouped columns by name, applied to the grid by LoadGroups when no favourite is loaded.
		/// </summary>
		private readonly List<GroupItem> _groupItems = new List<GroupItem>();
		/// <summary>
		/// Footer summary choices, keyed by column name and read back by position.
		/// </summary>
		private readonly List<SummaryItem> _summaryItems = new List<SummaryItem>();

		/// <summary>
		/// Date bounds and display flags for the previous, current and next fiscal year and period,
		/// written by CalculatePeriodDates and its helpers and read through DisplayFiscalDateOption
		/// and GetPeriodDate.
		/// </summary>
		private readonly FiscalPeriodSettings _fiscalPeriodSettings = new FiscalPeriodSettings();

		public string SmartViewUser
		{
			get;
			set;
		}

		public string SmartViewPassword
		{
			get;
			set;
		}

		public string DatabaseName
		{
			get;
			set;
		}

		public string Server
		{
			get;
			set;
		}

		public string SystemDatabase
		{
			get;
			set;
		}

		public int CommandTimeout
		{
			get;
			set;
		}

		public string ConnectionString
		{
			get;
			set;
		}

		public bool UseSmartConnect
		{
			get;
			set;
		}

		public WebClient SmartConnectWebClient
		{
			get;
			set;
		}

		public char KeySeparator
		{
			get;
			set;
		}

		public List<ColumnSettings> ColumnSettings
		{
			get;
			set;
		}

		/// <summary>
		/// A field number of 100 or more marks a detail field throughout this class, so this is
		/// true as soon as any such column has been loaded into ColumnSettings.
		/// </summary>
		public bool DetailFieldsAdded
		{
			get
			{
				return ColumnSettings.Any(columnSetting => columnSetting.FieldNumber >= 100);
			}
		}

		public AgedTrialBalanceOptions TrialBalanceOptions
		{
			get;
			set;
		}

		public NumberFormats NumberDisplayFormats
		{
			get;
			set;
		}

		public string UserId
		{
			get
			{
				return _userId;
			}

			// Setting the user also re-evaluates CanUserCreateTables through a Dexterity function,
			// so every assignment, including the one in RestartSmartView, refreshes that flag.
			set
			{
				_userId = value;
				CanUserCreateTables = Microsoft.Dexterity.Applications.SmartView.Functions.CanUserCreateTables.Invoke(_userId);
			}
		}

		public bool CanUserCreateTables
		{
			get;
			private set;
		}

		public DateTime UserDate
		{
			get;
			set;
		}

		public short CurrentCompanyNumber
		{
			get;
			set;
		}

		public string CurrentCompanyId
		{
			get;
			set;
		}

		public string CurrentCompanyName
		{
			get;
			set;
		}

		/// <summary>
		/// Order matters here: the connection string is built only after Server, DatabaseName and
		/// both SmartView credentials are set, and CalculatePeriodDates needs UserDate assigned
		/// before it runs.
		/// </summary>
		public void Initialise()
		{
			ColumnSettings = new List<ColumnSettings>();
			TrialBalanceOptions = new AgedTrialBalanceOptions();
			NumberDisplayFormats = NumberFormatHelper.GenerateNumberFormats();
			// Runs before the SmartView user and password globals are read further down.
			Microsoft.Dexterity.Applications.SmartView.Procedures.SetUserPasswordGlobals.Invoke();

			// The database name is taken from the intercompany id, so DatabaseName and
			// CurrentCompanyId hold the same value.
			DatabaseName = Microsoft.Dexterity.Applications.Dynamics.Globals.IntercompanyId.Value;
			SystemDatabase = Microsoft.Dexterity.Applications.Dynamics.Globals.SystemDatabaseName.Value;
			Server = Microsoft.Dexterity.Applications.SmartView.Functions.GetInstanceName.Invoke();
			UserId = (string)Microsoft.Dexterity.Applications.Dynamics.Globals.UserId;
			UserDate = Microsoft.Dexterity.Applications.Dynamics.Globals.UserDate.Value;
			CommandTimeout = Microsoft.Dexterity.Applications.SmartView.Globals.SmartViewCommandTimeout.Value;
			SmartViewUser = Microsoft.Dexterity.Applications.SmartView.Globals.SmartViewUserId.Value;
			SmartViewPassword = Microsoft.Dexterity.Applications.SmartView.Globals.SmartViewPassword.Value;
			// Built once here; RestartSmartView does not rebuild it.
			ConnectionString = SqlHelper.GetConnectionString(Server, DatabaseName, SmartViewUser, SmartViewPassword);

			CurrentCompanyNumber = Microsoft.Dexterity.Applications.Dynamics.Globals.CompanyId.Value;
			CurrentCompanyId = Microsoft.Dexterity.Applications.Dynamics.Globals.IntercompanyId.Value;
			CurrentCompanyName = Microsoft.Dexterity.Applications.Dynamics.Globals.CompanyName.Value;

			_numberOfSegments = Microsoft.Dexterity.Applications.Dynamics.Globals.NumberOfSegments.Value;
			_accountSeparator = Microsoft.Dexterity.Applications.Dynamics.Globals.AccountSegmentSeperator.Value;

			_maskPhoneNumber = DynamicsGpHelper.GetDynamicsGpMessage(0, 6055);
			_maskSsn = DynamicsGpHelper.GetDynamicsGpMessage(0, 19311);
			_defaultDecimals = Microsoft.Dexterity.Applications.Dynamics.Globals.FunctionalDecimalPlaces.Value;

			_segmentWidths = DynamicsGpHelper.GetAccountSegmentWidths();

			// Relies on UserDate set above to find the year and period that contain it.
			CalculatePeriodDates();

			WebClient webClient;
			// The helper reports whether SmartConnect is in use and gives back a web client; the
			// client is stored only when it is, so otherwise SmartConnectWebClient keeps its
			// previous value (null on first start).
			UseSmartConnect = SmartConnectHelper.GetSmartConnectSettings(out webClient);

			if (UseSmartConnect)
			{
				SmartConnectWebClient = webClient;
			}

			KeySeparator = KeyHelper.GetKeySeparator();
		}

		public bool DisplayEditorModeOption()
		{
			return Microsoft.Dexterity.Applications.SmartView.Globals.SmartViewDisplayEditorMode.Value;
		}

		/// <summary>
		/// Returns false until a company has been recorded, so a call before Initialise never
		/// reports a change; afterwards it compares the stored id with the current Dynamics
		/// intercompany global.
		/// </summary>
		public bool CheckForChangedCompany()
		{
			if (string.IsNullOrWhiteSpace(CurrentCompanyId))
			{
				return false;
			}
			return Microsoft.Dexterity.Applications.Dynamics.Globals.IntercompanyId.Value != CurrentCompanyId;
		}

		/// <summary>
		/// Same pattern as the company check: no stored user means no change, otherwise the stored
		/// id is compared with the current Dynamics user global.
		/// </summary>
		public bool CheckForChangedUser()
		{
			if (string.IsNullOrWhiteSpace(UserId))
			{
				return false;
			}
			return (string)Microsoft.Dexterity.Applications.Dynamics.Globals.UserId != UserId;
		}

		/// <summary>
		/// Re-reads the company and user context, number formats, account segment layout and fiscal
		/// period dates after a company or user switch; the rest of the state set by Initialise is
		/// kept as it is.
		/// </summary>
		public void RestartSmartView()
		{
			DatabaseName = Microsoft.Dexterity.Applications.Dynamics.Globals.IntercompanyId.Value;
			UserId = (string)Microsoft.Dexterity.Applications.Dynamics.Globals.UserId;
			UserDate = Microsoft.Dexterity.Applications.Dynamics.Globals.UserDate.Value;
			CurrentCompanyNumber = Microsoft.Dexterity.Applications.Dynamics.Globals.CompanyId.Value;
			CurrentCompanyId = Microsoft.Dexterity.Applications.Dynamics.Globals.IntercompanyId.Value;
			CurrentCompanyName = Microsoft.Dexterity.Applications.Dynamics.Globals.CompanyName.Value;

			_numberOfSegments = Microsoft.Dexterity.Applications.Dynamics.Globals.NumberOfSegments.Value;
			_accountSeparator = Microsoft.Dexterity.Applications.Dynamics.Globals.AccountSegmentSeperator.Value;
			_defaultDecimals = Microsoft.Dexterity.Applications.Dynamics.Globals.FunctionalDecimalPlaces.Value;

			NumberDisplayFormats = NumberFormatHelper.GenerateNumberFormats();

			// Period dates depend on the refreshed UserDate, so this call follows its assignment.
			CalculatePeriodDates();
			_segmentWidths = DynamicsGpHelper.GetAccountSegmentWidths();
		}

		public static int GetExcelExportFormat()
		{
			return Microsoft.Dexterity.Applications.SmartView.Globals.SmartViewExcelExport.Value;
		}

		/// <summary>
		/// The new setting's Index is the list count before the add, so Index always equals its
		/// position while the list is only appended to and cleared; for example, the third column
		/// added gets index 2. Sort items and tree node tags store this value.
		/// </summary>
		public int AddColumnSetting(string columnName, string sqlScript, string format, string summaryMethod, short fieldType, short tableNumber, int fieldNumber, short productId, int columnNumber, short sortColumn, short sortOrder, string smartConnectName, bool defaultColumn)
		{
			var itemIndex = ColumnSettings.Count;
			var columnSetting = new ColumnSettings
			    {
			        Index = itemIndex,
			        ColumnName = columnName,
			        ColumnNumber = columnNumber,
			        FieldNumber = fieldNumber,
			        FieldType = fieldType,
			        Format = format,
			        SortColumn = sortColumn,
			        SortOrder = sortOrder,
			        SqlScript = sqlScript,
			        TableNumber = tableNumber,
			        SummaryMethod = summaryMethod,
			        ProductId = productId,
			        SmartConnectColumnName = smartConnectName,
			        Default = defaultColumn
			    };
			ColumnSettings.Add(columnSetting);

			return itemIndex;
		}

		/// <summary>
		/// Linear search returning the first column whose name matches exactly; duplicates resolve
		/// to the earliest entry and no match gives -1.
		/// </summary>
		public int GetIndexFromColumnName(string columnName)
		{

			foreach (var columnSetting in from columnSetting in ColumnSettings
			                              where columnSetting.ColumnName == columnName
			                              select columnSetting)
			{
			    return columnSetting.Index;
			}
			return -1;
		}

		/// <summary>
		/// Looks only among the main grid's selected columns and returns the matching
		/// ColumnSettings index, not the position in the sort list; -1 when the column is not
		/// selected.
		/// </summary>
		public int GetIndexFromSortedColumnName(string columnName)
		{
			foreach (var columnSetting in from columnSetting in _sortItems
			                              where GetColumnName(columnSetting.Index) == columnName
			                              select columnSetting)
			{
			    return columnSetting.Index;
			}
			return -1;
		}

		/// <summary>
		/// Maps a SmartConnect column name to the SQL expression of the first matching column, or
		/// to an empty string when none matches.
		/// </summary>
		public string GetSqlFromSmartConnectColumn(string smartConnectColumn)
		{
			foreach (var columnSetting in from columnSetting in ColumnSettings
			                              where columnSetting.SmartConnectColumnName == smartConnectColumn
			                              select columnSetting)
			{
			    return columnSetting.SqlScript;
			}
			return string.Empty;
		}

		/// <summary>
		/// First column with the given column number, or -1.
		/// </summary>
		public int GetIndexFromColumnNumber(int columnNumber)
		{
			foreach (var columnSetting in from columnSetting in ColumnSettings
			                              where columnSetting.ColumnNumber == columnNumber
			                              select columnSetting)
			{
			    return columnSetting.Index;
			}
			return -1;
		}

		/// <summary>
		/// Favourites identify columns by table and field number, so this is how
		/// SelectFavoriteFields finds the current index; -1 when the pair is not loaded.
		/// </summary>
		public int GetIndexFromTableFieldNumber(short tableNumber, int fieldNumber)
		{
			foreach (var columnSetting in from columnSetting in ColumnSettings
			                              where columnSetting.TableNumber == tableNumber && columnSetting.FieldNumber == fieldNumber
			                              select columnSetting)
			{
			    return columnSetting.Index;
			}
			return -1;
		}

		/// <summary>
		/// The index accessors below read ColumnSettings directly and throw
		/// ArgumentOutOfRangeException for an index outside the list.
		/// </summary>
		public string GetSqlScript(int index)
		{
			return ColumnSettings[index].SqlScript;
		}

		public string GetFormat(int index)
		{
			return ColumnSettings[index].Format;
		}

		public string GetColumnName(int index)
		{
			return ColumnSettings[index].ColumnName;
		}

		public int GetFieldType(int index)
		{
			return ColumnSettings[index].FieldType;
		}

		/// <summary>
		/// Applies the same 100-or-more rule as DetailFieldsAdded to a single column.
		/// </summary>
		public bool GetFieldIsDetail(int index)
		{
			return ColumnSettings[index].FieldNumber >= 100;
		}

		public string GetSummaryMethod(int index)
		{
			return ColumnSettings[index].SummaryMethod;
		}

		public void ClearSummaryItems()
		{
			_summaryItems.Clear();
		}

		public void AddSummaryItem(string columnName, short summaryMethod, string displayFormat)
		{
			var summaryItem = new SummaryItem
			                                    {
			                                        Column = columnName,
			                                        Method = summaryMethod,
			                                        DisplayFormat = displayFormat
			                                    };

			_summaryItems.Add(summaryItem);
		}

		public int GetSummaryItemCount()
		{
			return _summaryItems.Count();
		}

		/// <summary>
		/// True when no summary item names the column, including when the list is empty.
		/// </summary>
		public bool IsSummaryMissing(string columnName)
		{
			return _summaryItems.All(summaryItem => summaryItem.Column != columnName);
		}

		public short GetSummaryItemMethod(int index)
		{
			return _summaryItems[index].Method;
		}

		public string GetSummaryItemColumn(int index)
		{
			return _summaryItems[index].Column;
		}

		public string GetSummaryItemDisplayFormat(int index)
		{
			return _summaryItems[index].DisplayFormat;
		}

		public void ClearSortItems(bool detail)
		{
			if (detail)
			{
				_detailsortItems.Clear();
				return;
			}
			_sortItems.Clear();
		}

		/// <summary>
		/// Chooses the detail or main list and removes the first item pointing at the given column
		/// index; nothing happens when none does.
		/// </summary>
		public void RemoveSortItem(int fieldId, bool detail)
		{
			RemoveSortItem(fieldId, detail ? _detailsortItems : _sortItems);
		}

		private static void RemoveSortItem(int fieldId, List<SortItem> sortItems)
		{
			foreach (var sortItem in sortItems)
			{
				if (sortItem.Index == fieldId)
				{
					// Returning straight after Remove matters: going on with the foreach over the
					// changed list would throw InvalidOperationException.
					sortItems.Remove(sortItem);
					return;
				}
			}
		}

		/// <summary>
		/// Appends to the chosen list without checking for duplicates, so adding the same index
		/// twice yields two columns.
		/// </summary>
		public void AddSortItem(int index, int sortNumber, short sortOrder, short summaryMethod, bool detail)
		{
			AddSortItem(index, sortNumber, sortOrder, summaryMethod, detail ? _detailsortItems : _sortItems);
		}

		private static void AddSortItem(int index, int sortNumber, short sortOrder, short summaryMethod, List<SortItem> sortItems)
		{
			var item = new SortItem
			                     {
			                         Index = index,
			                         SortNumber = sortNumber,
			                         SortOrder = sortOrder,
			                         FooterSummary = summaryMethod
			                     };
			sortItems.Add(item);
		}

		/// <summary>
		/// The accessors below take a position in the sort list, not a ColumnSettings index, and
		/// return values from the detail list when detail is true.
		/// </summary>
		public int GetSortItemCount(bool detail)
		{
			return (detail) ? _detailsortItems.Count() : _sortItems.Count();
		}

		public int GetSortItemColumnIndex(int sortItemNumber, bool detail)
		{
			return (!detail) ? _sortItems[sortItemNumber].Index : _detailsortItems[sortItemNumber].Index;
		}

		public int GetSortItemNumber(int sortItemNumber, bool detail)
		{
			return (!detail) ? _sortItems[sortItemNumber].SortNumber : _detailsortItems[sortItemNumber].SortNumber;
		}

		public int GetSortItemOrder(int sortItemNumber, bool detail)
		{
			return (!detail) ? _sortItems[sortItemNumber].SortOrder : _detailsortItems[sortItemNumber].SortOrder;
		}

		public short GetSortItemSummary(int sortItemNumber, bool detail)
		{
			return (!detail) ? _sortItems[sortItemNumber].FooterSummary : _detailsortItems[sortItemNumber].FooterSummary;
		}

		public void ClearGroupItems()
		{
			_groupItems.Clear();
		}

		/// <summary>
		/// The query is evaluated lazily over _groupItems, so the break right after Remove is
		/// needed to avoid enumerating the changed list; only the first match is removed.
		/// </summary>
		public void RemoveGroupItem(string columnName)
		{
			foreach (var groupItem in from groupItem in _groupItems
			                          where groupItem.Column == columnName
			                          select groupItem)
			{
				_groupItems.Remove(groupItem);
				break;
			}
		}

		public void AddGroupItem(string columnName)
		{
			var item = new GroupItem
			                      {
			                          Column = columnName
			                      };
			_groupItems.Add(item);
		}

		/// <summary>
		/// Walks every record of the custom export format table from first to last and passes each
		/// description and id to the form; any exception is shown to the user instead of being
		/// thrown.
		/// </summary>
		public void AddCustomExportFormats()
		{
			try
			{
				var svCustomExportFormats = Microsoft.Dexterity.Applications.SmartView.Tables.SvCustomExportFormats;
				var status = svCustomExportFormats.GetFirst();
				if (status == TableError.NoError)
				{
					while (status == TableError.NoError)
					{
						var formatId = svCustomExportFormats.SvExportFormatId.Value;
						var formatDescription = svCustomExportFormats.SvExportFormatDescription.Value;

					    FormSmartView.StaticVar.AddCustomExportFormat(formatDescription, formatId);

					    status = svCustomExportFormats.GetNext();
					}
				}
				svCustomExportFormats.Close();
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
			}
		}

		/// <summary>
		/// Looks up one format by id on key 1; when no record is found, the object comes back with
		/// its default property values.
		/// </summary>
		public CustomExportFormat GetCustomExportSettings(string formatId)
		{
		    var customExportFormat = new CustomExportFormat();
			var svCustomExportFormats = Microsoft.Dexterity.Applications.SmartView.Tables.SvCustomExportFormats;
			svCustomExportFormats.Key = 1;
			svCustomExportFormats.SvExportFormatId.Value = formatId;
			if (svCustomExportFormats.Get() == TableError.NoError)
			{
				customExportFormat.Delimiter = svCustomExportFormats.SvExportFormatDelimiter.Value;
				customExportFormat.UseQuotes = svCustomExportFormats.SvExportFormatQuotes.Value;
				customExportFormat.UseFormatting = svCustomExportFormats.SvExportFormatFormatting.Value;
			}
			svCustomExportFormats.Close();

		    return customExportFormat;
		}

		/// <summary>
		/// Scans fiscal year headers in table order and takes the first one whose first and last
		/// fiscal day enclose UserDate, storing its bounds. For example, a user date in March falls
		/// in a year running from January to December. Returns 0 when no year contains the date,
		/// and the stored bounds are then left untouched.
		/// </summary>
		private short GetCurrentFiscalYear()
		{
			short currentFiscalYear = 0;

			var syPeriodHdr = Microsoft.Dexterity.Applications.Dynamics.Tables.SyPeriodHdr;
			var status = syPeriodHdr.GetFirst();
			while (status == TableError.NoError)
			{
				var firstFiscalDay = syPeriodHdr.FirstFiscalDay.Value;
				var lastFiscalDay = syPeriodHdr.LastFiscalDay.Value;

				if (firstFiscalDay <= UserDate && lastFiscalDay >= UserDate)
				{
					currentFiscalYear = syPeriodHdr.Year.Value;
					_fiscalPeriodSettings.StartOfCurrentFiscalYear = firstFiscalDay;
					_fiscalPeriodSettings.EndOfCurrentFiscalYear = lastFiscalDay;
					break;
				}
				status = syPeriodHdr.GetNext();
			}
			syPeriodHdr.Close();

			return currentFiscalYear;
		}

		/// <summary>
		/// Positions on the current year's header by key 1, then GetNext moves to the following
		/// record in key order. Its year and bounds become the next fiscal year; 0 when either read
		/// fails.
		/// </summary>
		private short GetNextFiscalYear(short currentFiscalYear)
		{
			short nextFiscalYear = 0;

			var syPeriodHdr = Microsoft.Dexterity.Applications.Dynamics.Tables.SyPeriodHdr;
			syPeriodHdr.Key = 1;
			syPeriodHdr.Year.Value = currentFiscalYear;
			if (syPeriodHdr.Get() == TableError.NoError && syPeriodHdr.GetNext() == TableError.NoError)
			{
				nextFiscalYear = syPeriodHdr.Year.Value;
				_fiscalPeriodSettings.StartOfNextFiscalYear = syPeriodHdr.FirstFiscalDay.Value;
				_fiscalPeriodSettings.EndOfNextFiscalYear = syPeriodHdr.LastFiscalDay.Value;
			}
			syPeriodHdr.Close();

			return nextFiscalYear;
		}

		/// <summary>
		/// Mirror of GetNextFiscalYear using GetPrevious; returns 0 and leaves the stored bounds
		/// alone when there is no earlier header.
		/// </summary>
		private short GetPreviousFiscalYear(short currentFiscalYear)
		{
			short previousFiscalYear = 0;

			var syPeriodHdr = Microsoft.Dexterity.Applications.Dynamics.Tables.SyPeriodHdr;
			syPeriodHdr.Key = 1;
			syPeriodHdr.Year.Value = currentFiscalYear;
			if (syPeriodHdr.Get() == TableError.NoError && syPeriodHdr.GetPrevious() == TableError.NoError)
			{
				previousFiscalYear = syPeriodHdr.Year.Value;
				_fiscalPeriodSettings.StartOfPreviousFiscalYear = syPeriodHdr.FirstFiscalDay.Value;
				_fiscalPeriodSettings.EndOfPreviousFiscalYear = syPeriodHdr.LastFiscalDay.Value;
			}
			syPeriodHdr.Close();

			return previousFiscalYear;
		}

		/// <summary>
		/// Number of periods in the given year's header, or 0 when the header cannot be read.
		/// </summary>
		private static short GetNumberOfPeriods(short fiscalYear)
		{
			var syPeriodHdr = Microsoft.Dexterity.Applications.Dynamics.Tables.SyPeriodHdr;
			syPeriodHdr.Key = 1;
			syPeriodHdr.Year.Value = fiscalYear;

			var numberOfPeriods = syPeriodHdr.Get() != TableError.NoError ? 0 : syPeriodHdr.NumberOfPeriods.Value;

			syPeriodHdr.Close();

			return (short)numberOfPeriods;
		}

		/// <summary>
		/// Finds the period of the given year that contains UserDate and reports whether it is the
		/// first or the last one. When no period matches, the result is 0, firstPeriod is false,
		/// and lastPeriod is true only if the header also reports 0 periods.
		/// </summary>
		private short GetCurrentPeriod(short currentFiscalYear, out bool firstPeriod, out bool lastPeriod)
		{
			short currentPeriod = 0;
			var numberOfPeriods = GetNumberOfPeriods(currentFiscalYear);

			var syPeriodSetp = Microsoft.Dexterity.Applications.Dynamics.Tables.SyPeriodSetp;
			syPeriodSetp.Key = 2;
			// Clear followed by the leading key values sets the range start; Fill and the same
			// values set the range end, so the range covers every period id for this year, origin
			// flag, series 0 and empty origin description.
			syPeriodSetp.Clear();
			syPeriodSetp.FirstOrigin.Value = true;
			syPeriodSetp.Year.Value = currentFiscalYear;
			syPeriodSetp.Series.Value = 0;
			syPeriodSetp.OriginDescription.Value = string.Empty;
			syPeriodSetp.RangeStart();
			syPeriodSetp.Fill();
			syPeriodSetp.FirstOrigin.Value = true;
			syPeriodSetp.Year.Value = currentFiscalYear;
			syPeriodSetp.Series.Value = 0;
			syPeriodSetp.OriginDescription.Value = string.Empty;
			syPeriodSetp.RangeEnd();
			var status = syPeriodSetp.GetFirst();
			while (status == TableError.NoError)
			{
				// Rows with period id 0 are skipped, so only numbered periods can become the
				// current one.
				if (syPeriodSetp.PeriodId.Value != 0)
				{
					var firstDayOfPeriod = syPeriodSetp.PeriodDate.Value;
					var lastDayOfPeriod = syPeriodSetp.PeriodEndingDate.Value;

					if (firstDayOfPeriod <= UserDate && lastDayOfPeriod >= UserDate)
					{
						currentPeriod = syPeriodSetp.PeriodId.Value;
						_fiscalPeriodSettings.StartOfCurrentPeriod = firstDayOfPeriod;
						_fiscalPeriodSettings.EndOfCurrentPeriod = lastDayOfPeriod;
						break;
					}
				}
				status = syPeriodSetp.GetNext();
			}
			syPeriodSetp.Close();

			// Compares with the header's period count: for a 12-period year, current period 12
			// sets lastPeriod and period 1 sets firstPeriod.
			lastPeriod = numberOfPeriods == currentPeriod;
			firstPeriod = currentPeriod == 1;

			return currentPeriod;
		}

		/// <summary>
		/// Reads one period row by exact key 1 and stores its start and end dates in the previous
		/// or next slot chosen by offset; any other offset value, or a missing row, leaves the
		/// settings unchanged.
		/// </summary>
		private void SetPeriodStartEndDates(short fiscalYear, short periodId, Enums.PeriodNumber offset)
		{
			var syPeriodSetp = Microsoft.Dexterity.Applications.Dynamics.Tables.SyPeriodSetp;
			syPeriodSetp.Key = 1;
			syPeriodSetp.FirstOrigin.Value = true;
			syPeriodSetp.Year.Value = fiscalYear;
			syPeriodSetp.Series.Value = 0;
			syPeriodSetp.OriginDescription.Value = string.Empty;
			syPeriodSetp.PeriodId.Value = periodId;
			if (syPeriodSetp.Get() == TableError.NoError)
			{
				var previousDate = syPeriodSetp.PeriodDate.Value;
				var previousEndingDate = syPeriodSetp.PeriodEndingDate.Value;
				switch (offset)
				{
					case Enums.PeriodNumber.Previous:
						_fiscalPeriodSettings.StartOfPreviousPeriod = previousDate;
						_fiscalPeriodSettings.EndOfPreviousPeriod = previousEndingDate;
						break;
					case Enums.PeriodNumber.Next:
						_fiscalPeriodSettings.StartOfNextPeriod = previousDate;
						_fiscalPeriodSettings.EndOfNextPeriod = previousEndingDate;
						break;
				}
			}
			syPeriodSetp.Close();
		}

		/// <summary>
		/// Works out which period comes before the current one. In period 1 it steps back into the
		/// previous fiscal year's last period, for example period 12 when that year has 12 periods,
		/// and offers no previous period when there is no earlier year. Otherwise it uses current
		/// minus one in the same year, for example 5 gives 4.
		/// </summary>
		private void GetPreviousPeriod(short currentPeriod, bool firstPeriod, short currentFiscalYear, short previousFiscalYear)
		{
			short previousPeriod = 0;
			short previousPeriodFiscalYear = 0;

			if (firstPeriod)
			{
				_fiscalPeriodSettings.DisplayPreviousPeriod = previousFiscalYear != 0;
				if (_fiscalPeriodSettings.DisplayPreviousPeriod)
				{
					previousPeriod = GetNumberOfPeriods(previousFiscalYear);
					previousPeriodFiscalYear = previousFiscalYear;
				}
			}
			else
			{
				_fiscalPeriodSettings.DisplayPreviousPeriod = true;
				previousPeriod = (short)(currentPeriod - 1);
				previousPeriodFiscalYear = currentFiscalYear;
			}

			if (_fiscalPeriodSettings.DisplayPreviousPeriod)
			{
				SetPeriodStartEndDates(previousPeriodFiscalYear, previousPeriod, Enums.PeriodNumber.Previous);
			}
		}

		/// <summary>
		/// Forward counterpart of GetPreviousPeriod: from the last period it moves to period 1 of
		/// the next fiscal year, if one exists, and otherwise to current plus one in the same year,
		/// for example 12 of 12 gives 1 of the next year and 5 gives 6.
		/// </summary>
		private void GetNextPeriod(short currentPeriod, bool lastPeriod, short currentFiscalYear, short nextFiscalYear)
		{
			short nextPeriod = 0;
			short nextPeriodFiscalYear = 0;

			if (lastPeriod)
			{
				_fiscalPeriodSettings.DisplayNextPeriod = nextFiscalYear != 0;
				if (_fiscalPeriodSettings.DisplayNextPeriod)
				{
					nextPeriod = 1;
					nextPeriodFiscalYear = nextFiscalYear;
				}
			}
			else
			{
				_fiscalPeriodSettings.DisplayNextPeriod = true;
				nextPeriod = (short)(currentPeriod + 1);
				nextPeriodFiscalYear = currentFiscalYear;
			}

			if (_fiscalPeriodSettings.DisplayNextPeriod)
			{
				SetPeriodStartEndDates(nextPeriodFiscalYear, nextPeriod, Enums.PeriodNumber.Next);
			}
		}

		/// <summary>
		/// The current year must be found first, because the previous and next years are located
		/// relative to it and the period wrap-around at year ends needs both. When no year contains
		/// UserDate, it returns early and every stored date and flag keeps its earlier value.
		/// </summary>
		private void CalculatePeriodDates()
		{
			var fiscalYear = GetCurrentFiscalYear();
			if (fiscalYear == 0)
			{
				return;
			}

			var previousFiscalYear = GetPreviousFiscalYear(fiscalYear);
			var nextFiscalYear = GetNextFiscalYear(fiscalYear);

			_fiscalPeriodSettings.DisplayPreviousFiscalYear = previousFiscalYear != 0;
			_fiscalPeriodSettings.DisplayNextFiscalYear = nextFiscalYear != 0;

			bool firstPeriod;
			bool lastPeriod;
			var currentPeriod = GetCurrentPeriod(fiscalYear, out firstPeriod, out lastPeriod);
			
			GetPreviousPeriod(currentPeriod, firstPeriod, fiscalYear, previousFiscalYear);
			GetNextPeriod(currentPeriod, lastPeriod, fiscalYear, nextFiscalYear);
		}

		public bool DisplayFiscalDateOption(Enums.PeriodType periodYear, Enums.PeriodNumber offset)
		{
			return _fiscalPeriodSettings.DisplayFiscalDateOption(periodYear, offset);
		}

		public DateTime GetPeriodDate(Enums.PeriodStartEnd startEnd, Enums.PeriodType periodYear, Enums.PeriodNumber offset)
		{
			return _fiscalPeriodSettings.GetPeriodDate(startEnd, periodYear, offset);
		}

		/// <summary>
		/// Builds the complete select statement for the grid: key columns, the selected columns
		/// with optional summary wrapping, the table SQL, the restriction and filter, and the
		/// company placeholder substitution. fieldSelected reports whether any columns were
		/// selected; on an exception the error is shown, fieldSelected is false and the result is
		/// empty.
		/// </summary>
		public string GetSqlScript(string tableSql, string smartlistId, int maxRecords, string filterClause, out bool fieldSelected)
		{
			try
			{
				var multipleCompanySmartList = Microsoft.Dexterity.Applications.SmartView.Functions.IsMulticompany.Invoke(smartlistId);
				var summarySmartList = SmartListHelper.IsSummarySmartList(smartlistId);

				var sql = "select ";
				// For multi-company lists the row limit is not applied per company; it is applied
				// once around the union further down.
				if (maxRecords > 0 && !multipleCompanySmartList)
				{
					sql += string.Format("top {0} ", maxRecords);
				}

				sql += KeyHelper.GetKeySql(smartlistId);

				// fieldSelected becomes true whenever the main sort list has items, even if every
				// one of them is skipped for a negative index.
				if (_sortItems.Count > 0)
				{
					fieldSelected = true;
					var separator = string.Empty;

					foreach (var columnSetting in _sortItems)
					{
						if (columnSetting.Index < 0)
						{
							continue;
						}

						var summaryMethod = ColumnSettings[columnSetting.Index].SummaryMethod;
						// A non-blank summary method wraps the column expression through
						// SqlHelper.GetSummaryFieldSql; otherwise the raw expression is used.
						// Either way the column name, passed through FormatSqlString, becomes the
						// alias.
						var columnSql = string.IsNullOrWhiteSpace(summaryMethod) ? ColumnSettings[columnSetting.Index].SqlScript : SqlHelper.GetSummaryFieldSql(summaryMethod, ColumnSettings[columnSetting.Index].SqlScript);
						sql += string.Format("{0}{1} as {2}", separator, columnSql, SqlHelper.FormatSqlString(ColumnSettings[columnSetting.Index].ColumnName));

						// The first column gets no leading separator; every later column is
						// preceded by ", ".
						if (string.IsNullOrWhiteSpace(separator))
						{
							separator = ", ";
						}
					}
				}
				else
				{
					fieldSelected = false;
				}

				// The table SQL is appended as is, so it carries its own leading text and from
				// clause.
				sql += tableSql;

				var fixedRestrictionSql = GetFixedRestrictionSql(smartlistId);
				// Summary lists group their rows, so the fixed restriction goes into where before
				// the group by and the user filter goes into having after it.
				if (summarySmartList)
				{
					if (!string.IsNullOrWhiteSpace(fixedRestrictionSql))
					{
						sql += " where " + fixedRestrictionSql;
					}

					sql += GetGroupByClause(smartlistId);

					if (!string.IsNullOrWhiteSpace(filterClause))
					{
						sql += " having " + filterClause;
					}
				}
				else
				{
					if (!string.IsNullOrWhiteSpace(fixedRestrictionSql))
					{
						sql += " where ";
						if (!string.IsNullOrWhiteSpace(filterClause))
						{
							// For detail lists, both conditions are parenthesised and joined with
							// and: fixed "A" and filter "B" give " where (A) and (B)".
							sql += "(" + fixedRestrictionSql + ") and (" + filterClause + ")";
						}
						else
						{
							sql += fixedRestrictionSql;
						}
					}
					else if (!string.IsNullOrWhiteSpace(filterClause))
					{
						sql += " where " + filterClause;
					}
				}

				if (multipleCompanySmartList)
				{
					var companyCount = Microsoft.Dexterity.Applications.SmartView.Functions.FillSmartListCompanyList.Invoke(smartlistId);
					var companySql = string.Empty;
					// Company indexes run from 1 to the count filled for this SmartList, and each
					// company's copy of the query is joined to the next with union all.
					for (short companyIndex = 1; companyIndex <= companyCount; companyIndex++)
					{
						string companyName;
						string intercompanyId;
						Microsoft.Dexterity.Applications.SmartView.Procedures.GetSmartListCompanyDetails.Invoke(companyIndex, out intercompanyId, out companyName);

						var singleCompanySql = sql;
						// The bracketed placeholders are replaced before the plain ones, because
						// the plain token is part of the bracketed one and would otherwise be
						// replaced inside the brackets.
						singleCompanySql = singleCompanySql.Replace("[<<COMPANY_ID>>]", SqlHelper.AddSqlBrackets(intercompanyId));
						singleCompanySql = singleCompanySql.Replace("[<<COMPANY_NAME>>]", SqlHelper.AddSqlBrackets(companyName));
						singleCompanySql = singleCompanySql.Replace("<<COMPANY_ID>>", SqlHelper.FormatSqlString(intercompanyId));
						singleCompanySql = singleCompanySql.Replace("<<COMPANY_NAME>>", SqlHelper.FormatSqlString(companyName));
						singleCompanySql = singleCompanySql.Replace("<<COMPANY_DB>>", SqlHelper.AddSqlBrackets(intercompanyId));

						companySql += singleCompanySql;

						if (companyIndex < companyCount)
						{
							companySql += " union all ";
						}
					}

					sql = companySql;

					if (maxRecords > 0)
					{
						// The row limit wraps the whole union as a derived table aliased X, so it
						// applies across all companies together.
						sql = string.Format("select top {0} * from ({1}) X", maxRecords, sql);
					}
				}
				else
				{
					sql = sql.Replace("[<<COMPANY_ID>>]", SqlHelper.AddSqlBrackets(CurrentCompanyId));
					sql = sql.Replace("[<<COMPANY_NAME>>]", SqlHelper.AddSqlBrackets(CurrentCompanyName));
					sql = sql.Replace("<<COMPANY_ID>>", SqlHelper.FormatSqlString(CurrentCompanyId));
					sql = sql.Replace("<<COMPANY_NAME>>", SqlHelper.FormatSqlString(CurrentCompanyName));
					sql = sql.Replace("<<COMPANY_DB>>", SqlHelper.AddSqlBrackets(CurrentCompanyId));
				}

				// Occurrences of system_user in exactly these two casings are replaced with the
				// current Dynamics user id, passed through FormatSqlString.
				sql = sql.Replace("system_user", SqlHelper.FormatSqlString(UserId));
				sql = sql.Replace("SYSTEM_USER", SqlHelper.FormatSqlString(UserId));

				return sql;
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
				fieldSelected = false;
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns a where condition that always applies to a list. Among Dynamics lists, only
		/// manufacturing list number 1 has one; SmartList Builder lists get theirs from Dexterity
		/// by name; all others get an empty string.
		/// </summary>
		private string GetFixedRestrictionSql(string smartlistId)
		{
			string name;
			switch (SmartListHelper.GetSmartListType(smartlistId, out name))
			{
				case Enums.SmartListType.Dynamics:
					var dynamicsSmartList = new SmartListResource(smartlistId);
					if (dynamicsSmartList.ProductId == Constants.ManufacturingDict && dynamicsSmartList.Number == 1)
					{
						return "MANUFACTUREORDER_I <> ''";
					}
					return string.Empty;
				case Enums.SmartListType.SmartListBuilder:
					return Microsoft.Dexterity.Applications.SmartView.Functions.GetFixedRestrictionSql.Invoke(name);
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Applies grouping to the grid. Setting GroupIndex to the current GroupCount appends each
		/// column as the next grouping level, so levels follow the order of _groupItems, or of the
		/// favourite's grouping rows. Errors are shown, not thrown.
		/// </summary>
		public void LoadGroups(GridView gridView1, int favoriteNumber)
		{
			try
			{
				// Favourite 0 means no saved favourite, so the in-memory group items, looked up by
				// column name, are used.
				if (favoriteNumber == 0)
				{
					foreach (var column in _groupItems)
					{
						gridView1.Columns[column.Column].GroupIndex = gridView1.SortInfo.GroupCount;
					}
					return;
				}

				var groupingTable = Microsoft.Dexterity.Applications.SmartView.Tables.SvFavoriteGrouping;

				groupingTable.Key = 1;
				groupingTable.Clear();
				groupingTable.FavoriteNumber.Value = favoriteNumber;
				// Range limited to this favourite's grouping rows, using the same Clear, Fill and
				// RangeStart/RangeEnd pattern as the period lookup.
				groupingTable.RangeStart();
				groupingTable.Fill();
				groupingTable.FavoriteNumber.Value = favoriteNumber;
				groupingTable.RangeEnd();
				var status = groupingTable.GetFirst();
				while (status == TableError.NoError)
				{
					var columnNumber = groupingTable.ColumnNumber.Value;
					// Saved column numbers beyond the grid's current column count are ignored.
					if (columnNumber < gridView1.Columns.Count)
					{
						gridView1.Columns[columnNumber].GroupIndex = gridView1.SortInfo.GroupCount;
					}
					status = groupingTable.GetNext();
				}
				groupingTable.Close();
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
			}
		}

		/// <summary>
		/// Writes each main grid column to the favourite with sequence numbers 1, 2, 3 in sort list
		/// order. Sort order and summary type come from the live grid column of the same name, so
		/// every selected column must exist in gridView1 and have at least one summary item.
		/// </summary>
		public void SaveFavoriteColumns(int favoriteNumber)
		{
			short sortItemNumber = 0;
			foreach (var sortItem in _sortItems)
			{
				var columnIndex = sortItem.Index;
				var columnSetting = ColumnSettings[columnIndex];
				var tableNumber = columnSetting.TableNumber;
				var fieldNumber = columnSetting.FieldNumber;
				var columnName = columnSetting.ColumnName;
				var sortColumn = columnSetting.SortColumn;
				var sortOrder = (short)FormSmartView.StaticVar.gridView1.Columns[columnName].SortOrder;
				
				var footerSummaryMethod = (short)FormSmartView.StaticVar.gridView1.Columns[columnName].Summary[0].SummaryType;

				// The group summary is stored with the same value as the footer summary.
				var groupSummaryMethod = footerSummaryMethod;
				
				sortItemNumber += 1;
				FavoriteHelper.SaveColumn(favoriteNumber, sortItemNumber, tableNumber, fieldNumber, sortColumn, sortOrder, footerSummaryMethod, groupSummaryMethod);
			}
		}

		/// <summary>
		/// Same as SaveFavoriteColumns but for the detail sort list; it still reads sort order and
		/// summary from the main gridView1.
		/// </summary>
		public void SaveDetailFavoriteColumns(int favoriteNumber)
		{
			short sortItemNumber = 0;
			foreach (var sortItem in _detailsortItems)
			{
				var columnIndex = sortItem.Index;
				var columnSetting = ColumnSettings[columnIndex];
				var tableNumber = columnSetting.TableNumber;
				var fieldNumber = columnSetting.FieldNumber;
				var columnName = columnSetting.ColumnName;
				var sortColumn = columnSetting.SortColumn;
				var sortOrder = (short)FormSmartView.StaticVar.gridView1.Columns[columnName].SortOrder;

				var footerSummaryMethod = (short)FormSmartView.StaticVar.gridView1.Columns[columnName].Summary[0].SummaryType;

				var groupSummaryMethod = footerSummaryMethod;

				sortItemNumber += 1;
				FavoriteHelper.SaveColumn(favoriteNumber, sortItemNumber, tableNumber, fieldNumber, sortColumn, sortOrder, footerSummaryMethod, groupSummaryMethod);
			}
		}

		/// <summary>
		/// The Dexterity procedure receives the number by ref and may change it, for example when a
		/// new favourite is created, and that value is returned; on an exception the error is shown
		/// and 0 is returned.
		/// </summary>
		public int SaveFavorite(int favoriteNumber, string favoriteName, string smartListId, string searchString, string filter, string filterDescription, short favoriteType, bool allUsers, bool allCompanies, int maxRecords)
		{
			try
			{
				Microsoft.Dexterity.Applications.SmartView.Procedures.SaveFavorite.Invoke(ref favoriteNumber, favoriteName, smartListId, searchString, filter, filterDescription, favoriteType, allUsers, allCompanies, maxRecords);
				return favoriteNumber;
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
				return 0;
			}
		}

		/// <summary>
		/// Analytical accounting fields are added only for SmartList numbers 1 to 5, and only when
		/// that product is installed and at least one loaded column belongs to it.
		/// </summary>
		private bool AddAnalyticalAccountingFields(short smartlistNumber)
		{
			if (smartlistNumber >=1 && smartlistNumber <= 5)
			{
				return SmartListHelper.IsProductInstalled(Constants.AnalyticalAccountingDict) && ColumnSettings.Any(columnSetting => columnSetting.ProductId == Constants.AnalyticalAccountingDict);
			}

			return false;
		}

		/// <summary>
		/// Only Dynamics lists of the core Dynamics product can have a status choice, and
		/// TableSqlHelper decides which list numbers do.
		/// </summary>
		public bool HasStatus(string smartlistId)
		{
			if (SmartListHelper.GetSmartListType(smartlistId) == Enums.SmartListType.Dynamics)
			{
				var dynamicsSmartList = new SmartListResource(smartlistId);
				return dynamicsSmartList.ProductId == Constants.DynamicsDict && TableSqlHelper.HasGpStatus(dynamicsSmartList.Number);
			}
			return false;
		}

		private void LoadStatusNode(TreeList statusTree, string nodeText)
		{
			// Adds a top-level node that starts checked, so every status is included until the
			// user unchecks it.
			statusTree.AppendNode(new object[] { nodeText }, null, CheckState.Checked);
		}

		/// <summary>
		/// Rebuilds the status choices for core Dynamics lists (product 0). Node order matters:
		/// GetTableSql maps the node at position i to includeStatus[i], so the first node is the
		/// first status flag. Lists 10, 11 and 14 to 18, and any number not listed, get no nodes.
		/// </summary>
		public void LoadStatusTree(string smartlistId, TreeList statusTree)
		{
			statusTree.Nodes.Clear();

			if (SmartListHelper.GetSmartListType(smartlistId) == Enums.SmartListType.Dynamics)
			{
				var dynamicsSmartList = new SmartListResource(smartlistId);
				if (dynamicsSmartList.ProductId == 0)
				{
					switch (dynamicsSmartList.Number)
					{
						case 9:
						case 8:
							LoadStatusNode(statusTree, "Unposted");
							LoadStatusNode(statusTree, "Posted");
							LoadStatusNode(statusTree, "History");
							break;

						case 27:
						case 28:
						case 6:
						case 7:
						case 19:
						case 20:
						case 21:
						case 22:
							LoadStatusNode(statusTree, "Unposted");
							LoadStatusNode(statusTree, "Posted");
							break;

						case 12:
							LoadStatusNode(statusTree, "Work");
							LoadStatusNode(statusTree, "Open");
							LoadStatusNode(statusTree, "History");
							break;

						case 13:
							LoadStatusNode(statusTree, "Current");
							LoadStatusNode(statusTree, "History");
							break;

						case 10:
						case 11:
						case 14:
						case 15:
						case 16:
						case 17:
						case 18:
							break;
					}
				}
			}
		}

		private string GetGroupByClause(string smartlistId)
		{
			try
			{
				// Errors in the Dexterity call are shown, and an empty group by is used instead.
				return Microsoft.Dexterity.Applications.SmartView.Functions.GetGroupByClause.Invoke(smartlistId);
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
				return string.Empty;
			}
		}

		/// <summary>
		/// Appends the extender window SQL only when the extender field list for this SmartList
		/// number has at least one field; with none, or on error, the table SQL comes back
		/// unchanged.
		/// </summary>
		private string AddExtenderFields(string tableSql, short smartlistNumber)
		{
			try
			{
				var extenderFieldList = Microsoft.Dexterity.Applications.SmartView.Functions.FillExtenderFieldList.Invoke(smartlistNumber, false);
				if (extenderFieldList <= 0)
				{
					return tableSql;
				}
				var extenderWindowSql = Microsoft.Dexterity.Applications.SmartView.Functions.GetExtenderWindowSql.Invoke(smartlistNumber);
				return tableSql + extenderWindowSql;
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
				return tableSql;
			}
		}

		public void ClearAgedTrialBalanceDetails()
		{
			TrialBalanceOptions.DisplayDetails = false;
			TrialBalanceOptions.ExcludeFullyPaid = false;
			TrialBalanceOptions.ExcludeCredits = false;
		}

		/// <summary>
		/// Returns the aging date and options saved with a favourite, or today with all flags false
		/// when the favourite number is 0, its record is missing, or an error occurs.
		/// </summary>
		public DateTime GetFavoriteAgingDate(int favoriteNumber, out bool displayDetails, out bool excludeFullyPaid, out bool excludeCredits)
		{
			try
			{
				var favoriteDate = DateTime.Today;
				if (favoriteNumber != 0)
				{
					var svAgedTrialBalance = Microsoft.Dexterity.Applications.SmartView.Tables.SvFavoriteAgedTrialBalanceOptions;
					svAgedTrialBalance.Key = 1;
					svAgedTrialBalance.FavoriteNumber.Value = favoriteNumber;
					if (svAgedTrialBalance.Get() == TableError.NoError)
					{
						favoriteDate = svAgedTrialBalance.AgingDate.Value;
						displayDetails = svAgedTrialBalance.SvAtbDisplayDetails.Value;
						excludeCredits = svAgedTrialBalance.SvAtbExcludeCredits.Value;
						excludeFullyPaid = svAgedTrialBalance.SvAtbExcludeFullyPaid.Value;
					}
					else
					{
					    displayDetails = false;
					    excludeCredits = false;
					    excludeFullyPaid = false;
					}
					svAgedTrialBalance.Close();
				}
				else
				{
				    displayDetails = false;
				    excludeCredits = false;
				    excludeFullyPaid = false;
				}

			    return favoriteDate;
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
			    displayDetails = false;
			    excludeCredits = false;
			    excludeFullyPaid = false;
				return DateTime.Today;
			}
		}

		/// <summary>
		/// Builds the aged trial balance detail query. The options are stored first, then the
		/// characters after the first one in smartListId are parsed as the detail number, for
		/// example "X12" gives 12; a non-numeric remainder throws FormatException, which is not
		/// caught here.
		/// </summary>
		public string GetDetailTableSql(string smartListId, DateTime agingDate, bool excludeFullyPaid, bool excludeCredits)
		{
			TrialBalanceOptions.DisplayDetails = true;
			TrialBalanceOptions.ExcludeFullyPaid = excludeFullyPaid;
			TrialBalanceOptions.ExcludeCredits = excludeCredits;

			var detailsNumber = Convert.ToInt16(smartListId.Substring(1));

			var sql = string.Empty;

			// The receivables and payables variants open with their customer or vendor id column,
			// which comes before the detail columns.
			switch(detailsNumber)
			{
				case Constants.GpAgedTrialBalanceReceivables:
					sql += "select CUSTNMBR";
					break;

				case Constants.GpAgedTrialBalancePayables:
					sql += "select VENDORID";
					break;
			}

			// Each detail sort item adds ", expression as alias" in list order.
			sql = _detailsortItems.Aggregate(sql, (current, column) => current + string.Format(", {0} as {1}", GetSqlScript(column.Index), SqlHelper.FormatSqlString(GetColumnName(column.Index))));

			// The final true asks for the detail form of the aged trial balance SQL, unlike the
			// false passed in GetTableSql.
			sql += " " + Microsoft.Dexterity.Applications.SmartView.Functions.GetAgedTrialBalanceSql.Invoke(detailsNumber, agingDate, true, excludeFullyPaid, excludeCredits);

			return sql;
		}

		/// <summary>
		/// Returns the table part of the query for a SmartList, choosing the source by list type
		/// and product. The aging date is stored for later use; any exception is shown and yields
		/// an empty string.
		/// </summary>
		public string GetTableSql(string smartlistId, TreeList statusTree, DateTime agingDate)
		{
			try
			{
				TrialBalanceOptions.AgingDate = agingDate;

				string name;

				switch (SmartListHelper.GetSmartListType(smartlistId, out name))
				{
					case Enums.SmartListType.Dynamics:
						var dynamicsSmartList = new SmartListResource(smartlistId);
						// check to see if this SmartList has been modified
						if (Microsoft.Dexterity.Applications.SmartView.Functions.ModifiedSmartListExists.Invoke(dynamicsSmartList.ProductId, dynamicsSmartList.Number))
						{
							// A modified Dynamics list is built from its SmartList Builder
							// definition, using the name returned by GetSmartListType.
							return GetSmartListBuilderTableSql(name);
						}

						switch (dynamicsSmartList.ProductId)
						{
							case Constants.DynamicsDict:
								string sql;

								// Three flags, one per status node; LoadStatusTree adds at most
								// three nodes, so every node position has a slot.
								bool[] includeStatus = new bool[3];

								if (AgedTrialBalanceHelper.IsAgedTrialBalance(dynamicsSmartList.Number))
								{
									// Aged trial balance lists use the summary form, with details
									// and both exclusions off.
									sql = Microsoft.Dexterity.Applications.SmartView.Functions.GetAgedTrialBalanceSql.Invoke(dynamicsSmartList.Number, agingDate, false, false, false);
								}
								else
								{
									// The flags are read from the tree only for lists with a
									// status; otherwise all three stay false.
									if (HasStatus(smartlistId))
									{
										for (var i = 0; i < statusTree.Nodes.Count; i++)
										{
											includeStatus[i] = statusTree.Nodes[i].CheckState == CheckState.Checked;
										}
									}

									// Analytical accounting fields are requested only under the
									// conditions checked in AddAnalyticalAccountingFields.
									sql = TableSqlHelper.GetDynamicsTableSql(dynamicsSmartList.Number, AddAnalyticalAccountingFields(dynamicsSmartList.Number), includeStatus, DatabaseName, SystemDatabase);

									if (SmartListHelper.IsProductInstalled(Constants.ExtenderDict))
									{
										sql = AddExtenderFields(sql, dynamicsSmartList.Number);
									}
								}

							    return sql;

							case Constants.FieldServiceDict:
								return TableSqlHelper.GetFieldServiceTableSql(dynamicsSmartList.Number, DatabaseName);

							case Constants.ProjectAccountingDict:
								return TableSqlHelper.GetProjectAccountingTableSql(dynamicsSmartList.Number, DatabaseName);

							case Constants.HumanResourcesDict:
								return TableSqlHelper.GetHumanResourcesTableSql(dynamicsSmartList.Number, DatabaseName, SystemDatabase);

							case Constants.FixedAssetsDict:
								return TableSqlHelper.GetFixedAssetsTableSql(dynamicsSmartList.Number, DatabaseName);

							case Constants.AnalyticalAccountingDict:
								return TableSqlHelper.GetAnalyticalAccountingTableSql(dynamicsSmartList.Number, DatabaseName);

							case Constants.ManufacturingDict:
								return TableSqlHelper.GetManufacturingTableSql(dynamicsSmartList.Number, DatabaseName);

							case Constants.CollectionsManagementDict:
								return TableSqlHelper.GetCollectionsManagementTableSql(dynamicsSmartList.Number, DatabaseName);

							case Constants.CanadianPayrollDict:
								return TableSqlHelper.GetCanadianPayrollTableSql(dynamicsSmartList.Number, DatabaseName);

							default:
								return string.Empty;
						}
					    
					case Enums.SmartListType.Extender:
						return GetExtenderTableSql(smartlistId);

					case Enums.SmartListType.SmartListBuilder:
						return GetSmartListBuilderTableSql(name);

					default:
						return string.Empty;
				}
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
				return string.Empty;
			}
		}

		/// <summary>
		/// For a multi-company list, the literal placeholder is passed as the database name, so
		/// GetSqlScript can later put each company's id in its place.
		/// </summary>
		public string GetSmartListBuilderTableSql(string smartlistId)
		{
			var multipleCompanySmartList = Microsoft.Dexterity.Applications.SmartView.Functions.IsMulticompany.Invoke(smartlistId);
			var databaseName = multipleCompanySmartList ? "<<COMPANY_ID>>" : DatabaseName;
			var sql = Microsoft.Dexterity.Applications.SmartView.Functions.GetTableSql.Invoke(smartlistId, databaseName);

			// For ids starting with ".", the case-sensitive text "from slb" is qualified with the
			// bracketed company placeholder, so those tables also resolve per company.
			if (multipleCompanySmartList && smartlistId.Substring(0, 1) == ".")
			{
				sql = sql.Replace("from slb", string.Format("from {0}..slb", "[<<COMPANY_ID>>]"));
			}

			return sql;
		}

		public string GetExtenderTableSql(string smartlistId)
		{
			var extenderSmartList = new ExtenderResource(smartlistId);
			return Microsoft.Dexterity.Applications.SmartView.Functions.GetExtenderTableSql.Invoke(extenderSmartList.Type, extenderSmartList.Id);
		}

		/// <summary>
		/// Only SmartList Builder lists have table names here: table number 0 maps to the
		/// calculated fields constant, and any other number is looked up by name through Dexterity;
		/// all other list types give an empty string.
		/// </summary>
		public string GetTableName(string smartListId, short tableNumber)
		{
			try
			{
				string name;
				return SmartListHelper.GetSmartListType(smartListId, out name) != Enums.SmartListType.SmartListBuilder ? string.Empty : (tableNumber == 0 ? Constants.CalculatedFieldsTable : Microsoft.Dexterity.Applications.SmartView.Functions.GetTableName.Invoke(name, tableNumber));
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
				return string.Empty;
			}
		}

		public int GetNumberOfFields(string smartlistId)
		{
			var dynamicsSmartList = new SmartListResource(smartlistId);
			return Microsoft.Dexterity.Applications.SmartView.Functions.GetFieldCount.Invoke(dynamicsSmartList.ProductId, dynamicsSmartList.Number);
		}

		/// <summary>
		/// Checks only the top-level nodes of the tree, comparing the exact text.
		/// </summary>
		public static bool FindField(string fieldDisplayName, TreeView fieldList)
		{
			return fieldList.Nodes.Cast<TreeNode>().Any(n => n.Text == fieldDisplayName);
		}

		/// <summary>
		/// Registers one field: adds its column setting, appends a tree node tagged with the new
		/// index, and for selected fields hides the node and adds a main sort item carrying the
		/// favourite's sort and summary values. Exceptions are shown and that field is skipped.
		/// </summary>
		private void LoadField(TreeList treeFieldList, string fieldName, string displayName, short fieldType, string currencyFormat, short tableNumber, int fieldNumber, bool columnSelected, int columnNumber, short sortColumn, short sortOrder, short footerSummaryMethod, short fieldProductId, short summaryMethod, string smartConnectName, bool defaultField)
		{
			try
			{
				var trimmedName = displayName;
				// One trailing period is dropped from the display name, for example "Amt." becomes
				// "Amt". An empty name makes Substring throw, which the catch reports.
				if (trimmedName.Substring((trimmedName.Length - 1), 1) == ".")
				{
					trimmedName = trimmedName.Substring(0, (trimmedName.Length - 1));
				}
				// Sort column and sort order are stored as 0 in the column setting; the values
				// from the favourite go to the sort item instead.
				var index = AddColumnSetting(trimmedName, fieldName, currencyFormat, SqlHelper.GetSummaryMethodSql(summaryMethod), fieldType, tableNumber, fieldNumber, fieldProductId, columnNumber, 0, 0, smartConnectName, defaultField);

				var fieldTypeDescription = FieldHelper.GetFieldTypeDescription(fieldType);
				var node = treeFieldList.AppendNode(new object[] { trimmedName, fieldTypeDescription }, null);
				if (columnSelected)
				{
					node.Visible = false;
				}
				// The tag links the node back to ColumnSettings; the selection methods read it
				// back with Convert.ToInt32.
				node.Tag = index.ToString(System.Globalization.CultureInfo.InvariantCulture);

				if (columnSelected)
				{
					AddSortItem(index, sortColumn, sortOrder, footerSummaryMethod, false);
				}
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
			}
		}

		/// <summary>
		/// Chooses a display format by Dynamics field type, with arguments in the order currency
		/// symbol, thousands separator, percent, decimals: integers get 0 decimals, currency and
		/// quantities the functional decimals, percentages 2. Other types get an empty format.
		/// </summary>
		private string GetDynamicsNumberFormat(short fieldType)
		{
			switch (fieldType)
			{
				case Constants.FieldTypeInteger:
				case Constants.FieldTypeLongInteger:
					return NumberDisplayFormats.GetNumberFormat(false, true, false, 0);

				case Constants.FieldTypeCurrency:
					return NumberDisplayFormats.GetNumberFormat(true, true, false, _defaultDecimals);

				case Constants.FieldTypeQuantity:
				case Constants.FieldTypeMulticurrency:
					return NumberDisplayFormats.GetNumberFormat(false, true, false, _defaultDecimals);

				case Constants.FieldTypePercentage:
					return NumberDisplayFormats.GetNumberFormat(false, true, true, 2);
			}
			return string.Empty;
		}

		/// <summary>
		/// With a favourite, Dexterity reports whether the field is part of it and returns its
		/// saved position, sort and summaries. Without one, the field counts as selected only when
		/// it is a default field, and the outputs become -1 for the positions and 0 for the rest.
		/// </summary>
		private static bool IsColumnSelected(int favoriteNumber, short tableNumber, int fieldNumber, bool isDefault, out short columnNumber, out short sortColumn, out short sortOrder, out short footerSummaryMethod, out short groupSummaryMethod)
		{
			if (favoriteNumber != 0)
			{
				// The field number is narrowed to short for the Dexterity call.
				return Microsoft.Dexterity.Applications.SmartView.Functions.IsFieldSelectedForFavorite.Invoke(favoriteNumber, tableNumber, (short) fieldNumber, out columnNumber, out sortColumn, out sortOrder, out footerSummaryMethod, out groupSummaryMethod);
			}

			columnNumber = -1;
			sortColumn = -1;
			sortOrder = 0;
			footerSummaryMethod = 0;
			groupSummaryMethod = 0;
			return isDefault;
		}

		/// <summary>
		/// Wraps a physical column in the SQL needed to display it by field type. Types not listed
		/// pass through unchanged.
		/// </summary>
		public string GetDynamicsFieldSql(string fieldSql, short fieldType, short listId)
		{
			switch (fieldType)
			{
				case Constants.FieldTypeAccount:
					return GetAccountNumberSql(fieldSql);

				case Constants.FieldTypeIndex:
					return GetAccountIndexSql(fieldSql, DatabaseName);

				case Constants.FieldTypeAccountCategory:
					// Replaces an account category number with its description, or '0' when no
					// category row matches.
					return string.Format("isnull((select top 1 rtrim(ACCATDSC) from {0}..GL00102 where ACCATNUM = {1}),'0') ", DatabaseName, fieldSql);

				case Constants.FieldTypeBoolean:
					return GetBooleanSql(fieldSql);

				case Constants.FieldTypeList:
					return Microsoft.Dexterity.Applications.SmartView.Functions.GetDynamicsListSql.Invoke(fieldSql, listId);

				case Constants.FieldTypePhone:
					return GetStringSql(fieldSql, _maskPhoneNumber);

				case Constants.FieldTypePercentage:
					// Percentage columns are divided by 10000 after a numeric cast, so a stored
					// 12345 displays as 1.23450.
					return string.Format("cast({0} as numeric(19,5))/10000", fieldSql);

				case Constants.FieldTypeSsn:
					return GetStringSql(fieldSql, _maskSsn);

				case Constants.FieldTypeDate:
					// The date 1900-01-01 is turned into NULL so it shows as blank.
					return string.Format("case when {0} = '1900-01-01' then NULL else {0} end ", fieldSql);

				default:
					return fieldSql;
			}
		}

		/// <summary>
		/// Runs the given field query and loads each returned row as a field. The rows must provide
		/// the columns read below, and the numeric ones must parse as short or int; any failure
		/// stops the whole load, and the error is shown.
		/// </summary>
		public void LoadDynamicsFields(TreeList treeFieldList, string fieldSql, int favoriteNumber, SqlConnection myConnection)
		{
			try
			{
				treeFieldList.Nodes.Clear();
				var dataTable = new System.Data.DataTable();
				using (var myAdapter = new SqlDataAdapter(fieldSql, myConnection))
				{
					myAdapter.Fill(dataTable);
				}
				foreach (DataRow myRow in dataTable.Rows)
				{
					short columnNumber;
					short sortColumn;
					short sortOrder;
					short footerSummaryMethod;
					short groupSummaryMethod;
					var fieldNumber = short.Parse(myRow["Field_Number"].ToString());
					var fieldDisplayName = myRow["Field_Display_Name"].ToString();
					var defaultField = int.Parse(myRow["Default_Field"].ToString()) == 1;
					var fieldType = short.Parse(myRow["FIELDTYPE"].ToString());
					var physicalName = myRow["Field_Physical_Name"].ToString();
					var listId = short.Parse(myRow["List_ID"].ToString());
					var productId = short.Parse(myRow["PRODID"].ToString());
					// The number format is chosen from the raw field type before the physical name
					// is wrapped by GetDynamicsFieldSql.
					var numberFormat = GetDynamicsNumberFormat(fieldType);

					physicalName = GetDynamicsFieldSql(physicalName, fieldType, listId);

					// All core Dynamics fields use table number 0, which is also how favourites
					// find them again.
					const int tableNumber = 0;

					var columnSelected = IsColumnSelected(favoriteNumber, tableNumber, fieldNumber, defaultField, out columnNumber, out sortColumn, out sortOrder, out footerSummaryMethod, out groupSummaryMethod);
					// The SmartConnect name is the display name with its spaces removed, and
					// summary method 0 is passed.
					LoadField(treeFieldList, physicalName, fieldDisplayName, fieldType, numberFormat, tableNumber, fieldNumber, columnSelected, columnNumber, sortColumn, sortOrder, footerSummaryMethod, productId, 0, fieldDisplayName.Replace(" ", ""), defaultField);
				}
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
			}
		}

		/// <summary>
		/// Builds the field list query against SV90100 in the system database and loads it. Aged
		/// trial balance lists are limited to field numbers below 100 so detail fields stay out of
		/// the main tree. The {0} and {1} placeholders are filled only after the optional
		/// conditions are appended.
		/// </summary>
		public void LoadDynamicsFields(TreeList treeFieldList, SmartListResource smartlist, int favoriteNumber, SqlConnection sqlConnection)
		{
			var sql = "select Field_Number, rtrim(Field_Display_Name) as Field_Display_Name, Default_Field, FIELDTYPE, rtrim(Field_Physical_Name) as Field_Physical_Name, List_ID, PRODID";
			sql += " from {0}..SV90100 where SmartList_ID = {1} and Field_Enabled = 1";

			if (AgedTrialBalanceHelper.IsAgedTrialBalance(smartlist.Number))
			{
				sql += " and Field_Number < 100";
			}

			sql += " order by LNITMSEQ";

			sql = string.Format(sql, SqlHelper.AddSqlBrackets(SystemDatabase), SqlHelper.FormatSqlString(smartlist.Id));

			LoadDynamicsFields(treeFieldList, sql, favoriteNumber, sqlConnection);
		}

		/// <summary>
		/// Fills the detail field tree. When detail columns are already in ColumnSettings, the
		/// nodes are rebuilt from them without a database call, and default detail columns are
		/// hidden; otherwise only the fields numbered 100 and up are queried and loaded.
		/// </summary>
		public void LoadDetailFields(TreeList treeFieldList, string smartlistId, int favoriteNumber, SqlConnection sqlConnection)
		{
			if (DetailFieldsAdded)
			{
				treeFieldList.ClearNodes();
				foreach (var columnSetting in ColumnSettings)
				{
					if (columnSetting.FieldNumber >= 100)
					{
						var fieldTypeDescription = FieldHelper.GetFieldTypeDescription(columnSetting.FieldType);
						TreeListNode node = treeFieldList.AppendNode(new object[] {columnSetting.ColumnName, fieldTypeDescription}, null);
						if (columnSetting.Default)
						{
							node.Visible = false;
						}
						node.Tag = columnSetting.Index.ToString(System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			}
			else
			{
				var sql = "select Field_Number, rtrim(Field_Display_Name) as Field_Display_Name, Default_Field, FIELDTYPE, rtrim(Field_Physical_Name) as Field_Physical_Name, List_ID, PRODID";
				sql += " from {0}..SV90100 where SmartList_ID = {1} and Field_Enabled = 1 and Field_Number >= 100 order by Field_Number";

				sql = string.Format(sql, SqlHelper.AddSqlBrackets(SystemDatabase), SqlHelper.FormatSqlString(smartlistId));
				LoadDynamicsFields(treeFieldList, sql, favoriteNumber, sqlConnection);
			}
		}

		/// <summary>
		/// Resets the detail selection to every default column whose field number is 100 or more,
		/// each with sort number -1.
		/// </summary>
		public void SelectDefaultDetailFields()
		{
			ClearSortItems(true);
			foreach (var columnSetting in ColumnSettings)
			{
				if (columnSetting.Default && columnSetting.FieldNumber >= 100)
				{
					AddSortItem(columnSetting.Index, -1, 0, 0, true);
				}
			}
		}

		/// <summary>
		/// Loads SmartList Builder fields: Dexterity fills a field list, each entry is read by
		/// position from 1 to the count, its SQL and number format come from GetFieldSql, and
		/// LoadField registers it. Errors are shown, and the remaining fields are not loaded.
		/// </summary>
		public void LoadSmartListBuilderFields(TreeList treeFieldList, string smartlistId, int favoriteNumber)
		{
			try
			{
				var fieldCount = Microsoft.Dexterity.Applications.SmartView.Functions.FillSmartListBuilderFieldList.Invoke(smartlistId);
				for (var fieldIndex = 1; fieldIndex <= fieldCount; fieldIndex++)
				{
					short tableNumber;
					short fieldNumber;
					short fieldType;
					short decimals;
					short stringFormat;
					short negativeTable;
					short negativeField;
					short summaryMethod;
					short calculationMethod;
					string displayName;
					string calculation;
					string physicalName;
					string mask;
					bool fieldSelected;
					bool usePercentSymbol;
					bool useCurrencySymbol;
					bool useThousands;
					bool displayAsAccount;
					bool displayAsNote;
					bool negativeValues;
					bool displayBlankDates;

					Microsoft.Dexterity.Applications.SmartView.Procedures.GetSmartListBuilderFieldDetails.Invoke(fieldIndex, smartlistId, out tableNumber, out fieldNumber, out fieldType, out decimals, out calculation, out physicalName, out usePercentSymbol, out useCurrencySymbol, out useThousands, out stringFormat, out mask, out displayAsAccount, out displayAsNote, out negativeValues, out negativeTable, out negativeField, out displayName, out fieldSelected, out summaryMethod, out calculationMethod, out displayBlankDates);
					var smartConnectName = string.Empty;

					// The decimals value returned is reduced by one before use, so a returned 3
					// becomes 2 decimal places.
					decimals = (short) (decimals - 1);

					short columnNumber;
					short sortColumn;
					short sortOrder;
					short footerSummaryMethod;
					short groupSummaryMethod;
					// The builder's own selected flag serves as the default when no favourite is
					// given.
					var columnSelected = IsColumnSelected(favoriteNumber, tableNumber, fieldNumber, fieldSelected, out columnNumber, out sortColumn, out sortOrder, out footerSummaryMethod, out groupSummaryMethod);

					string numberFormat;
					var sqlScript = GetFieldSql(smartlistId, tableNumber, fieldNumber, fieldType, calculation, physicalName, useCurrencySymbol, useThousands, usePercentSymbol, decimals, stringFormat, mask, out numberFormat, displayAsAccount, displayAsNote, negativeValues, negativeTable, negativeField, displayBlankDates);

					const short productId = 3830;

					LoadField(treeFieldList, sqlScript, displayName, fieldType, numberFormat, tableNumber, fieldNumber, columnSelected, columnNumber, sortColumn, sortOrder, footerSummaryMethod, productId, summaryMethod, smartConnectName, fieldSelected);
				}
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
			}
		}

		/// <summary>
		/// Extender resource types 2 and 26 fill the form field list with different last flags; any
		/// other type has no fields.
		/// </summary>
		private static short GetNumberOfExtenderFields(ExtenderResource resource)
		{
			switch (resource.Type)
			{
				case 2:
					return Microsoft.Dexterity.Applications.SmartView.Functions.FillExtenderFormFieldList.Invoke(resource.Id, true, false);
				case 26:
					return Microsoft.Dexterity.Applications.SmartView.Functions.FillExtenderFormFieldList.Invoke(resource.Id, true, true);
				default:
					return 0;
			}
		}

		/// <summary>
		/// Maps an extender number type to a format, using the given decimals for currency,
		/// quantity and percentage, and an empty format otherwise.
		/// </summary>
		private string GetExtenderNumberFormat(short extenderFieldType, short decimalPlaces)
		{
			switch (extenderFieldType)
			{
				case Constants.ExtenderFieldTypeCurrency:
					return NumberDisplayFormats.GetNumberFormat(true, true, false, decimalPlaces);

				case Constants.ExtenderFieldTypeQuantity:
					return NumberDisplayFormats.GetNumberFormat(false, true, false, decimalPlaces);

				case Constants.ExtenderFieldTypePercentage:
					return NumberDisplayFormats.GetNumberFormat(false, true, true, decimalPlaces);
			}
			return string.Empty;
		}

		/// <summary>
		/// Loads the fields of an extender list. Every field is treated as selected and default, so
		/// all of them become main columns, while IsColumnSelected is used only for the saved
		/// position, sort and summaries it reports.
		/// </summary>
		public void LoadExtenderFields(TreeList treeFieldList, ExtenderResource resource, int favoriteNumber)
		{
			try
			{
				var fieldCount = GetNumberOfExtenderFields(resource);

				// The number format is cleared for each field and set only for type 4 fields.
				var numberFormat = string.Empty;
				// Field indexes run from 1 to the count returned by GetNumberOfExtenderFields.
				for (short fieldIndex = 1; fieldIndex <= fieldCount; fieldIndex++)
				{
					string displayName;
					string sqlScript;
					short extenderFieldType;
					short decimals;
					short numberType;
					short columnNumber;
					short sortColumn;
					short sortOrder;
					short footerSummaryMethod;
					short groupSummaryMethod;
					int fieldNumber;

					Microsoft.Dexterity.Applications.SmartView.Procedures.GetExtenderFieldDetails.Invoke(2, resource.Id, fieldIndex, out displayName, out sqlScript, out extenderFieldType, out decimals, out fieldNumber, out numberType);
					numberFormat = string.Empty;
					switch (extenderFieldType)
					{
						case 4:
							// As with builder fields, the decimals value is reduced by one before
							// the format is built.
							decimals = (short) (decimals - 1);
							numberFormat = GetExtenderNumberFormat(numberType, decimals);
							break;

						case 6:
							sqlScript = GetBooleanSql(sqlScript);
							break;

						case 10:
							sqlScript = GetStringSql(sqlScript, _maskPhoneNumber);
							break;
					}

					const short tableNumber = 0;
					IsColumnSelected(favoriteNumber, tableNumber, fieldNumber, true, out columnNumber, out sortColumn, out sortOrder, out footerSummaryMethod, out groupSummaryMethod);

					const short productId = 3107;
					var smartConnectName = displayName.Replace(" ", "");
					LoadField(treeFieldList, sqlScript, displayName, extenderFieldType, numberFormat, tableNumber, fieldNumber, true, columnNumber, sortColumn, sortOrder, footerSummaryMethod, productId, 0, smartConnectName, true);
				}
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
			}
		}

		/// <summary>
		/// Adds extender window fields to a Dynamics or SmartList Builder field tree. These use
		/// table number 1, so they cannot collide with the table-0 fields in favourites, and they
		/// are selected only when a favourite includes them.
		/// </summary>
		public void LoadExtenderWindowFields(TreeList treeFieldList, short smartListNumber, int favoriteNumber)
		{
			var extenderFieldCount = Microsoft.Dexterity.Applications.SmartView.Functions.FillExtenderFieldList.Invoke(smartListNumber, false);
			if (extenderFieldCount > 0)
			{
				short fieldNumber = 0;
				var numberFormat = string.Empty;
				// fieldNumber is incremented at the top of the loop, so it takes the values 1 to
				// the count.
				while (fieldNumber < extenderFieldCount)
				{
					fieldNumber++;
					string sqlScript;
					string displayName;
					short extenderFieldType;
					short decimals;
					short numberType;
					short columnNumber;
					short sortColumn;
					short sortOrder;
					short footerSummaryMethod;
					short groupSummaryMethod;
					int extenderFieldNumber;

					Microsoft.Dexterity.Applications.SmartView.Procedures.GetExtenderFieldDetails.Invoke(1, string.Empty, fieldNumber, out displayName, out sqlScript, out extenderFieldType, out decimals, out extenderFieldNumber, out numberType);
					numberFormat = string.Empty;
					switch (extenderFieldType)
					{
						case 4:
							decimals = (short) (decimals - 1);
							numberFormat = GetExtenderNumberFormat(numberType, decimals);
							break;

						case 6:
							sqlScript = GetBooleanSql(sqlScript);
							break;

						case 10:
							sqlScript = GetStringSql(sqlScript, _maskPhoneNumber);
							break;
					}

					const short tableNumber = 1;
					var columnSelected = IsColumnSelected(favoriteNumber, tableNumber, fieldNumber, false, out columnNumber, out sortColumn, out sortOrder, out footerSummaryMethod, out groupSummaryMethod);

					const short productId = 3107;
					var smartConnectName = displayName.Replace(" ", "");
					LoadField(treeFieldList, sqlScript, displayName, extenderFieldType, numberFormat, tableNumber, fieldNumber, columnSelected, columnNumber, sortColumn, sortOrder, footerSummaryMethod, productId, 0, smartConnectName, false);
				}
			}
		}

		/// <summary>
		/// Makes every top-level node visible again and empties the main selection, so nothing
		/// counts as chosen.
		/// </summary>
		public void ClearCheckedNodes(TreeList treeFieldList)
		{
			foreach (TreeListNode node in treeFieldList.Nodes)
			{
				node.Visible = true;
			}
			ClearSortItems(false);
		}

		/// <summary>
		/// Selects the SmartList's default fields by matching each default display name, trimmed,
		/// against the node text in column 0. Every matching node is hidden and added, so duplicate
		/// names add more than one column.
		/// </summary>
		public void SelectDefaultDynamicsFields(TreeList treeFieldList, string smartlistId, SqlConnection sqlConnection)
		{
			var allChildNodes = treeFieldList.Nodes;

			var sql = string.Format("select Field_Display_Name from {0}..SV90100 where Default_Field = 1 and SmartList_ID = {1} order by Field_Number", SqlHelper.AddSqlBrackets(SystemDatabase), SqlHelper.FormatSqlString(smartlistId));

			var dataTable = new System.Data.DataTable();
			using (var myAdapter = new SqlDataAdapter(sql, sqlConnection))
			{
				myAdapter.Fill(dataTable);
			}

			foreach (DataRow myRow in dataTable.Rows)
			{
				var fieldDisplayName = myRow["Field_Display_Name"].ToString().Trim();
				foreach (TreeListNode node in allChildNodes)
				{
					if (node.GetDisplayText(0).Trim() == fieldDisplayName)
					{
						var index = Convert.ToInt32(node.Tag);
						node.Visible = false;
						AddSortItem(index, 0, 0, 0, false);
					}
				}
			}
		}

		/// <summary>
		/// Same matching as SelectDefaultDynamicsFields, but against SmartList Builder default
		/// display names, with no ordering in the query.
		/// </summary>
		public void SelectDefaultSmartListBuilderFields(TreeList treeFieldList, string smartlistId, SqlConnection sqlConnection)
		{
			var allChildNodes = treeFieldList.Nodes;

			var sql = string.Format("select SmartList_Display_Name from {0}..SLB10200 where Default_Display = 1 and SmartList_ID = {1}", SqlHelper.AddSqlBrackets(SystemDatabase), SqlHelper.FormatSqlString(smartlistId));

			var dataTable = new System.Data.DataTable();
			using (var myAdapter = new SqlDataAdapter(sql, sqlConnection))
			{
				myAdapter.Fill(dataTable);
			}

			foreach (DataRow myRow in dataTable.Rows)
			{
				var fieldDisplayName = myRow["SmartList_Display_Name"].ToString().Trim();
				foreach (TreeListNode node in allChildNodes)
				{
					if (node.GetDisplayText(0).Trim() == fieldDisplayName)
					{
						node.Visible = false;
						var index = Convert.ToInt32(node.Tag);
						AddSortItem(index, 0, 0, 0, false);
					}
				}
			}
		}

		/// <summary>
		/// For extender lists every field is a default, so every top-level node is selected and
		/// hidden.
		/// </summary>
		public void SelectDefaultExtenderFields(TreeList treeFieldList, string smartlistId)
		{
			foreach (TreeListNode node in treeFieldList.Nodes)
			{
				node.Visible = false;
				var index = Convert.ToInt32(node.Tag);
				AddSortItem(index, 0, 0, 0, false);
			}
		}

		/// <summary>
		/// Resets the selection, then applies the defaults for the list type; SmartList Builder
		/// lists are looked up by the name that GetSmartListType returns.
		/// </summary>
		public void SelectDefaultFields(TreeList treeFieldList, string smartlistId, SqlConnection sqlConnection)
		{
			ClearCheckedNodes(treeFieldList);

			string name;
			switch (SmartListHelper.GetSmartListType(smartlistId, out name))
			{
				case Enums.SmartListType.Dynamics:
					SelectDefaultDynamicsFields(treeFieldList, smartlistId, sqlConnection);
					break;

				case Enums.SmartListType.Extender:
					SelectDefaultExtenderFields(treeFieldList, smartlistId);
					break;

				case Enums.SmartListType.SmartListBuilder:
					SelectDefaultSmartListBuilderFields(treeFieldList, name, sqlConnection);
					break;
			}
		}

		/// <summary>
		/// Rebuilds the main selection from a favourite. With favourite 0, every default column is
		/// added with sort number -1, and the nodes stay visible. Otherwise the favourite's column
		/// rows are read in key order, mapped to current indexes by table and field number, and
		/// their nodes are hidden.
		/// </summary>
		public void SelectFavoriteFields(TreeList treeFieldList, string smartlistId, int favoriteNumber)
		{
			ClearCheckedNodes(treeFieldList);

			if (favoriteNumber == 0)
			{
				foreach (var columnSetting in ColumnSettings)
				{
					if (columnSetting.Default)
					{
						AddSortItem(columnSetting.Index, -1, 0, 0, false);
					}
				}
			}
			else
			{
				var favoritesTable = Microsoft.Dexterity.Applications.SmartView.Tables.SvFavoriteColumns;
				favoritesTable.Key = 1;
				favoritesTable.Clear();
				favoritesTable.FavoriteNumber.Value = favoriteNumber;
				favoritesTable.RangeStart();
				favoritesTable.Fill();
				favoritesTable.FavoriteNumber.Value = favoriteNumber;
				favoritesTable.RangeEnd();
				var status = favoritesTable.GetFirst();
				while (status == TableError.NoError)
				{
					var index = GetIndexFromTableFieldNumber(favoritesTable.TableNumber, favoritesTable.FieldNumber);
					// A column that is no longer available (-1) is left out of the favourite.
					if (index != -1)
						AddSortItem(index, favoritesTable.SortColumn, favoritesTable.SortOrderSv, favoritesTable.FooterSummary, false);
					
					// Node tags are compared as integers; for an index of -1 no tag matches, so
					// nothing is hidden.
					foreach (var node in treeFieldList.Nodes.Cast<TreeListNode>().Where(node => Convert.ToInt32(node.Tag) == index))
					{
						node.Visible = false;
					}

					status = favoritesTable.GetNext();
				}
				favoritesTable.Close();
			}
		}

		/// <summary>
		/// Reloads every field for a SmartList. ColumnSettings and the main sort list are emptied
		/// first, so indexes restart at 0 and match the new node tags; detail sort items, groups
		/// and summaries are not cleared here. Errors are shown, not thrown.
		/// </summary>
		public void LoadFields(TreeList treeFieldList, string smartlistId, int favoriteNumber, SqlConnection sqlConnection)
		{
			try
			{
				treeFieldList.Nodes.Clear();
				treeFieldList.ClearColumnsFilter();
				ColumnSettings.Clear();
				_sortItems.Clear();

				string name;
				switch (SmartListHelper.GetSmartListType(smartlistId, out name))
				{
					case Enums.SmartListType.Dynamics:
						var dynamicsSmartList = new SmartListResource(smartlistId);
						LoadDynamicsFields(treeFieldList, dynamicsSmartList, favoriteNumber, sqlConnection);
						// Extender window fields are added only for the core Dynamics product, and
						// only when Extender is installed.
						if (SmartListHelper.IsProductInstalled(Constants.ExtenderDict) && dynamicsSmartList.ProductId == Constants.DynamicsDict)
						{
							LoadExtenderWindowFields(treeFieldList, dynamicsSmartList.Number, favoriteNumber);
						}
						break;

					case Enums.SmartListType.Extender:
						var extenderSmartList = new ExtenderResource(smartlistId);
						LoadExtenderFields(treeFieldList, extenderSmartList, favoriteNumber);
						break;

					case Enums.SmartListType.SmartListBuilder:
					    LoadSmartListBuilderFields(treeFieldList, name, favoriteNumber);
					    if (SmartListHelper.IsProductInstalled(Constants.ExtenderDict))
					    {
					        var smartListNumber = SmartListHelper.GetSmartListBuilderSmartListNumber(name);
					        LoadExtenderWindowFields(treeFieldList, smartListNumber, favoriteNumber);
					    }
					    break;
				}
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
			}
		}

		/// <summary>
		/// String formats 2 and 3 use the phone and social security masks, 4 uses the field's own
		/// mask, and anything else has none.
		/// </summary>
		private string GetStringMask(int stringFormat, string mask)
		{
			switch (stringFormat)
			{
				case 2:
					return _maskPhoneNumber;

				case 3:
					return _maskSsn;

				case 4:
					return mask;

				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Turns a SmartList Builder field definition into a SQL expression and its display format.
		/// It starts from the table-aliased column or the calculation, applies type-specific
		/// conversion, then the optional account and note lookups. On error it shows the message
		/// and returns empty strings.
		/// </summary>
		private string GetFieldSql(string smartListId, short tableNumber, short fieldNumber, int fieldType, string calc, string physicalName, bool useCurrencySymbol, bool useThousands, bool usePercentSymbol, short decimals, int stringFormat, string mask, out string numberFormat, bool displayAsAccount, bool displayAsNote, bool negativeValues, short negativeTable, short negativeField, bool displayBlankDates)
		{
			try
			{
				numberFormat = string.Empty;
				var sqlScript = string.Empty;
				if (tableNumber > 0)
				{
					// A column is referenced through its table alias, for example table 2 as T2;
					// physical names containing "/ 100" are an expression, so they are used
					// without AddSqlBrackets.
					if (!physicalName.Contains("/ 100"))
					{
						sqlScript = string.Format("T{0}.{1}", tableNumber, SqlHelper.AddSqlBrackets(physicalName));
					}
					else
					{
						sqlScript = string.Format("T{0}.{1}", tableNumber, physicalName);
					}
				}
				else
				{
					sqlScript = calc;	// calculated column
				}

				switch (fieldType)
				{
					case Constants.FieldTypeString: // string
						var stringMask = GetStringMask(stringFormat, mask);
						if (!string.IsNullOrWhiteSpace(stringMask))
						{
							sqlScript = GetStringSql(sqlScript, stringMask);
						}
						// String columns are always trimmed on the right, after any mask has been
						// applied.
						sqlScript = string.Format("rtrim({0})", sqlScript);
						break;

					case Constants.FieldTypeBoolean: // boolean
						sqlScript = GetBooleanSql(sqlScript);
						break;

					case Constants.FieldTypeList: // list
						sqlScript = GetSmartListBuilderListSql(sqlScript, smartListId, tableNumber, fieldNumber);
						break;

					case Constants.FieldTypeInteger:
					case Constants.FieldTypeLongInteger:
						// The divisor is built as text: "/1" followed by one zero per decimal and
						// two more for percent. With 2 decimals, a stored 12345 becomes 123.45,
						// and with percent as well the divisor becomes 10000.
						if (decimals > 0 | usePercentSymbol)
						{
							sqlScript = string.Format("cast({0} as numeric(19,5))/1", sqlScript);
							if (decimals > 0)
							{
								sqlScript += string.Empty.PadRight(decimals, '0');
							}
							if (usePercentSymbol)
							{
								sqlScript += "00";
							}
						}
						if (negativeValues)
						{
							sqlScript = GetNegativeValuesSql(sqlScript, smartListId, tableNumber, fieldNumber, negativeTable, negativeField);
						}
						numberFormat = NumberDisplayFormats.GetNumberFormat(useCurrencySymbol, useThousands, usePercentSymbol, decimals);
						break;

					case Constants.FieldTypeCurrency:
						if (usePercentSymbol)
						{
							// Currency shown as a percentage is divided by 100.
							sqlScript = "(" + sqlScript + "/100)";
						}
						if (negativeValues)
						{
							sqlScript = GetNegativeValuesSql(sqlScript, smartListId, tableNumber, fieldNumber, negativeTable, negativeField);
						}
						numberFormat = NumberDisplayFormats.GetNumberFormat(useCurrencySymbol, useThousands, usePercentSymbol, decimals);
						break;

					case Constants.FieldTypeDate: // date
						if (displayBlankDates)
						{
							sqlScript = string.Format("case when {0} = '1900-01-01' then NULL else {0} end", sqlScript, sqlScript);
						}
						break;
				}

				if (displayAsAccount)
				{
					// Account display uses the company id placeholder for multi-company lists, so
					// GetSqlScript can replace it per company.
					var database = Microsoft.Dexterity.Applications.SmartView.Functions.IsMulticompany.Invoke(smartListId) ? "<<COMPANY_ID>>" : DatabaseName;
					sqlScript = GetAccountIndexSql(sqlScript, database);
				}

				if (displayAsNote)
				{
					// Note display uses the company database placeholder in the same way.
					var database = Microsoft.Dexterity.Applications.SmartView.Functions.IsMulticompany.Invoke(smartListId) ? "<<COMPANY_DB>>" : DatabaseName;
					sqlScript = GetNoteSql(sqlScript, database);
				}

				return sqlScript;
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
				numberFormat = string.Empty;
				return string.Empty;
			}
		}

		/// <summary>
		/// A blank mask only trims the column; otherwise Dexterity returns formatted SQL. On error
		/// the unchanged field name is returned.
		/// </summary>
		private string GetStringSql(string fieldName, string mask)
		{
			try
			{
				return string.IsNullOrWhiteSpace(mask) ? string.Format("rtrim({0})", fieldName) : Microsoft.Dexterity.Applications.SmartView.Functions.GetFormattedStringSql.Invoke(fieldName, mask);
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
				return fieldName;
			}
		}

		private string GetSmartListBuilderListSql(string fieldName, string smartlistId, short tableNumber, short fieldNumber)
		{
			try
			{
				return Microsoft.Dexterity.Applications.SmartView.Functions.GetSmartListBuilderListSql.Invoke(smartlistId, tableNumber, fieldNumber, fieldName);
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
				return fieldName;
			}
		}

		public static string GetBooleanSql(string fieldName)
		{
			// Maps 1 to Yes and 0 to No; any other value, including NULL, gives an empty string.
			return string.Format("case {0} when 1 then 'Yes' when 0 then 'No' else '' end", fieldName);
		}

		/// <summary>
		/// Looks up the formatted account number for an account index in the given database, or ''
		/// when there is none.
		/// </summary>
		private static string GetAccountIndexSql(string fieldName, string database)
		{
			return string.Format("isnull((select top 1 rtrim(ACTNUMST) from {0}..GL00105 where ACTINDX = {1}),'')", SqlHelper.AddSqlBrackets(database), fieldName);
		}

		/// <summary>
		/// Joins the account segment columns named fieldName_1, fieldName_2 and so on, each cut to
		/// its segment width and separated by the account separator. With 3 segments of widths 3, 4
		/// and 2 this produces three substring terms joined by two separators; with 0 segments it
		/// returns an empty string.
		/// </summary>
		private string GetAccountNumberSql(string fieldName)
		{
			short segmentIndex = 1;
			var sqlScript = string.Empty;
			while (segmentIndex <= _numberOfSegments)
			{
				sqlScript += string.Format("substring({0}_{1}, 1, {2})", fieldName, segmentIndex, _segmentWidths[segmentIndex]);
				if (segmentIndex != _numberOfSegments)
				{
					sqlScript += string.Format(" + {0} + ", SqlHelper.FormatSqlString(_accountSeparator));
				}
				segmentIndex++;
			}
			return sqlScript;
		}

		private static string GetNegativeValuesSql(string fieldName, string smartlistId, short tableNumber, short fieldNumber, short negativeTable, short negativeField)
		{
			try
			{
				// On error, the unchanged field name is returned so the query still has a column.
				return Microsoft.Dexterity.Applications.SmartView.Functions.GetNegativeFieldSql.Invoke(fieldName, smartlistId, tableNumber, fieldNumber, negativeTable, negativeField);
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
				return fieldName;
			}
		}

		/// <summary>
		/// Replaces a note index with the text of its note, or '' when no note exists.
		/// </summary>
		private static string GetNoteSql(string fieldName, string database)
		{
			return string.Format("isnull((select top 1 TXTFIELD from {0}..SY03900 where NOTEINDX = {1}),'')", database, fieldName);
		}

		/// <summary>
		/// Fetches the rows requested by a SmartConnect map. The column list and the SQL are
		/// obtained before the try, so errors there propagate; errors while running the query are
		/// shown, and the data set is still returned with the table as filled so far, possibly
		/// empty.
		/// </summary>
		public DataSet GetSmartConnectData(string mapId, string smartListId, TreeList statusTree, List<string> keyFields, List<List<string>> restrictionValues)
		{
			var dataSet = new DataSet();
			var dataTable = new System.Data.DataTable();

			// retrieve list of columns that need to be retrieved
			var columnList = SmartConnectHelper.GetSmartConnectColumns(mapId, SmartConnectWebClient);
			// The connection uses the string built in Initialise, which already holds the server,
			// database and SmartView credentials.
			var sql = GetSmartConnectDataSql(smartListId, statusTree, columnList, keyFields, restrictionValues);

			try
			{
				using (var myConnection = new SqlConnection(ConnectionString))
				{
					using (var myCommand = new SqlCommand(sql, myConnection))
					{
						var myAdapter = new SqlDataAdapter(myCommand);
						myAdapter.Fill(dataTable);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorHelper.DisplayError(ex);
			}

			dataSet.Tables.Add(dataTable);

			return dataSet;
		}

		/// <summary>
		/// Builds a SmartConnect query: each requested column is resolved to its SQL and aliased by
		/// name, then comes the table SQL with today as aging date, then a where clause. Each
		/// restriction row becomes a parenthesised and of equalities between the main table's key
		/// fields and its trimmed values, and the rows are joined with or. For example, keys A and
		/// B with two rows give (M.A = v1 and M.B = v2) or (M.A = v3 and M.B = v4).
		/// </summary>
		public string GetSmartConnectDataSql(string smartListId, TreeList statusTree, List<string> columnList, List<string> keyFields, List<List<string>> restrictionValues)
		{
			var sql = "select ";

			var firstColumn = true;

			// fields to be returned
			foreach (var column in columnList)
			{
				// The first column gets no comma; each later one is preceded by one.
				if (firstColumn)
				{
					firstColumn = false;
				}
				else
				{
					sql += ",";
				}
				sql += string.Format("{0} as {1}", GetSqlFromSmartConnectColumn(column), SqlHelper.FormatSqlString(column));
			}

			// from clause
			sql += GetTableSql(smartListId, statusTree, DateTime.Today);

			// restrictions
			sql += " where ";
			// The same flag is reused to leave out " or " before the first restriction row.
			firstColumn = true;
			// The main table name is used to qualify every key field in the restriction.
			var firstKeyField = TableSqlHelper.GetMainTable(smartListId);
			
			foreach (var restrictionValue in restrictionValues)
			{
				if (firstColumn)
				{
					firstColumn = false;
				}
				else
				{
					sql += " or ";
				}
				sql += "(";
				var index = 0;

				foreach (var keyField in keyFields)
				{
					if (index != 0)
					{
						sql += " and ";
					}
					// Values are matched by position with keyFields, so every restriction row
					// needs at least as many values as there are key fields.
					sql += string.Format("{0}.{1} = {2}", firstKeyField, keyField, SqlHelper.FormatSqlString(restrictionValue[index].Trim()));
					index++;
				}
				sql += ")";
			}
			return sql;
		}
	}
}
