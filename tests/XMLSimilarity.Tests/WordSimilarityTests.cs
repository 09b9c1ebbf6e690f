/*
 * Checks against the PostgreSQL database named by the "v8i" connection string that storing an
 * author/writer similarity lowers the edit distance between two one-child documents.
 */
using Npgsql;
using Xunit;

namespace XMLSimilarity.Tests
{
	public class WordSimilarityTests
	{
		/// <summary>
		/// Each statement gets its own connection, which the using block closes even if the command
		/// throws.
		/// </summary>
		static void Execute(string sql)
		{
			using (NpgsqlConnection connection = new NpgsqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["v8i"].ConnectionString))
			{
				connection.Open();
				new NpgsqlCommand(sql, connection).ExecuteNonQuery();
			}
		}

		[Fact]
		public void AStoredSimilarityLowersTheSemanticRelabellingCost()
		{
			string folder = Files.Folder("d1.xml", "<book><author/></book>", "d2.xml", "<book><writer/></book>");
			string[][] d1 = ClassLectureDocuments.ReadingDocument("d1", folder);
			string[][] d2 = ClassLectureDocuments.ReadingDocument("d2", folder);
			// Clears any leftover row so the first assertion sees no stored similarity.
			Execute("DELETE FROM tbl_word_similarity_lin WHERE Word1 = 'author'");
			// Without a row, relabelling at depth 1 costs 1/(1+1).
			Assert.Equal(0.5, ClassEditDistance.EditDistance(d1, d2, 2), 6);
			Execute("INSERT INTO tbl_word_similarity_lin VALUES ('author', 'writer', 0.8)");
			try
			{
				// HCM: 1/(1+0.8) * 1/(1+1).
				Assert.Equal(1 / 1.8 / 2, ClassEditDistance.EditDistance(d1, d2, 2), 6);
			}
			finally
			{
				// In finally, so a failed assertion still removes the inserted row.
				Execute("DELETE FROM tbl_word_similarity_lin WHERE Word1 = 'author'");
			}
		}
	}
}
