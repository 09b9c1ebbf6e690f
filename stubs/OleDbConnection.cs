// Stand-in for System.Data.OleDb's connection to the word-similarity database (an Oracle server,
// a host that is not here; Mono's OleDb throws NotImplementedException). It opens PostgreSQL through
// Npgsql instead: the connection string's Data Source names the setting (App.config) that holds the
// PostgreSQL connection string. Only the members the program calls.
using System.Configuration;
using System.Data.Common;
using Npgsql;

namespace XMLSimilarity
{
	public class OleDbConnection
	{
		internal NpgsqlConnection Connection;

		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			Connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings[(string)builder["Data Source"]].ConnectionString);
		}

		public void Open()
		{
			Connection.Open();
		}

		public void Close()
		{
			Connection.Close();
		}
	}
}
