/*
 * Holds one subtree's string table with its level, cost, a text tag, its own index and a list of
 * related subtree indexes.
 */
using System;
using System.Collections;

namespace XMLSimilarity
{
    public class SubTreeObject
    {
        public int level;
        public string[][] SubTree;
        public double cost;
        public String nature;
        public int SelfIndex;
        public ArrayList MostSimilarSubtreeIndexes;


        public SubTreeObject(int level, string[][] SubTree, double cost, string nature, int SelfIndex, ArrayList MostSimilarSubTreeIndexes)
        {
            this.level = level;
            this.SubTree = SubTree;
            this.cost = cost;
            this.nature = nature;
            this.SelfIndex = SelfIndex;
            // A new ArrayList takes a shallow copy, so later edits to the caller's list leave this
            // one unchanged; a null argument throws ArgumentNullException.
            this.MostSimilarSubtreeIndexes = new ArrayList(MostSimilarSubTreeIndexes);
        }

    }
}
