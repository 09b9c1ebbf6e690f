// Stand-in for System.Data.OleDb's command (see OleDbConnection.cs): hands the program's SQL to
// PostgreSQL unchanged but for its positional '?' markers, which become Npgsql's $1, $2, ...
// Only the members the program calls.
using System.Text.RegularExpressions;
using Npgsql;

namespace XMLSimilarity
{
	public class OleDbCommand
	{
		internal NpgsqlCommand Command;
		public OleDbParameterCollection Parameters;

		public OleDbCommand(string sql, OleDbConnection connection)
		{
			int position = 0;
			Command = new NpgsqlCommand(Regex.Replace(sql, @"\?", m => "$" + (++position)), connection.Connection);
			Parameters = new OleDbParameterCollection(Command);
		}

		public int ExecuteNonQuery()
		{
			return Command.ExecuteNonQuery();
		}
	}

	public class OleDbParameterCollection
	{
		private NpgsqlCommand Command;

		internal OleDbParameterCollection(NpgsqlCommand command)
		{
			Command = command;
		}

		/// <summary>Adds a value by position, as OLE DB binds it: the name is not used.</summary>
		public void AddWithValue(string name, object value)
		{
			Command.Parameters.Add(new NpgsqlParameter { Value = value });
		}
	}
}
