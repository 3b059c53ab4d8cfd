/*
 * Builds SQL fragments and connection strings for SmartView and checks SQL statements against a
 * server. Text is quoted or bracketed, and an aggregate call is assembled by mapping a numeric
 * summary code to a SQL function name, then wrapping a field expression in it. GetConnectionString
 * first looks for a connection string stored in the dictionary's SV_Connection_String table and
 * fills in any user, password or catalog parts it lacks. If no stored string is found, it builds
 * one from the given server and credentials.
 */
namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Microsoft.Dexterity.Bridge;

    internal class SqlHelper
    {
        #region Public Methods

        /// <summary>
        /// Add SQL bracets around a string.
        /// </summary>
        public static string AddSqlBrackets(string unformattedString)
        {
            // Wraps the text unchanged, so Amount becomes [Amount].
            return string.Format("[{0}]", unformattedString);
        }

        /// <summary>
        /// Format a string to be used in the where clause of a SQL statement.
        /// </summary>
        /// <param name="unformatted">The string to format.</param>
        /// <returns>A formated string with its single quotes escaped.</returns>
        public static string FormatSqlString(string unformatted)
        {
            // Null and empty input both fall through to an empty quoted literal.
            if (!string.IsNullOrEmpty(unformatted))
            {
                // Doubles embedded quotes, so O'Brien becomes 'O''Brien'.
                return string.Format("'{0}'", unformatted.Replace("'", "''"));
            }
            return @"''";
        }

        /// <summary>
        /// Get the SQL for the aggregate field summary method.
        /// </summary>
        public static string GetSummaryFieldSql(string summaryMethod, string fieldSql)
        {
            // Combines a name from GetSummaryMethodSql with a field expression, e.g. SUM and
            // [Amount] give SUM([Amount]).
            return string.Format("{0}({1})", summaryMethod, fieldSql);
        }

        /// <summary>
        /// Test to see is a SQL statement is valid SQL.
        /// </summary>
        public static bool IsSqlSyntaxValid(string sqlCommand, string connectionString, out string sqlErrorMessage)
        {
            try
            {
                using (var connection = new SqlConnection(connectionString))
                {
                    using (var command = new SqlCommand(sqlCommand, connection))
                    {
                        connection.Open();
                        // SchemaOnly makes the server return only result metadata, so the
                        // statement is compiled without producing rows. CloseConnection closes the
                        // connection when the reader is disposed.
                        using (command.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.CloseConnection)) { }
                    }
                }
                sqlErrorMessage = string.Empty;
                return true;
            }
            catch (SqlException ex)
            {
                sqlErrorMessage = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Display a SQL sccript to the user.
        /// </summary>
        public static void DisplaySqlScript(string sqlScript)
        {
            var displaySqlDialog = new lanleRa.Dynamics.GP.SmartView.Dialogs.DisplaySqlDialog();
            displaySqlDialog.Activate();
            displaySqlDialog.Show();
            // The script text is assigned after the dialog is already shown.
            displaySqlDialog.textBox1.Text = sqlScript;
        }

        private static bool IsCustomConnectionString(string user, string password, string database, out string connectionString)
        {
            // Without the table there can be no stored string, so the method reports false and the
            // caller builds a default string.
            if (Microsoft.Dexterity.Applications.SmartView.Functions.TableExists.Invoke(Constants.SmartViewDict, @"SV_Connection_String"))
            {
                var data = Microsoft.Dexterity.Applications.SmartView.Tables.SvConnectionString;
                // Reads the single record stored under key 1 and setup key 1.
                data.Key = 1;
                data.SetupKey.Value = 1;

                // Any Get error is treated the same as an empty stored value.
                string storedConnectionString = TableError.NoError == data.Get() ? data.TextField.Value : string.Empty;
                data.Close();

                if (storedConnectionString == string.Empty)
                {
                    connectionString = string.Empty;
                    return false;
                }
                // These are case-sensitive substring tests, and a part already present in the
                // stored string is kept instead of the argument. For example, "Data Source=X"
                // becomes "Data Source=X; User Id=u; Password=p; Initial Catalog=d".
                if(!storedConnectionString.Contains(@"User Id="))
                {
                    storedConnectionString = (storedConnectionString + @"; User Id=" + user);
                }
                if (!storedConnectionString.Contains(@"Password="))
                {
                    storedConnectionString = (storedConnectionString + @"; Password=" + password);
                }
                if (!storedConnectionString.Contains(@"Initial Catalog="))
                {
                    storedConnectionString = (storedConnectionString + @"; Initial Catalog=" + database);
                }
                connectionString = storedConnectionString;
                return true;
            }
            connectionString = string.Empty;
            return false;
        }

        public static string GetConnectionString(string server, string database, string user, string password)
        {
            try
            {
                string customConnectionString;
                // A stored connection string takes priority over the server passed in.
                if (IsCustomConnectionString(user, password, database, out customConnectionString))
                {
                    return customConnectionString;
                }
                var builder = new SqlConnectionStringBuilder
                {
                    DataSource = server,
                    InitialCatalog = database,
                    PersistSecurityInfo = true,
                    ApplicationName = @"SmartView Internal",
                    IntegratedSecurity = false,
                    UserID = user,
                    Password = password
                };
                return builder.ConnectionString;
            }
            catch (Exception ex)
            {
                // On any failure the error is shown and an empty string is returned, so callers
                // must handle an empty result.
                ErrorHelper.DisplayError(ex);
                return string.Empty;
            }
        }

        public static string GetSummaryMethodSql(short summaryMethod)
        {
            // Only codes 2 to 6 map to a function; any other code yields an empty name.
            switch (summaryMethod)
            {
                case 2: return "SUM";
                case 3: return "COUNT";
                case 5: return "MAX";
                case 6: return "MIN";
                case 4: return "AVG";
                default: return string.Empty;
            }
        }
        #endregion
    }
}
