/*
 * Writes a readable trace of the static edit script `EScript` into a WinForms ListBox, one block
 * per operation. Each `ESObject` supplies an operation name, a cost, a source subtree index and a
 * list of destination subtree indexes. The two methods resolve those indexes against the caller's
 * subtree lists and print node labels with absolute depths. `AffichageEDMappings` handles two
 * plain documents; `AffichageEDMappingsConjunctiveDTD` handles a DTD/XML pair and also prints a
 * third column for DTD rows. Both only read `EScript`, so it must be filled before either is
 * called.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace XMLSimilarity
{
	public partial class ClassEditDistance
	{
		/// <summary>
		/// A is the subtree list of the first document and B that of the second. Insertions take
		/// their source from B and destinations from A; deletions and every other operation take
		/// their source from A and destinations from B.
		/// </summary>
		private static void AffichageEDMappings(string[][] doc1, string[][] doc2, ArrayList A, ArrayList B, ListBox listBox1)
		{
			String text;
			
			// Printed once, before the loop, so it still appears when `EScript` is empty.
			listBox1.Items.Add("Detailed Edit Script and coresponding Edit Distance Mapping:");
			foreach (ESObject es in EScript)
			{
				text="";
				// Together with the blank item added at the end of the loop, each operation is
				// framed by empty rows, so consecutive operations are separated by two blank
				// lines.
				listBox1.Items.Add("");
				// The cost is rounded to six decimals for display only, e.g. 0.1234567891 shows as
				// 0.123457.
				listBox1.Items.Add(es.Operation + " -- Cost=" + Math.Round(es.Cost,6));
                if (es.Operation == "TreeInsertion")
				{
					text = "Source node/SubTree: ";
					for (int j=0; j<((SubTreeObject)B[es.SourceSubTreeIndex]).SubTree.Length; j++)
					{
						// Column 1 of a subtree row holds a depth relative to the subtree root as
						// text, and `level` is added to give the absolute depth. For example,
						// level 2 and row ["b","1"] print "b 3, ". The depth text must parse as an
						// integer or `Convert.ToInt32` throws.
						int k = ((SubTreeObject)B[es.SourceSubTreeIndex]).level+Convert.ToInt32(((SubTreeObject)B[es.SourceSubTreeIndex]).SubTree[j][1]);
						text = text + ((SubTreeObject)B[es.SourceSubTreeIndex]).SubTree[j][0] + " " + k + ", ";
					}
					text = text + " (ID= " + es.SourceSubTreeIndex + ")";
					listBox1.Items.Add(text);
					text = "Destination node/SubTree (s): ";
					// With several destinations the header goes on its own line and each subtree
					// gets its own line. With exactly one, the subtree is appended to the header
					// line. With none, no destination line is written.
					if(es.DestinationSubTreeIndexes.Count > 1)
					{
						listBox1.Items.Add(text);
						foreach (object o in es.DestinationSubTreeIndexes)
						{
							// Unboxing requires each element of `DestinationSubTreeIndexes` to be
							// a boxed int.
							int index = (int)o;
							text = "";
							for (int j=0; j<((SubTreeObject)A[index]).SubTree.Length; j++)
							{
								int k = ((SubTreeObject)A[index]).level+Convert.ToInt32(((SubTreeObject)A[index]).SubTree[j][1]);
								text = text + ((SubTreeObject)A[index]).SubTree[j][0] + " " + k + ", ";
							}
							text = text + " (ID= " + index + ")";
							listBox1.Items.Add(text);
						}
					}
					else if (es.DestinationSubTreeIndexes.Count == 1)
					{
						// A non-negative index selects a subtree of A. Other negative values print
						// nothing.
						if ((int)es.DestinationSubTreeIndexes[0] >= 0)
						{
							int index = (int)es.DestinationSubTreeIndexes[0];
							for (int j=0; j<((SubTreeObject)A[index]).SubTree.Length; j++)
							{
								int k = ((SubTreeObject)A[index]).level+Convert.ToInt32(((SubTreeObject)A[index]).SubTree[j][1]);
								text = text + ((SubTreeObject)A[index]).SubTree[j][0] + " " + k + ", ";
							}
							text = text + "(ID= " + index + ")";
							listBox1.Items.Add(text);
						}
						else if ((int)es.DestinationSubTreeIndexes[0] == -1)
						{
							// Index -1 stands for the whole first document. Its rows are printed
							// as stored in `doc1`, with no `level` offset added to column 1.
							for (int j=0; j<doc1.Length; j++)
								text = text + doc1[j][0] + " " + doc1[j][1] + ", ";
							text = text + "(ID= -1)";
							listBox1.Items.Add(text);
						}
					}
				}
				else if (es.Operation == "TreeDeletion")
				{
					text = "Source node/SubTree: ";
					// The mirror of the insertion case: the source is resolved in A and
					// destinations in B.
					for (int j=0; j<((SubTreeObject)A[es.SourceSubTreeIndex]).SubTree.Length; j++)
					{
						int k = ((SubTreeObject)A[es.SourceSubTreeIndex]).level+Convert.ToInt32(((SubTreeObject)A[es.SourceSubTreeIndex]).SubTree[j][1]);
						text = text + ((SubTreeObject)A[es.SourceSubTreeIndex]).SubTree[j][0] + " " + k + ", ";
					}
					text = text + "(ID= " + es.SourceSubTreeIndex + ")";
					listBox1.Items.Add(text);
					text = "Destination node/SubTree (s): ";
					if(es.DestinationSubTreeIndexes.Count > 1)
					{
						listBox1.Items.Add(text);
						foreach (object o in es.DestinationSubTreeIndexes)
						{
							int index = (int)o;
							text = "";
							for (int j=0; j<((SubTreeObject)B[index]).SubTree.Length; j++)
							{
								int k = ((SubTreeObject)B[index]).level+Convert.ToInt32(((SubTreeObject)B[index]).SubTree[j][1]);
								text = text + ((SubTreeObject)B[index]).SubTree[j][0] + " " + k + ", ";
							}
							text = text + "(ID= " + index + ")";
							listBox1.Items.Add(text);
						}
					}
					else if (es.DestinationSubTreeIndexes.Count == 1)
					{
						if ((int)es.DestinationSubTreeIndexes[0] >= 0)
						{
							int index = (int)es.DestinationSubTreeIndexes[0];
							for (int j=0; j<((SubTreeObject)B[index]).SubTree.Length; j++)
							{
								int k = ((SubTreeObject)B[index]).level+Convert.ToInt32(((SubTreeObject)B[index]).SubTree[j][1]);
								text = text + ((SubTreeObject)B[index]).SubTree[j][0] + " " + k + ", ";
							}
							text = text + "(ID = " + index + ")";
							listBox1.Items.Add(text);
						}
						else if ((int)es.DestinationSubTreeIndexes[0] == -1)
						{
							// Index -1 here stands for the whole second document, printed from
							// `doc2` rows as stored.
							for (int j=0; j<doc2.Length; j++)
								text = text + doc2[j][0] + " " + doc2[j][1] + ", ";
							text = text + "(ID= -1)";
							listBox1.Items.Add(text);
						}
					}
				}
			    else
                {
                    text = "";
                    text = text + "Source node/SubTree: ";
                    // Any operation other than insertion or deletion prints only the root row
                    // (`SubTree[0]`) of each side on a single line. It needs a non-empty source
                    // subtree and at least one destination index, otherwise indexing throws.
                    int currentLevel = ((SubTreeObject)A[es.SourceSubTreeIndex]).level + Convert.ToInt32(((SubTreeObject)A[es.SourceSubTreeIndex]).SubTree[0][1]);
                    text = text + ((SubTreeObject)A[es.SourceSubTreeIndex]).SubTree[0][0] + " " + currentLevel + " (ID = " + es.SourceSubTreeIndex + ")";
                    text = text + " - ";
                    text = text + "Destination node/SubTree: ";
                    // Only the first destination index is used in this branch, even if the list
                    // holds more.
                    int descendantLevel = ((SubTreeObject)B[(int)es.DestinationSubTreeIndexes[0]]).level + Convert.ToInt32(((SubTreeObject)B[(int)es.DestinationSubTreeIndexes[0]]).SubTree[0][1].ToString());
                    text = text + ((SubTreeObject)B[(int)es.DestinationSubTreeIndexes[0]]).SubTree[0][0] + " " + descendantLevel + " (ID =" + ((int)es.DestinationSubTreeIndexes[0]) + ")";
                    listBox1.Items.Add(text);
                }
                listBox1.Items.Add("");
			}
		}

        /// <summary>
        /// Same layout as `AffichageEDMappings`, with D as the DTD subtree list and X as the XML
        /// subtree list. Insertions come from X into D; deletions and other operations go from D to
        /// X. Rows taken from D or from `DTD` also print column 2, while X and `XML` rows print
        /// only label and depth.
        /// </summary>
        private static void AffichageEDMappingsConjunctiveDTD(string[][] DTD, string[][] XML, ArrayList D, ArrayList X, ListBox listBox1)
        {
            String text;

            listBox1.Items.Add("Detailed Edit Script and coresponding Edit Distance Mapping:");
            foreach (ESObject es in EScript)
            {
                text = "";
                listBox1.Items.Add("");
                listBox1.Items.Add(es.Operation + " -- Cost=" + Math.Round(es.Cost, 6));
                if (es.Operation == "TreeInsertion")
                {
                    text = "Source node/SubTree: ";
                    for (int j = 0; j < ((SubTreeObject)X[es.SourceSubTreeIndex]).SubTree.Length; j++)
                    {
                        // Absolute depth is the subtree's `level` plus the relative depth in
                        // column 1, as in the first method.
                        int k = ((SubTreeObject)X[es.SourceSubTreeIndex]).level + Convert.ToInt32(((SubTreeObject)X[es.SourceSubTreeIndex]).SubTree[j][1]);
                        text = text + ((SubTreeObject)X[es.SourceSubTreeIndex]).SubTree[j][0] + " " + k + ", ";
                    }
                    text = text + " (ID= " + es.SourceSubTreeIndex + ")";
                    listBox1.Items.Add(text);
                    text = "Destination node/SubTree (s): ";
                    if (es.DestinationSubTreeIndexes.Count > 1)
                    {
                        listBox1.Items.Add(text);
                        foreach (object o in es.DestinationSubTreeIndexes)
                        {
                            int index = (int)o;
                            text = "";
                            for (int j = 0; j < ((SubTreeObject)D[index]).SubTree.Length; j++)
                            {
                                int k = ((SubTreeObject)D[index]).level + Convert.ToInt32(((SubTreeObject)D[index]).SubTree[j][1].ToString());
                                // Column 2 is printed only for D rows, so every D subtree row must
                                // have at least three entries.
                                text = text + ((SubTreeObject)D[index]).SubTree[j][0] + " " + k + " " + ((SubTreeObject)D[index]).SubTree[j][2] + ", ";
                            }
                            text = text + " (ID= " + index + ")";
                            listBox1.Items.Add(text);
                        }
                    }
                    else if (es.DestinationSubTreeIndexes.Count == 1)
                    {
                        // Non-negative indexes resolve into D. Negative values other than -1 add
                        // nothing.
                        if ((int)es.DestinationSubTreeIndexes[0] >= 0)
                        {
                            int index = (int)es.DestinationSubTreeIndexes[0];
                            for (int j = 0; j < ((SubTreeObject)D[index]).SubTree.Length; j++)
                            {
                                int k = ((SubTreeObject)D[index]).level + Convert.ToInt32(((SubTreeObject)D[index]).SubTree[j][1]);
                                text = text + ((SubTreeObject)D[index]).SubTree[j][0] + " " + k + " " + ((SubTreeObject)D[index]).SubTree[j][2] + ", ";
                            }
                            text = text + "(ID= " + index + ")";
                            listBox1.Items.Add(text);
                        }
                        else if ((int)es.DestinationSubTreeIndexes[0] == -1)
                        {
                            // Index -1 prints every row of the whole DTD array with its three
                            // columns, with no level offset.
                            for (int j = 0; j < DTD.Length; j++)
                                text = text + DTD[j][0] + " " + DTD[j][1] + " " + DTD[j][2] + ", ";
                            text = text + "(ID= -1)";
                            listBox1.Items.Add(text);
                        }
                    }
                }
                else if (es.Operation == "TreeDeletion")
                {
                    text = "Source node/SubTree: ";
                    // For deletion the source is a DTD subtree, so its rows also print column 2.
                    for (int j = 0; j < ((SubTreeObject)D[es.SourceSubTreeIndex]).SubTree.Length; j++)
                    {
                        int k = ((SubTreeObject)D[es.SourceSubTreeIndex]).level + Convert.ToInt32(((SubTreeObject)D[es.SourceSubTreeIndex]).SubTree[j][1]);
                        text = text + ((SubTreeObject)D[es.SourceSubTreeIndex]).SubTree[j][0] + " " + k + " " + ((SubTreeObject)D[es.SourceSubTreeIndex]).SubTree[j][2] + ", ";
                    }
                    text = text + "(ID= " + es.SourceSubTreeIndex + ")";
                    listBox1.Items.Add(text);
                    text = "Destination node/SubTree (s): ";
                    if (es.DestinationSubTreeIndexes.Count > 1)
                    {
                        listBox1.Items.Add(text);
                        foreach (object o in es.DestinationSubTreeIndexes)
                        {
                            int index = (int)o;
                            text = "";
                            // Deletion destinations are XML subtrees and print only label and
                            // absolute depth.
                            for (int j = 0; j < ((SubTreeObject)X[index]).SubTree.Length; j++)
                            {
                                int k = ((SubTreeObject)X[index]).level + Convert.ToInt32(((SubTreeObject)X[index]).SubTree[j][1].ToString());
                                text = text + ((SubTreeObject)X[index]).SubTree[j][0] + " " + k + ", ";
                            }
                            text = text + "(ID= " + index + ")";
                            listBox1.Items.Add(text);
                        }
                    }
                    else if (es.DestinationSubTreeIndexes.Count == 1)
                    {
                        if ((int)es.DestinationSubTreeIndexes[0] >= 0)
                        {
                            int index = (int)es.DestinationSubTreeIndexes[0];
                            for (int j = 0; j < ((SubTreeObject)X[index]).SubTree.Length; j++)
                            {
                                int k = ((SubTreeObject)X[index]).level + Convert.ToInt32(((SubTreeObject)X[index]).SubTree[j][1].ToString());
                                text = text + ((SubTreeObject)X[index]).SubTree[j][0] + " " + k + ", ";
                            }
                            text = text + "(ID = " + index + ")";
                            listBox1.Items.Add(text);
                        }
                        else if ((int)es.DestinationSubTreeIndexes[0] == -1)
                        {
                            // Index -1 on the deletion side prints the whole XML array as stored.
                            for (int j = 0; j < XML.Length; j++)
                                text = text + XML[j][0] + " " + XML[j][1] + ", ";
                            text = text + "(ID= -1)";
                            listBox1.Items.Add(text);
                        }
                    }
                }
                else
                {
                    text = "";
                    text = text + "Source node/SubTree: ";
                    // As in the first method, only root rows are shown. The source root from D
                    // carries its column 2 value and the destination root from X does not.
                    int currentLevel = ((SubTreeObject)D[es.SourceSubTreeIndex]).level + Convert.ToInt32(((SubTreeObject)D[es.SourceSubTreeIndex]).SubTree[0][1]);
                    text = text + ((SubTreeObject)D[es.SourceSubTreeIndex]).SubTree[0][0] + " " + currentLevel + " " + ((SubTreeObject)D[es.SourceSubTreeIndex]).SubTree[0][2] + " (ID = " + es.SourceSubTreeIndex + ")";
                    text = text + " - ";
                    text = text + "Destination node/SubTree: ";
                    // Only the first destination index is read, so this branch needs at least one.
                    int descendantLevel = ((SubTreeObject)X[(int)es.DestinationSubTreeIndexes[0]]).level + Convert.ToInt32(((SubTreeObject)X[(int)es.DestinationSubTreeIndexes[0]]).SubTree[0][1]);
                    text = text + ((SubTreeObject)X[(int)es.DestinationSubTreeIndexes[0]]).SubTree[0][0] + " " + descendantLevel + " (ID =" + ((int)es.DestinationSubTreeIndexes[0]) + ")";
                    listBox1.Items.Add(text);
                }
                // Closing blank row that pairs with the one added at the top of each iteration.
                listBox1.Items.Add("");
            }
        }
    }
}
