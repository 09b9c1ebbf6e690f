using System;
using System.Data;

namespace XMLSimilarity
{
    /// <summary>
    /// The typed DataSet that the word-similarity queries fill: one table, tbl_word_similarity,
    /// whose rows are (Word1, Word2, similarity) as the queries return them.
    /// </summary>
    public class WordSimilarity : DataSet
    {
        public WordSimilarity()
        {
            this.DataSetName = "WordSimilarity";
            this.Tables.Add("tbl_word_similarity");
        }

        public DataTable TBL_WORD_SIMILARITY
        {
            get { return this.Tables["tbl_word_similarity"]; }
        }
    }
}
