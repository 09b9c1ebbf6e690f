using System;
using System.Collections;

namespace XMLSimilarity
{
    /// <summary>
    /// One step of an edit script: the operation, its cost, the source subtree and the destination
    /// subtrees it maps to. CostTab holds the cost's parts where an operation has several.
    /// </summary>
    public class ESObject
    {
        public string Operation;
        public double Cost;
        public double[] CostTab;
        public int SourceSubTreeIndex;
        public ArrayList DestinationSubTreeIndexes;


        public ESObject(string Operation, double Cost, int SourceSubTreeIndex, ArrayList DestinationSubTreeIndexes)
            : this(Operation, Cost, null, SourceSubTreeIndex, DestinationSubTreeIndexes)
        {
        }

        public ESObject(string Operation, double Cost, double[] CostTab, int SourceSubTreeIndex, ArrayList DestinationSubTreeIndexes)
        {
            this.Operation = Operation;
            this.Cost = Cost;
            this.CostTab = CostTab;
            this.SourceSubTreeIndex = SourceSubTreeIndex;
            this.DestinationSubTreeIndexes = new ArrayList(DestinationSubTreeIndexes);
        }

    }
}
