/*
 * Writes a readable report of an edit script to a Windows Forms list box, with a shorter copy on
 * the console. Each script step gets a header with its operation, cost and mapping score. A line
 * then lists the nodes of its source subtree, followed by one or more lines for its destination
 * subtrees. Subtrees are looked up by index in the lists A and B, and a sole destination index of
 * -1 prints a whole DTD row table instead. Which list supplies the source and which the
 * destinations depends on the operation, so the same index can mean different subtrees in
 * different branches.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace XMLSimilarity
{
    public partial class ClassEditDistance
    {
        /// <summary>
        /// Node rows are printed as "(c0 level c2 c3 &lt;c4&gt; c5) -- c6, " and joined into one
        /// string, so a whole subtree becomes a single list box item. The printed level is the
        /// owning subtree's level plus the row's column 1 parsed as an integer. For example, a
        /// subtree at level 2 whose row holds "1" prints level 3. Indexes held in ES must be valid
        /// positions in A or B, and each row needs at least seven columns, or the casts and
        /// indexing throw.
        /// </summary>
        private static void AffichageEDMappingsCompactDTD(string[][] DTD1, string[][] DTD2, ArrayList A, ArrayList B, ArrayList ES, ListBox listBox1)
        {
            // Written once before any step; the blank item and dashed rule at the end of the
            // method close the report.
            listBox1.Items.Add("Detailed Edit Script and coresponding Edit Distance Mapping:");
            // s, k, j, destIndex and rootLevel are shared by all branches and reassigned at the
            // start of each section, so nothing from one printed line carries into the next.
            string s;

            int k;
            int j;
            int destIndex;
            int rootLevel;
            // Steps are printed in the order ES holds them, and the foreach casts every element to
            // ESObject, throwing on anything else.
            foreach (ESObject step in ES)
            {
                string[] dtdParts;
                // Insertion reads its source subtree from B and its destinations from A, the
                // reverse of the deletion and initial-match branches below.
                if (step.Operation == "TreeInsertion")
                {
                    listBox1.Items.Add("");
                    System.Windows.Forms.ListBox.ObjectCollection items = listBox1.Items;
                    // The mapping score is (node count of the source subtree - Cost) / node count.
                    // A source subtree of 4 nodes with cost 1 scores (4 - 1) / 4 = 0.75, and a
                    // cost equal to the node count scores 0. Cost and score are rounded to six
                    // decimal places for display only.
                    object[] header = new object[] { step.Operation, " -- Cost=", Math.Round(step.Cost, 6), "  ---  MappingScore= ", Math.Round((double) ((((SubTreeObject) B[step.SourceSubTreeIndex]).SubTree.Length - step.Cost) / ((SubTreeObject) B[step.SourceSubTreeIndex]).SubTree.Length), 6) };
                    items.Add(string.Concat(header));
                    // The console copy gets a blank line, then the operation with its cost but
                    // without the mapping score.
                    Console.WriteLine();
                    Console.WriteLine(step.Operation + " -- Cost=" + Math.Round(step.Cost, 6));
                    // The source label and all source node rows end up on one line because each
                    // pass of the loop below appends to s.
                    s = "Source node/SubTree " + " (ID= " + step.SourceSubTreeIndex + "): ";
                    for (k = 0; k < ((SubTreeObject) B[step.SourceSubTreeIndex]).SubTree.Length; k++)
                    {
                        // Column 1 is parsed as an integer and added to the subtree's own level;
                        // text that is not an integer makes Convert.ToInt32 throw a
                        // FormatException.
                        int level = ((SubTreeObject) B[step.SourceSubTreeIndex]).level + Convert.ToInt32(((SubTreeObject) B[step.SourceSubTreeIndex]).SubTree[k][1].ToString());
                        // Column 4 is placed in the array without ToString, and string.Concat
                        // writes a null element as empty text. The other columns call ToString and
                        // would throw on null.
                        object[] parts = new object[] { s, "(", ((SubTreeObject) B[step.SourceSubTreeIndex]).SubTree[k][0].ToString(), " ", level, " ", ((SubTreeObject) B[step.SourceSubTreeIndex]).SubTree[k][2].ToString(), " ", ((SubTreeObject) B[step.SourceSubTreeIndex]).SubTree[k][3].ToString(), " <", ((SubTreeObject) B[step.SourceSubTreeIndex]).SubTree[k][4], "> ", ((SubTreeObject) B[step.SourceSubTreeIndex]).SubTree[k][5].ToString(), ") -- ", ((SubTreeObject) B[step.SourceSubTreeIndex]).SubTree[k][6].ToString(), ", " };
                        s = string.Concat(parts);
                    }
                    // Added only after the loop, so the list box gets the finished line; a subtree
                    // with no rows prints just the label.
                    listBox1.Items.Add(s);
                    Console.WriteLine(s);
                    // s now starts the destination text. How it is finished depends on how many
                    // destination indexes the step has, and with none no destination line is
                    // printed.
                    s = "Destination node/SubTree (s)";
                    // With several destinations, the label stands on its own line and each
                    // destination subtree gets its own line prefixed with its ID.
                    if (step.DestinationSubTreeIndexes.Count > 1)
                    {
                        s = s + ": ";
                        listBox1.Items.Add(s);
                        Console.WriteLine(s);
                        // Every entry is unboxed to int by the foreach. The -1 DTD case is
                        // recognised only when it is the sole destination, so in this loop every
                        // index is used directly on A.
                        foreach (int destination in step.DestinationSubTreeIndexes)
                        {
                            j = destination;
                            // s is restarted for each destination, so each line holds only that
                            // subtree's rows.
                            s = "(ID= " + j + ") - ";
                            // Destination rows come from A, the list opposite the source in B.
                            for (k = 0; k < ((SubTreeObject) A[j]).SubTree.Length; k++)
                            {
                                int level = ((SubTreeObject) A[j]).level + Convert.ToInt32(((SubTreeObject) A[j]).SubTree[k][1].ToString());
                                object[] parts = new object[] { s, "(", ((SubTreeObject) A[j]).SubTree[k][0].ToString(), " ", level, " ", ((SubTreeObject) A[j]).SubTree[k][2].ToString(), " ", ((SubTreeObject) A[j]).SubTree[k][3].ToString(), " <", ((SubTreeObject) A[j]).SubTree[k][4], "> ", ((SubTreeObject) A[j]).SubTree[k][5].ToString(), ") -- ", ((SubTreeObject) A[j]).SubTree[k][6].ToString(), ", " };
                                s = string.Concat(parts);
                            }
                            listBox1.Items.Add(s);
                            Console.WriteLine(s);
                        }
                    }
                    else if (step.DestinationSubTreeIndexes.Count == 1)
                    {
                        // A single index of zero or more names a subtree in A, and -1 selects the
                        // DTD1 table. Any other negative value prints nothing for the destination.
                        if (((int) step.DestinationSubTreeIndexes[0]) >= 0)
                        {
                            destIndex = (int) step.DestinationSubTreeIndexes[0];
                            // Unlike the multi-destination form, the ID is joined onto the label,
                            // so label and rows share one line.
                            object[] prefix = new object[] { s, " (ID= ", destIndex, "): " };
                            s = string.Concat(prefix);
                            for (k = 0; k < ((SubTreeObject) A[destIndex]).SubTree.Length; k++)
                            {
                                int level = ((SubTreeObject) A[destIndex]).level + Convert.ToInt32(((SubTreeObject) A[destIndex]).SubTree[k][1].ToString());
                                object[] parts = new object[] { s, "(", ((SubTreeObject) A[destIndex]).SubTree[k][0].ToString(), " ", level, " ", ((SubTreeObject) A[destIndex]).SubTree[k][2].ToString(), " ", ((SubTreeObject) A[destIndex]).SubTree[k][3].ToString(), " <", ((SubTreeObject) A[destIndex]).SubTree[k][4], "> ", ((SubTreeObject) A[destIndex]).SubTree[k][5].ToString(), ") -- ", ((SubTreeObject) A[destIndex]).SubTree[k][6].ToString(), ", " };
                                s = string.Concat(parts);
                            }
                            listBox1.Items.Add(s);
                            Console.WriteLine(s);
                        }
                        else if (((int) step.DestinationSubTreeIndexes[0]) == -1)
                        {
                            // A sole index of -1 prints every row of DTD1 after this label.
                            s = s + " (ID= -1): ";
                            for (k = 0; k < DTD1.Length; k++)
                            {
                                // DTD rows are printed as stored: column 1 is used directly rather
                                // than offset by a subtree level, and all rows are joined into one
                                // line.
                                dtdParts = new string[] { s, "(", DTD1[k][0].ToString(), " ", DTD1[k][1].ToString(), " ", DTD1[k][2].ToString(), " ", DTD1[k][3].ToString(), " <", DTD1[k][4], "> ", DTD1[k][5].ToString(), ") -- ", DTD1[k][6].ToString(), ", " };
                                s = string.Concat(dtdParts);
                            }
                            listBox1.Items.Add(s);
                            Console.WriteLine(s);
                        }
                    }
                }
                else if (step.Operation == "TreeDeletion")
                {
                    // Deletion mirrors insertion with the lists swapped. The source comes from A
                    // and the destinations from B, and -1 prints DTD2.
                    listBox1.Items.Add("");
                    System.Windows.Forms.ListBox.ObjectCollection items = listBox1.Items;
                    // Same score formula as insertion, but the node count is that of the source
                    // subtree in A.
                    object[] header = new object[] { step.Operation, " -- Cost=", Math.Round(step.Cost, 6), "  ---  MappingScore= ", Math.Round((double) ((((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree.Length - step.Cost) / ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree.Length), 6) };
                    items.Add(string.Concat(header));
                    Console.WriteLine();
                    Console.WriteLine(step.Operation + " -- Cost=" + Math.Round(step.Cost, 6));
                    s = "Source node/SubTree " + "(ID= " + step.SourceSubTreeIndex + "): ";
                    for (k = 0; k < ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree.Length; k++)
                    {
                        // Column 1 is converted without ToString here; for string contents the
                        // result matches the insertion branch.
                        int level = ((SubTreeObject) A[step.SourceSubTreeIndex]).level + Convert.ToInt32(((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[k][1]);
                        object[] parts = new object[] { s, "(", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[k][0].ToString(), " ", level, " ", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[k][2].ToString(), " ", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[k][3].ToString(), " <", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[k][4], "> ", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[k][5].ToString(), ") -- ", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[k][6].ToString(), ", " };
                        s = string.Concat(parts);
                    }
                    listBox1.Items.Add(s);
                    Console.WriteLine(s);
                    s = "Destination node/SubTree (s)";
                    // The three-way split on destination count works as in insertion, but reads B
                    // and DTD2 instead of A and DTD1.
                    if (step.DestinationSubTreeIndexes.Count > 1)
                    {
                        s = s + ": ";
                        listBox1.Items.Add(s);
                        Console.WriteLine(s);
                        foreach (int destination in step.DestinationSubTreeIndexes)
                        {
                            j = destination;
                            s = "(ID= " + j + ") - ";
                            // Rows come from B, the list opposite the source in A.
                            for (k = 0; k < ((SubTreeObject) B[j]).SubTree.Length; k++)
                            {
                                int level = ((SubTreeObject) B[j]).level + Convert.ToInt32(((SubTreeObject) B[j]).SubTree[k][1].ToString());
                                object[] parts = new object[] { s, "(", ((SubTreeObject) B[j]).SubTree[k][0].ToString(), " ", level, " ", ((SubTreeObject) B[j]).SubTree[k][2].ToString(), " ", ((SubTreeObject) B[j]).SubTree[k][3].ToString(), " <", ((SubTreeObject) B[j]).SubTree[k][4], "> ", ((SubTreeObject) B[j]).SubTree[k][5].ToString(), ") -- ", ((SubTreeObject) B[j]).SubTree[k][6].ToString(), ", " };
                                s = string.Concat(parts);
                            }
                            listBox1.Items.Add(s);
                            Console.WriteLine(s);
                        }
                    }
                    else if (step.DestinationSubTreeIndexes.Count == 1)
                    {
                        if (((int) step.DestinationSubTreeIndexes[0]) >= 0)
                        {
                            destIndex = (int) step.DestinationSubTreeIndexes[0];
                            object[] prefix = new object[] { s, " (ID = ", destIndex, "): " };
                            s = string.Concat(prefix);
                            for (k = 0; k < ((SubTreeObject) B[destIndex]).SubTree.Length; k++)
                            {
                                int level = ((SubTreeObject) B[destIndex]).level + Convert.ToInt32(((SubTreeObject) B[destIndex]).SubTree[k][1]);
                                object[] parts = new object[] { s, "(", ((SubTreeObject) B[destIndex]).SubTree[k][0].ToString(), " ", level, " ", ((SubTreeObject) B[destIndex]).SubTree[k][2].ToString(), " ", ((SubTreeObject) B[destIndex]).SubTree[k][3].ToString(), " <", ((SubTreeObject) B[destIndex]).SubTree[k][4], "> ", ((SubTreeObject) B[destIndex]).SubTree[k][5].ToString(), ") -- ", ((SubTreeObject) B[destIndex]).SubTree[k][6].ToString(), ", " };
                                s = string.Concat(parts);
                            }
                            listBox1.Items.Add(s);
                            Console.WriteLine(s);
                        }
                        else if (((int) step.DestinationSubTreeIndexes[0]) == -1)
                        {
                            // As in insertion, -1 prints every DTD2 row on one line.
                            s = s + " (ID= -1): ";
                            for (k = 0; k < DTD2.Length; k++)
                            {
                                dtdParts = new string[] { s, "(", DTD2[k][0].ToString(), " ", DTD2[k][1].ToString(), " ", DTD2[k][2].ToString(), " ", DTD2[k][3].ToString(), " <", DTD2[k][4], "> ", DTD2[k][5].ToString(), ") -- ", DTD2[k][6].ToString(), ", " };
                                s = string.Concat(dtdParts);
                            }
                            listBox1.Items.Add(s);
                            Console.WriteLine(s);
                        }
                    }
                }
                else if (step.Operation == "InitialMatch")
                {
                    // Initial matches are printed exactly like deletions: source from A,
                    // destinations from B, and -1 printing DTD2.
                    listBox1.Items.Add("");
                    System.Windows.Forms.ListBox.ObjectCollection items = listBox1.Items;
                    // The score uses the node count of the source subtree in A, as for deletion.
                    object[] header = new object[] { step.Operation, " -- Cost=", Math.Round(step.Cost, 6), "  ---  MappingScore= ", Math.Round((double) ((((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree.Length - step.Cost) / ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree.Length), 6) };
                    items.Add(string.Concat(header));
                    Console.WriteLine();
                    Console.WriteLine(step.Operation + " -- Cost=" + Math.Round(step.Cost, 6));
                    s = "Source node/SubTree " + "(ID= " + step.SourceSubTreeIndex + "): ";
                    for (k = 0; k < ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree.Length; k++)
                    {
                        int level = ((SubTreeObject) A[step.SourceSubTreeIndex]).level + Convert.ToInt32(((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[k][1]);
                        object[] parts = new object[] { s, "(", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[k][0].ToString(), " ", level, " ", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[k][2].ToString(), " ", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[k][3].ToString(), " <", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[k][4], "> ", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[k][5].ToString(), ") -- ", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[k][6].ToString(), ", " };
                        s = string.Concat(parts);
                    }
                    listBox1.Items.Add(s);
                    Console.WriteLine(s);
                    s = "Destination node/SubTree (s)";
                    // Several destinations again get one line each, read from B.
                    if (step.DestinationSubTreeIndexes.Count > 1)
                    {
                        s = s + ": ";
                        listBox1.Items.Add(s);
                        Console.WriteLine(s);
                        foreach (int destination in step.DestinationSubTreeIndexes)
                        {
                            j = destination;
                            s = "(ID= " + j + ") - ";
                            for (k = 0; k < ((SubTreeObject) B[j]).SubTree.Length; k++)
                            {
                                int level = ((SubTreeObject) B[j]).level + Convert.ToInt32(((SubTreeObject) B[j]).SubTree[k][1]);
                                object[] parts = new object[] { s, "(", ((SubTreeObject) B[j]).SubTree[k][0].ToString(), " ", level, " ", ((SubTreeObject) B[j]).SubTree[k][2].ToString(), " ", ((SubTreeObject) B[j]).SubTree[k][3].ToString(), " <", ((SubTreeObject) B[j]).SubTree[k][4], "> ", ((SubTreeObject) B[j]).SubTree[k][5].ToString(), ") -- ", ((SubTreeObject) B[j]).SubTree[k][6].ToString(), ", " };
                                s = string.Concat(parts);
                            }
                            listBox1.Items.Add(s);
                            Console.WriteLine(s);
                        }
                    }
                    else if (step.DestinationSubTreeIndexes.Count == 1)
                    {
                        if (((int) step.DestinationSubTreeIndexes[0]) >= 0)
                        {
                            destIndex = (int) step.DestinationSubTreeIndexes[0];
                            object[] prefix = new object[] { s, " (ID = ", destIndex, "): " };
                            s = string.Concat(prefix);
                            // Rows of the single destination come from B, joined after the ID on
                            // one line.
                            for (k = 0; k < ((SubTreeObject) B[destIndex]).SubTree.Length; k++)
                            {
                                int level = ((SubTreeObject) B[destIndex]).level + Convert.ToInt32(((SubTreeObject) B[destIndex]).SubTree[k][1]);
                                object[] parts = new object[] { s, "(", ((SubTreeObject) B[destIndex]).SubTree[k][0].ToString(), " ", level, " ", ((SubTreeObject) B[destIndex]).SubTree[k][2].ToString(), " ", ((SubTreeObject) B[destIndex]).SubTree[k][3].ToString(), " <", ((SubTreeObject) B[destIndex]).SubTree[k][4], "> ", ((SubTreeObject) B[destIndex]).SubTree[k][5].ToString(), ") -- ", ((SubTreeObject) B[destIndex]).SubTree[k][6].ToString(), ", " };
                                s = string.Concat(parts);
                            }
                            listBox1.Items.Add(s);
                            Console.WriteLine(s);
                        }
                        else if (((int) step.DestinationSubTreeIndexes[0]) == -1)
                        {
                            // -1 lists the DTD2 rows, the same table deletion uses.
                            s = s + " (ID= -1): ";
                            for (k = 0; k < DTD2.Length; k++)
                            {
                                dtdParts = new string[] { s, "(", DTD2[k][0].ToString(), " ", DTD2[k][1].ToString(), " ", DTD2[k][2].ToString(), " ", DTD2[k][3].ToString(), " <", DTD2[k][4], "> ", DTD2[k][5].ToString(), ") -- ", DTD2[k][6].ToString(), ", " };
                                s = string.Concat(dtdParts);
                            }
                            listBox1.Items.Add(s);
                            Console.WriteLine(s);
                        }
                    }
                }
                else
                {
                    // Every operation not named above falls here. Only the first row of one source
                    // subtree and one destination subtree is shown.
                    listBox1.Items.Add("");
                    System.Windows.Forms.ListBox.ObjectCollection items = listBox1.Items;
                    // The score here is 1 - Cost rather than a ratio over the node count; a cost
                    // of 0.25 scores 0.75.
                    object[] header = new object[] { step.Operation, " -- Cost=", Math.Round(step.Cost, 6), "  ---  MappingScore= ", Math.Round((double) (1.0 - step.Cost), 6) };
                    items.Add(string.Concat(header));
                    Console.WriteLine();
                    Console.WriteLine(step.Operation + " -- Cost=" + Math.Round(step.Cost, 6));
                    s = "";
                    s = s + "Source node/SubTree (ID = " + step.SourceSubTreeIndex + "): ";
                    // Only row 0 of the source subtree is printed, so a subtree with no rows makes
                    // this indexing throw.
                    rootLevel = ((SubTreeObject) A[step.SourceSubTreeIndex]).level + Convert.ToInt32(((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[0][1]);
                    // These single-row lines have no trailing ", " because no further rows follow.
                    object[] sourceParts = new object[] { s, "(", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[0][0].ToString(), " ", rootLevel, " ", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[0][2].ToString(), " ", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[0][3].ToString(), " <", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[0][4], "> ", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[0][5].ToString(), ") -- ", ((SubTreeObject) A[step.SourceSubTreeIndex]).SubTree[0][6].ToString() };
                    s = string.Concat(sourceParts);
                    listBox1.Items.Add(s);
                    Console.WriteLine(s);
                    // The first destination index is read from B without checking the count or -1.
                    // The step needs at least one destination that is a valid index into B, or the
                    // indexing throws before any destination text is added.
                    s = "Destination node/SubTree (ID =" + ((int) step.DestinationSubTreeIndexes[0]) + "): ";
                    rootLevel = ((SubTreeObject) B[(int) step.DestinationSubTreeIndexes[0]]).level + Convert.ToInt32(((SubTreeObject) B[(int) step.DestinationSubTreeIndexes[0]]).SubTree[0][1].ToString());
                    object[] destinationParts = new object[] { s, "(", ((SubTreeObject) B[(int) step.DestinationSubTreeIndexes[0]]).SubTree[0][0].ToString(), " ", rootLevel, " ", ((SubTreeObject) B[(int) step.DestinationSubTreeIndexes[0]]).SubTree[0][2].ToString(), " ", ((SubTreeObject) B[(int) step.DestinationSubTreeIndexes[0]]).SubTree[0][3].ToString(), " <", ((SubTreeObject) B[(int) step.DestinationSubTreeIndexes[0]]).SubTree[0][4], "> ", ((SubTreeObject) B[(int) step.DestinationSubTreeIndexes[0]]).SubTree[0][5].ToString(), ") -- ", ((SubTreeObject) B[(int) step.DestinationSubTreeIndexes[0]]).SubTree[0][6].ToString() };
                    s = string.Concat(destinationParts);
                    listBox1.Items.Add(s);
                    Console.WriteLine(s);
                }
                // A blank item after each step, together with the blank item before each header,
                // separates the step blocks.
                listBox1.Items.Add("");
            }
            // After the last step, a blank item and a dashed rule close the report; with an empty
            // ES only the title, this blank item and the rule appear.
            listBox1.Items.Add("");
            listBox1.Items.Add("    --------------------------------------");
        }
    }
}
