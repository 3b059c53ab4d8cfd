/*
 * Wraps SmartView's Dexterity functions, procedures and the SvFavorites table so callers can read,
 * show, clear and save the settings of a saved favorite, identified by its number. Most members
 * catch any exception and pass it to ErrorHelper.DisplayError instead of rethrowing, then fall
 * back to false, a record count or nothing; DisplayFavorite and GetFavoriteLongDescription have no
 * such guard. The table readers each set key 1 and the favorite number, call Get, read one field
 * only on NoError, and then Close the table. The display methods rebuild a TreeView from Dynamics
 * GP master tables and tick each node from the favorite's saved selections, or from the current
 * company or user when the favorite number is 0.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using lanleRa.Dynamics.GP.SmartView.Classes;
using Microsoft.Dexterity.Bridge;
using static lanleRa.Dynamics.GP.SmartView.Enums;
using Functions = Microsoft.Dexterity.Applications.SmartView.Functions;
using Procedures = Microsoft.Dexterity.Applications.SmartView.Procedures;
using Tables = Microsoft.Dexterity.Applications.SmartView.Tables;

namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    internal class FavoriteHelper
    {
        public static bool FavoriteExists(int favoriteNumber)
        {
            try
            {
                return Functions.FavoriteExists.Invoke(favoriteNumber);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
                // Returning false on an error makes a failed lookup look the same as a favorite
                // that does not exist.
                return false;
            }
        }

        public static bool IsFavoriteLocked(int favoriteNumber)
        {
            try
            {
                return Functions.IsFavoriteLocked.Invoke(favoriteNumber);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
                // A failure here reads as an unlocked favorite.
                return false;
            }
        }

        public static bool GetAllUsers(int favoriteNumber)
        {
            try
            {
                var favorites = Tables.SvFavorites;
                // Key 1 selects the table's first key, and the FavoriteNumber value set next is
                // what Get matches against it.
                favorites.Key = 1;
                favorites.FavoriteNumber.Value = favoriteNumber;

                // The && short-circuits, so AllUsers is read only when the record was found; a
                // missing favorite gives false.
                var allUsers = (favorites.Get() == TableError.NoError) && favorites.AllUsers.Value;
                // Close runs whether or not the record was found, but it is skipped if Get or the
                // field read throws.
                favorites.Close();
                return allUsers;
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
                return false;
            }
        }

        public static bool GetAllCompanies(int favoriteNumber)
        {
            try
            {
                var favorites = Tables.SvFavorites;
                favorites.Key = 1;
                favorites.FavoriteNumber.Value = favoriteNumber;

                // Same lookup as GetAllUsers; a missing favorite gives false rather than the field
                // value.
                var allCompanies = (favorites.Get() == TableError.NoError) && favorites.AllCompanies.Value;
                favorites.Close();
                return allCompanies;
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
                return false;
            }
        }

        public static int GetMaxRecords(string smartlistId, int favoriteNumber)
        {
            try
            {
                // The SmartList's default count is fetched first and kept when the favorite number
                // is 0 or its record is not found. For example, favorite 0 returns the default
                // without touching SvFavorites.
                var maxRecords = Functions.GetDefaultRecords.Invoke(smartlistId);

                if (favoriteNumber != 0)
                {
                    var favorites = Tables.SvFavorites;
                    favorites.Key = 1;
                    favorites.FavoriteNumber.Value = favoriteNumber;

                    // If Get fails, the default fetched above stands.
                    if (favorites.Get() == TableError.NoError)
                    {
                        maxRecords = favorites.MaxRecords.Value;
                    }
                    favorites.Close();
                    return maxRecords;
                }

                return maxRecords;
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
                // Any exception, including one from the default lookup, gives a fixed 10000.
                return 10000;
            }
        }
        
        public static bool GetStatus(int favoriteNumber, short statusNumber)
        {
            try
            {
                return Functions.GetFavoriteStatus.Invoke(favoriteNumber, statusNumber);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
                return false;
            }
        }

        /// <summary>
        /// There is no try/catch here, so table errors reach the caller. A missing record gives an
        /// empty string; otherwise the text comes from RestrictionDescription.
        /// </summary>
        public static string GetFavoriteLongDescription(int favoriteNumber)
        {
            var favorites = Tables.SvFavorites;
            favorites.Key = 1;
            favorites.FavoriteNumber.Value = favoriteNumber;

            var description = favorites.Get() == TableError.NoError ? favorites.RestrictionDescription.Value : string.Empty;

            favorites.Close();
            return description;
        }

        public static void DeleteFavorite(int favoriteNumber)
        {
            try
            {
                Procedures.DeleteFavorite.Invoke(favoriteNumber);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        public static void RemoveFavoriteSettings(int favoriteNumber)
        {
            try
            {
                // Removes every child setting of the favorite in turn but not the favorite itself,
                // which DeleteFavorite handles. If one call throws, the later ones are skipped and
                // the remaining settings stay.
                Procedures.RemoveAllFavoriteColumns.Invoke(favoriteNumber);
                Procedures.RemoveAllFavoriteCompanies.Invoke(favoriteNumber);
                Procedures.RemoveAllFavoriteGroups.Invoke(favoriteNumber);
                Procedures.RemoveAllFavoriteRestrictions.Invoke(favoriteNumber);
                Procedures.RemoveAllFavoriteUsers.Invoke(favoriteNumber);
                Procedures.RemoveAllFavoriteFilterFields.Invoke(favoriteNumber);
                Procedures.RemoveAllFavoriteStatuses.Invoke(favoriteNumber);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        /// <summary>
        /// There is no exception handling here; errors from the Dexterity call reach the caller.
        /// </summary>
        public static bool DisplayFavorite(int favoriteNumber, short currentCompanyNumber, string userId)
        {
            return Functions.DisplayFavorite.Invoke(favoriteNumber, currentCompanyNumber, userId);
        }

        public static void DisplayCompaniesForFavorite(string smartListId, int favoriteNumber, TreeView treeCompanies, short currentCompanyNumber)
        {
            try
            {
                // Companies come from the Dynamics GP company master table, not from a SmartView
                // table.
                var companies = Microsoft.Dexterity.Applications.Dynamics.Tables.SyCompanyMstr;
                // Clearing first makes repeated calls rebuild the tree rather than append
                // duplicates.
                treeCompanies.Nodes.Clear();
                var getStatus = companies.GetFirst();
                while (getStatus == TableError.NoError)
                {
                    // The company id is stored as an invariant string in Tag; for example, id 5
                    // becomes "5".
                    var companyNode = new TreeNode
                    {
                        Text = companies.CompanyName.Value,
                        Tag = companies.CompanyId.Value.ToString(CultureInfo.InvariantCulture)
                    };

                    // For a new favorite (number 0), only the current company is ticked; otherwise
                    // ticks come from the favorite's saved company selections.
                    if (favoriteNumber == 0)
                    {
                        companyNode.Checked = (companies.CompanyId.Value == currentCompanyNumber);
                    }
                    else
                    {
                        companyNode.Checked = Functions.IsCompanySelectedForFavorite.Invoke(favoriteNumber, companies.CompanyId.Value);
                    }

                    // This is evaluated inside the loop, so the SmartList type is looked up once
                    // per company row. For an Extender SmartList, only the current company's node
                    // is added; for any other type, every company is listed. With companies 1, 2
                    // and 3 and current company 2, an Extender shows only 2.
                    var isExtender = (SmartListHelper.GetSmartListType(smartListId) == SmartListType.Extender);
                    if ((isExtender && ((short) companies.CompanyId == currentCompanyNumber)) || !isExtender)
                    {
                        treeCompanies.Nodes.Add(companyNode);
                    }
                    // The loop ends on the first status other than NoError, which includes
                    // reaching the end of the table.
                    getStatus = companies.GetNext();
                }
                companies.Close();
                // The nodes are sorted by their text only after all of them have been added.
                treeCompanies.Sort();
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        public static void DisplayUsersForFavorite(int favoriteNumber, TreeView treeUsers, string userId)
        {
            try
            {
                var users = Microsoft.Dexterity.Applications.Dynamics.Tables.SyUsersMstr;
                var roles = Microsoft.Dexterity.Applications.Dynamics.Tables.SySecurityMstrRole;
                treeUsers.Nodes.Clear();

                // Three top-level groups are built: roles, GP users and SmartView users. Each is
                // tagged with a security type so a checked child's kind can be told from its
                // parent. The first two labels come from message resources in the Dynamics
                // dictionary.
                var rolesNode = new TreeNode
                {
                    Text = DynamicsGpHelper.GetDynamicsGpMessage(Constants.DynamicsDict, 11321),
                    Tag = Constants.SecurityTypeRole
                };
                treeUsers.Nodes.Add(rolesNode);

                var usersNode = new TreeNode
                {
                    Text = DynamicsGpHelper.GetDynamicsGpMessage(Constants.DynamicsDict, 884),
                    Tag = Constants.SecurityTypeUser
                };
                treeUsers.Nodes.Add(usersNode);

                var getStatus = roles.GetFirst();
                while (getStatus == TableError.NoError)
                {
                    // Roles get no default tick for a new favorite: when the number is 0, the &&
                    // short-circuits and IsRoleSelectedForFavorite is not called.
                    var node = new TreeNode
                    {
                        Text = roles.SecurityRoleName.Value,
                        Tag = roles.SecurityRoleId.Value, 
                        Checked = (favoriteNumber != 0) && Functions.IsRoleSelectedForFavorite.Invoke(favoriteNumber, roles.SecurityRoleId.Value)
                    };

                    // Nodes[rolesNode.Index] is rolesNode itself; its index is still valid because
                    // Sort runs only at the end.
                    treeUsers.Nodes[rolesNode.Index].Nodes.Add(node);
                    getStatus = roles.GetNext();
                }
                roles.Close();

                getStatus = users.GetFirst();
                while (getStatus == TableError.NoError)
                {
                    var node = new TreeNode
                    {
                        Text = users.UserName.Value,
                        Tag = users.UserId.Value
                    };

                    // For a new favorite, only the user whose id equals userId is ticked.
                    if (favoriteNumber == 0)
                    {
                        node.Checked = (users.UserId.Value == userId);
                    }
                    else
                    {
                        node.Checked = Functions.IsUserSelectedForFavorite.Invoke(favoriteNumber, users.UserId.Value);
                    }

                    treeUsers.Nodes[usersNode.Index].Nodes.Add(node);
                    getStatus = users.GetNext();
                }
                users.Close();

                // This group is added after the GP loops, and its label is a literal rather than a
                // dictionary message.
                var smartViewUsersNode = new TreeNode
                {
                    Text = @"SmartView Users",
                    Tag = Constants.SecurityTypeSmartViewUser
                };
                treeUsers.Nodes.Add(smartViewUsersNode);

                // External users come from a SmartView table and are ticked the same way as GP
                // users, against the same userId.
                var extUsers = Tables.SvExternalUsers;
                getStatus = extUsers.GetFirst();
                while (getStatus == TableError.NoError)
                {
                    var node = new TreeNode
                    {
                        Text = extUsers.UserName.Value,
                        Tag = extUsers.UserId.Value
                    };

                    if (favoriteNumber == 0)
                    {
                        node.Checked = (extUsers.UserId.Value == userId);
                    }
                    else
                    {
                        node.Checked = Functions.IsSmartViewUserSelectedForFavorite.Invoke(favoriteNumber, extUsers.UserId.Value);
                    }

                    treeUsers.Nodes[smartViewUsersNode.Index].Nodes.Add(node);
                    getStatus = extUsers.GetNext();
                }
                extUsers.Close();
                // Sort reorders both the top-level groups and their children by text.
                treeUsers.Sort();
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        public static void SaveColumn(int favoriteNumber, short columnNumber, short tableNumber, int fieldNumber, short sortNumber, short sortOrder, short footerSummaryMethod, short groupSummaryMethod)
        {
            try
            {
                // The procedure takes the field number as a short, so fieldNumber is narrowed here
                // while the other arguments pass through as given.
                Procedures.SaveFavoriteColumn.Invoke(favoriteNumber, columnNumber, tableNumber, (short)fieldNumber, sortNumber, sortOrder, footerSummaryMethod, groupSummaryMethod);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        public static void SaveGroup(int favoriteNumber, short groupNumber, short columnNumber, short groupInterval)
        {
            try
            {
                Procedures.SaveFavoriteGroup.Invoke(favoriteNumber, groupNumber, columnNumber, groupInterval);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        public static void ClearStatuses(int favoriteNumber)
        {
            try
            {
                // Removes only the statuses and leaves the other settings in place; SaveStatus
                // adds one status per call.
                Procedures.RemoveAllFavoriteStatuses.Invoke(favoriteNumber);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        public static void SaveStatus(int favoriteNumber, short status)
        {
            try
            {
                Procedures.SaveFavoriteStatus.Invoke(favoriteNumber, status);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        public static void SaveUser(int favoriteNumber, short userOrRole, string userId)
        {
            try
            {
                Procedures.SaveFavoriteUser.Invoke(favoriteNumber, userOrRole, userId);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        public static void SaveCompany(int favoriteNumber, short companyNumber)
        {
            try
            {
                Procedures.SaveFavoriteCompany.Invoke(favoriteNumber, companyNumber);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        public static void SaveFilterField(int favoriteNumber, int filterFieldId, int displayFieldId, short groupInterval)
        {
            try
            {
                // SmartListField splits each combined id into a table number and a field number,
                // and the procedure takes these separately for both the filter field and the
                // display field.
                var filterField = new SmartListField(filterFieldId);
                var displayField = new SmartListField(displayFieldId);
                Procedures.SaveFavoriteFilterField.Invoke(favoriteNumber, filterField.TableNumber, filterField.FieldNumber, displayField.TableNumber, displayField.FieldNumber, groupInterval);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }
    }
}
