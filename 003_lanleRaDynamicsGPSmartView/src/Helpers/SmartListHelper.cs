using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using lanleRa.Dynamics.GP.SmartView.Classes;
using Microsoft.Dexterity.Bridge;
using Functions = Microsoft.Dexterity.Applications.SmartView.Functions;
using Tables = Microsoft.Dexterity.Applications.SmartView.Tables;

namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    /// <summary>
    /// The SmartList catalogue. A list's id tells its type by its first character; the lists
    /// SmartView offers are the host's SV SmartLists table, shown in the tree under a folder per
    /// series (core and SmartList Builder lists) or per product, each with the favorites that the
    /// user and company may see below it.
    /// </summary>
    internal class SmartListHelper
    {
        /// <summary>
        /// Images of the tree's ListIconCollection: a closed folder, a list (a closed folder of
        /// favorites) and a favorite. Expanding a node shows the image after its own.
        /// </summary>
        private const int FolderImage = 0;
        private const int SmartListImage = 2;
        private const int FavoriteImage = 4;

        /// <summary>
        /// Products found installed or not, read once each for the session.
        /// </summary>
        private static readonly Dictionary<short, bool> InstalledProducts = new Dictionary<short, bool>();

        #region List types
        public static Enums.SmartListType GetSmartListType(string smartlistId)
        {
            if (smartlistId.StartsWith(Constants.DynamicsPrefix, StringComparison.Ordinal))
            {
                return Enums.SmartListType.Dynamics;
            }

            if (smartlistId.StartsWith(Constants.ExtenderPrefix, StringComparison.Ordinal))
            {
                return Enums.SmartListType.Extender;
            }

            return Enums.SmartListType.SmartListBuilder;
        }

        /// <summary>
        /// The name is the key the host's list functions take: a SmartList Builder list's own id,
        /// the id of a built-in list's SmartList Builder copy, or the Extender resource id.
        /// </summary>
        public static Enums.SmartListType GetSmartListType(string smartlistId, out string name)
        {
            var smartListType = GetSmartListType(smartlistId);
            switch (smartListType)
            {
                case Enums.SmartListType.Dynamics:
                    name = GetModifiedSmartListId(new SmartListResource(smartlistId));
                    break;
                case Enums.SmartListType.Extender:
                    name = new ExtenderResource(smartlistId).Id;
                    break;
                default:
                    name = smartlistId;
                    break;
            }

            return smartListType;
        }

        /// <summary>
        /// SmartList Builder keeps its copy of a changed built-in list under the built-in list's
        /// own id, which is why GetSmartListBuilderTableSql looks for ids starting with ".".
        /// </summary>
        public static string GetModifiedSmartListId(SmartListResource smartlist)
        {
            return smartlist.Id;
        }

        /// <summary>
        /// A summary list is one the host gives a group by clause; GetSqlScript then groups it
        /// and filters it with having.
        /// </summary>
        public static bool IsSummarySmartList(string smartlistId)
        {
            return !string.IsNullOrWhiteSpace(Functions.GetGroupByClause.Invoke(smartlistId));
        }

        /// <summary>
        /// The core product is always there. Other products are looked up by their dictionary id
        /// in the system database's product table, once each.
        /// </summary>
        public static bool IsProductInstalled(short productId)
        {
            if (productId == Constants.DynamicsDict)
            {
                return true;
            }

            bool installed;
            if (InstalledProducts.TryGetValue(productId, out installed))
            {
                return installed;
            }

            try
            {
                var dataObject = FormSmartView.StaticVar.DataObject;
                var sql = string.Format("select count(*) from {0}..DB_Upgrade where PRODID = @productId", SqlHelper.AddSqlBrackets(dataObject.SystemDatabase));
                using (var connection = new SqlConnection(dataObject.ConnectionString))
                {
                    using (var command = new SqlCommand(sql, connection))
                    {
                        command.Parameters.AddWithValue("@productId", productId);
                        connection.Open();
                        installed = Convert.ToInt32(command.ExecuteScalar(), CultureInfo.InvariantCulture) > 0;
                    }
                }
                InstalledProducts[productId] = installed;
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }

            return installed;
        }
        #endregion

        #region Catalogue
        public static bool SmartListExists(string smartlistId)
        {
            var smartLists = Tables.SvSmartLists;
            smartLists.Key = 1;
            smartLists.SmartListId.Value = smartlistId;
            var exists = smartLists.Get() == TableError.NoError;
            smartLists.Close();
            return exists;
        }

        public static string GetSmartListName(string smartlistId)
        {
            var smartLists = Tables.SvSmartLists;
            smartLists.Key = 1;
            smartLists.SmartListId.Value = smartlistId;
            var name = smartLists.Get() == TableError.NoError ? smartLists.SmartListName.Value : string.Empty;
            smartLists.Close();
            return name;
        }

        /// <summary>
        /// Returns the product of a list that has a product folder of its own (0 for core and
        /// SmartList Builder lists); productType is the list's series. The tree's folder of a list
        /// is the product when there is one, the series otherwise.
        /// </summary>
        public static short GetSmartListProduct(string smartlistId, out short productType)
        {
            var smartLists = Tables.SvSmartLists;
            smartLists.Key = 1;
            smartLists.SmartListId.Value = smartlistId;
            short productId = 0;
            productType = Constants.SeriesOther;
            if (smartLists.Get() == TableError.NoError)
            {
                productId = smartLists.ProductId.Value;
                productType = smartLists.Series.Value;
            }
            smartLists.Close();
            return productId;
        }

        /// <summary>
        /// The list number that Extender windows attach to; 0 for an unknown list.
        /// </summary>
        public static short GetSmartListBuilderSmartListNumber(string smartlistName)
        {
            var smartLists = Tables.SvSmartLists;
            smartLists.Key = 1;
            smartLists.SmartListId.Value = smartlistName;
            var number = smartLists.Get() == TableError.NoError ? smartLists.SmartListNumber.Value : (short)0;
            smartLists.Close();
            return number;
        }

        /// <summary>
        /// The word after the record count in the status bar. No list names its own, so every
        /// list counts records.
        /// </summary>
        public static string GetItemName(string smartlistId)
        {
            return Constants.DefaultRecordsDesc;
        }
        #endregion

        #region Tree
        /// <summary>
        /// Rebuilds the tree from the catalogue. The SmartList Builder buttons are offered when
        /// SmartList Builder is installed.
        /// </summary>
        public static void LoadSmartLists(TreeList tree, out bool smartListBuilderAccess, string userId, short companyNumber)
        {
            smartListBuilderAccess = IsProductInstalled(Constants.SmartListBuilderDict);
            tree.ClearNodes();

            var smartLists = Tables.SvSmartLists;
            smartLists.Key = 1;
            var status = smartLists.GetFirst();
            while (status == TableError.NoError)
            {
                AddSmartList(tree, smartLists.SmartListId.Value, smartLists.SmartListName.Value, smartLists.ProductId.Value, smartLists.Series.Value, userId, companyNumber);
                status = smartLists.GetNext();
            }
            smartLists.Close();
        }

        /// <summary>
        /// Adds one list, new or moved, to its folder with its favorites.
        /// </summary>
        public static void LoadSingleSmartListBuilderSmartList(TreeList tree, string smartlistId, string userId, short companyNumber)
        {
            var smartLists = Tables.SvSmartLists;
            smartLists.Key = 1;
            smartLists.SmartListId.Value = smartlistId;
            if (smartLists.Get() == TableError.NoError)
            {
                AddSmartList(tree, smartlistId, smartLists.SmartListName.Value, smartLists.ProductId.Value, smartLists.Series.Value, userId, companyNumber);
            }
            smartLists.Close();
        }

        /// <summary>
        /// Adds the list's favorites that FavoriteHelper.DisplayFavorite lets this user see in
        /// this company; a favorite node's Tag is its number.
        /// </summary>
        public static void AddFavorites(TreeList tree, TreeListNode smartListNode, string smartlistId, string userId, short companyNumber)
        {
            var favorites = Tables.SvFavorites;
            favorites.Key = 2;
            favorites.Clear();
            favorites.SmartListId.Value = smartlistId;
            favorites.RangeStart();
            favorites.Fill();
            favorites.SmartListId.Value = smartlistId;
            favorites.RangeEnd();
            var status = favorites.GetFirst();
            while (status == TableError.NoError)
            {
                var favoriteNumber = favorites.FavoriteNumber.Value;
                if (FavoriteHelper.DisplayFavorite(favoriteNumber, companyNumber, userId))
                {
                    var favoriteNode = tree.AppendNode(new object[] { favorites.FavoriteName.Value }, smartListNode);
                    favoriteNode.Tag = favoriteNumber.ToString(CultureInfo.InvariantCulture);
                    favoriteNode.StateImageIndex = FavoriteImage;
                }
                status = favorites.GetNext();
            }
            favorites.Close();
        }

        /// <summary>
        /// A folder's Tag is its product or series number, which UpdateList compares with
        /// GetSmartListProduct; a list node's Tag is the list id.
        /// </summary>
        private static void AddSmartList(TreeList tree, string smartlistId, string smartlistName, short productId, short series, string userId, short companyNumber)
        {
            var folderTag = (productId != Constants.DynamicsDict ? productId : series).ToString(CultureInfo.InvariantCulture);
            var folderNode = tree.Nodes.Cast<TreeListNode>().FirstOrDefault(node => node.Tag.ToString() == folderTag);
            if (folderNode == null)
            {
                folderNode = tree.AppendNode(new object[] { GetFolderName(productId, series) }, null);
                folderNode.Tag = folderTag;
                folderNode.StateImageIndex = FolderImage;
            }

            var smartListNode = tree.AppendNode(new object[] { smartlistName }, folderNode);
            smartListNode.Tag = smartlistId;
            smartListNode.StateImageIndex = SmartListImage;
            AddFavorites(tree, smartListNode, smartlistId, userId, companyNumber);
        }

        private static string GetFolderName(short productId, short series)
        {
            switch (productId)
            {
                case Constants.DynamicsDict:
                    switch (series)
                    {
                        case Constants.SeriesFinancial:
                            return Constants.SeriesFinancialName;
                        case Constants.SeriesSales:
                            return Constants.SeriesSalesName;
                        case Constants.SeriesPurchasing:
                            return Constants.SeriesPurchasingName;
                        case Constants.SeriesInventory:
                            return Constants.SeriesInventoryName;
                        case Constants.SeriesPayroll:
                            return Constants.SeriesPayrollName;
                        case Constants.SeriesSystem:
                            return Constants.SeriesSystemName;
                        case Constants.SeriesCompany:
                            return Constants.SeriesCompanyName;
                        default:
                            return Constants.SeriesOtherName;
                    }
                case Constants.ProjectAccountingDict:
                    return "Project Accounting";
                case Constants.FixedAssetsDict:
                    return "Fixed Assets";
                case Constants.ManufacturingDict:
                    return "Manufacturing";
                case Constants.HumanResourcesDict:
                    return "Human Resources";
                case Constants.FieldServiceDict:
                    return "Field Service";
                case Constants.CollectionsManagementDict:
                    return "Collections Management";
                case Constants.ExtenderDict:
                    return "Extender";
                case Constants.AnalyticalAccountingDict:
                    return "Analytical Accounting";
                case Constants.CanadianPayrollDict:
                    return "Canadian Payroll";
                default:
                    return Constants.SeriesOtherName;
            }
        }
        #endregion
    }
}
