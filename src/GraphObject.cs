using System;

namespace XMLSimilarity
{
    /// <summary>
    /// One edge of the similarity graph between files i and j. similarity holds the similarity
    /// text, or "" when the pair is below the clustering threshold.
    /// </summary>
    public class GraphObject
    {
        public int i;
        public int j;
        public string similarity;


        public GraphObject(int i, int j, string similarity)
        {
            this.i = i;
            this.j = j;
            this.similarity = similarity;
        }

    }
}
