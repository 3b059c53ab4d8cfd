/*
 * Carries one company's database id, display name, connection string and query text, all fixed at
 * construction. It also holds a column list that starts empty and is replaced when the company is
 * parsed from the publish window.
 */
using System.Collections.Generic;

namespace lanleRa.Dynamics.GP.ExcelBuilder.Engine
{
    internal class GpCompany
    {
        private readonly string _databaseId;
        private readonly string _companyName;
        private readonly string _connectionString;
        private readonly string _executeString;

        public GpCompany(string databaseId, string companyName, string connectionString, string executeString)
        {
            _databaseId = databaseId;
            _companyName = companyName;
            _connectionString = connectionString;
            _executeString = executeString;
            Columns = new List<Column>();
        }

        public string DatabaseId => _databaseId;

        public string CompanyName => _companyName;

        public string ConnectionString => _connectionString;

        public string ExecuteString => _executeString;

        public List<Column> Columns { get; set; }
    }
}
