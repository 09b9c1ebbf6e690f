// Stand-in for System.Data.OleDb's data adapter (see OleDbConnection.cs): fills the program's
// DataSet from PostgreSQL through Npgsql. Only the members the program calls.
using System.Data;
using Npgsql;

namespace XMLSimilarity
{
	public class OleDbDataAdapter
	{
		private NpgsqlDataAdapter Adapter;

		public OleDbDataAdapter(OleDbCommand command)
		{
			Adapter = new NpgsqlDataAdapter(command.Command);
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			return Adapter.Fill(dataSet, srcTable);
		}
	}
}
