using System;
using System.Xml.Schema;
using System.Windows;
using System.Windows.Forms;
using System.Collections;

namespace XMLSimilarity {
	public partial class ClassEditDistance
	{
		/// <summary>
		/// Get a first decomposition of correspondence relationship
		/// </summary>
		/// <param name="DTD1">DTD1</param>
		/// <param name="DTD2">DTD2</param>
		/// <param name="ESMappings">Edit sequence sequence which include multi-mapping</param>
		/// <param name="MatcherParameters">Threshold</param>
		/// <param name="A">A DTD subtreet of DTD1</param>
		/// <param name="B">A DTD subtreet of DTD2</param>
		/// <param name="listBox1">List box for print matrix</param>
		private static void FirstLevelMappingDecomposition(string[][] DTD1, string[][] DTD2, ArrayList A, ArrayList B, ArrayList ESMappings, double[] MatcherParameters, ListBox listBox1)
		{
			// Receives the second-layer result of each compared pair in turn, and each comparison
			// overwrites the previous value.
			double Distance;
			// The loop walks a new ArrayList built from ESMappings, so it enumerates a separate
			// list holding the same element references as the caller's list.
			ArrayList Notfilterist = new ArrayList(ESMappings);
			// Both similarity lists are replaced by the two results of each
			// TOC_Leaf_Nodes_DTDSubTrees call before they are passed on.
			ArrayList Similarity0ForDTDSubTree = new ArrayList();
			ArrayList Similarity0ForDTDSubTree1 = new ArrayList();
			// Entries whose Operation is neither "TreeInsertion" nor "TreeDeletion" fall through
			// both branches and are not compared.
			foreach (object objet in Notfilterist)
			{
				// For an insertion, SourceSubTreeIndex points into B and each destination index
				// points into A, so every call below passes the DTD1 side first and the DTD2 side
				// second.
				if (((ESObject)objet).Operation == "TreeInsertion")   /// DTD Subtree  Insertion		
				{
					// A DTD2 subtree with more than one row is compared with every destination,
					// whatever its size; the else branch handles a subtree of at most one row and
					// compares only larger destinations.
					if (((SubTreeObject)B[((ESObject)objet).SourceSubTreeIndex]).SubTree.Length > 1)  /// If a  Lenght DTD destination tree > 1
					{
						// With several destinations, each A subtree is paired with the same B
						// subtree; an empty destination list matches neither branch, so the entry
						// is skipped.
						if (((ESObject)objet).DestinationSubTreeIndexes.Count > 1)  /// If destination index number 
						{
							foreach (object i in ((ESObject)objet).DestinationSubTreeIndexes)
							{
							    ArrayList Data = new ArrayList();
								// TOC_Leaf_Nodes_DTDSubTrees returns a list whose items 0 and 1
								// are themselves lists. They are unpacked and handed, with the
								// same two subtrees, to the second-layer edit distance at level 1
								// together with the list box.
								Data = TOC_Leaf_Nodes_DTDSubTrees(((SubTreeObject)A[(int)i]).SubTree, ((SubTreeObject)B[((ESObject)objet).SourceSubTreeIndex]).SubTree, 0, MatcherParameters, true);
								Similarity0ForDTDSubTree = (ArrayList)Data[0];
								Similarity0ForDTDSubTree1 = (ArrayList)Data[1];

								Distance = EditDistanceDravomexNorlevelDTDComparisonSecondLayer(((SubTreeObject)A[(int)i]).SubTree, ((SubTreeObject)B[((ESObject)objet).SourceSubTreeIndex]).SubTree, Similarity0ForDTDSubTree, Similarity0ForDTDSubTree1, MatcherParameters, 1, listBox1);

							}
						}
						else if (((ESObject)objet).DestinationSubTreeIndexes.Count == 1)
						{
							// A single destination is either a real index into A or -1; any other
							// negative value takes neither branch, and nothing is compared.
							if ((int)((ESObject)objet).DestinationSubTreeIndexes[0] >= 0)
							{
								// j is the A subtree that this one B subtree maps onto.
								int j = (int)((ESObject)objet).DestinationSubTreeIndexes[0];

								
								ArrayList Data = new ArrayList();
								Data = TOC_Leaf_Nodes_DTDSubTrees(((SubTreeObject)A[j]).SubTree, ((SubTreeObject)B[((ESObject)objet).SourceSubTreeIndex]).SubTree, 0, MatcherParameters, true);
								Similarity0ForDTDSubTree = (ArrayList)Data[0];
								Similarity0ForDTDSubTree1 = (ArrayList)Data[1];
								Console.WriteLine("\n Here i am bobobobobobobo \n");
								Distance = EditDistanceDravomexNorlevelDTDComparisonSecondLayer(((SubTreeObject)A[j]).SubTree, ((SubTreeObject)B[((ESObject)objet).SourceSubTreeIndex]).SubTree, Similarity0ForDTDSubTree, Similarity0ForDTDSubTree1, MatcherParameters, 1, listBox1);
							}
							else if ((int)((ESObject)objet).DestinationSubTreeIndexes[0] == -1)
							{
								// -1 means the source subtree maps onto DTD1 as a whole, so the
								// full DTD1 array takes the place of an A subtree.
								ArrayList Data = new ArrayList();
								Data = TOC_Leaf_Nodes_DTDSubTrees(DTD1, ((SubTreeObject)B[((ESObject)objet).SourceSubTreeIndex]).SubTree, 0, MatcherParameters, true);
								Similarity0ForDTDSubTree = (ArrayList)Data[0];
								Similarity0ForDTDSubTree1 = (ArrayList)Data[1];


								Distance = EditDistanceDravomexNorlevelDTDComparisonSecondLayer(DTD1, ((SubTreeObject)B[((ESObject)objet).SourceSubTreeIndex]).SubTree, Similarity0ForDTDSubTree, Similarity0ForDTDSubTree1, MatcherParameters, 1, listBox1);
							}
						}
					}
					else     /// Destination DTD Subtree length = 1
					{
						// Here the DTD2 subtree has at most one row, so a pair is compared only
						// when the DTD1 side has more than one row; pairs of single rows on both
						// sides are left to EliminateComplexMappings.
						if (((ESObject)objet).DestinationSubTreeIndexes.Count > 1)
						{
							foreach (object i in ((ESObject)objet).DestinationSubTreeIndexes)
							{
								// For example, destinations [0, 2] with A[0] of one row and A[2]
								// of three rows compare only A[2] against the source subtree.
								if (((SubTreeObject)A[(int)i]).SubTree.Length > 1)
								{
									ArrayList Data = new ArrayList();
									Data = TOC_Leaf_Nodes_DTDSubTrees(((SubTreeObject)A[(int)i]).SubTree, ((SubTreeObject)B[((ESObject)objet).SourceSubTreeIndex]).SubTree, 0, MatcherParameters, true);
									Similarity0ForDTDSubTree = (ArrayList)Data[0];
									Similarity0ForDTDSubTree1 = (ArrayList)Data[1];
									Distance = EditDistanceDravomexNorlevelDTDComparisonSecondLayer(((SubTreeObject)A[(int)i]).SubTree, ((SubTreeObject)B[((ESObject)objet).SourceSubTreeIndex]).SubTree, Similarity0ForDTDSubTree, Similarity0ForDTDSubTree1, MatcherParameters, 1, listBox1);
								}
							}
						}
						else if (((ESObject)objet).DestinationSubTreeIndexes.Count == 1)
						{
							if ((int)((ESObject)objet).DestinationSubTreeIndexes[0] >= 0)
							{
								int j = (int)((ESObject)objet).DestinationSubTreeIndexes[0];
								// The same size rule holds for a single destination: an A[j] of
								// one row is skipped.
								if (((SubTreeObject)A[j]).SubTree.Length > 1)
								{
								    ArrayList Data = new ArrayList();
									Data = TOC_Leaf_Nodes_DTDSubTrees(((SubTreeObject)A[j]).SubTree, ((SubTreeObject)B[((ESObject)objet).SourceSubTreeIndex]).SubTree, 0, MatcherParameters, true);
									Similarity0ForDTDSubTree = (ArrayList)Data[0];
									Similarity0ForDTDSubTree1 = (ArrayList)Data[1];

									Distance = EditDistanceDravomexNorlevelDTDComparisonSecondLayer(((SubTreeObject)A[j]).SubTree, ((SubTreeObject)B[((ESObject)objet).SourceSubTreeIndex]).SubTree, Similarity0ForDTDSubTree, Similarity0ForDTDSubTree1, MatcherParameters, 1, listBox1);
								}

							}
							else if ((int)((ESObject)objet).DestinationSubTreeIndexes[0] == -1)
							{
								// For -1, DTD1 as a whole is compared only when it has more than
								// one row.
								if (DTD1.Length > 1)
								{
								    ArrayList Data = new ArrayList();
									Data = TOC_Leaf_Nodes_DTDSubTrees(DTD1, ((SubTreeObject)B[((ESObject)objet).SourceSubTreeIndex]).SubTree, 0, MatcherParameters, true);
									Similarity0ForDTDSubTree = (ArrayList)Data[0];
									Similarity0ForDTDSubTree1 = (ArrayList)Data[1];
									Distance = EditDistanceDravomexNorlevelDTDComparisonSecondLayer(DTD1, ((SubTreeObject)B[((ESObject)objet).SourceSubTreeIndex]).SubTree, Similarity0ForDTDSubTree, Similarity0ForDTDSubTree1, MatcherParameters, 1, listBox1);
								}
							}
						}
					}
				}
				else if (((ESObject)objet).Operation == "TreeDeletion") /// DTD Subtree Deletion
				{
					// Deletion mirrors insertion: SourceSubTreeIndex points into A and the
					// destinations into B, with -1 standing for the whole DTD2. The DTD1 side is
					// still the first argument of every call.
					if (((SubTreeObject)A[((ESObject)objet).SourceSubTreeIndex]).SubTree.Length > 1) /// If a Lenght DTD Source tree > 1
					{
						if (((ESObject)objet).DestinationSubTreeIndexes.Count > 1)  /// If destination index number 
						{
							// Every B destination is paired with the same A subtree, whatever its
							// size, because this A subtree already has more than one row.
							foreach (object i in ((ESObject)objet).DestinationSubTreeIndexes)
							{
							    ArrayList Data = new ArrayList();
								Data = TOC_Leaf_Nodes_DTDSubTrees(((SubTreeObject)A[((ESObject)objet).SourceSubTreeIndex]).SubTree, ((SubTreeObject)B[(int)i]).SubTree, 0, MatcherParameters, true);
								Similarity0ForDTDSubTree = (ArrayList)Data[0];
								Similarity0ForDTDSubTree1 = (ArrayList)Data[1];
								Distance = EditDistanceDravomexNorlevelDTDComparisonSecondLayer(((SubTreeObject)A[((ESObject)objet).SourceSubTreeIndex]).SubTree, ((SubTreeObject)B[(int)i]).SubTree, Similarity0ForDTDSubTree, Similarity0ForDTDSubTree1, MatcherParameters, 1, listBox1);
							}
						}
						else if (((ESObject)objet).DestinationSubTreeIndexes.Count == 1)
						{
							// A single non-negative destination picks one B subtree; -1 is handled
							// below, and other negatives do nothing.
							if ((int)((ESObject)objet).DestinationSubTreeIndexes[0] >= 0)
							{
								int j = (int)((ESObject)objet).DestinationSubTreeIndexes[0];

								ArrayList Data = new ArrayList();
								Data = TOC_Leaf_Nodes_DTDSubTrees(((SubTreeObject)A[((ESObject)objet).SourceSubTreeIndex]).SubTree, ((SubTreeObject)B[j]).SubTree, 0, MatcherParameters, true);
								Similarity0ForDTDSubTree = (ArrayList)Data[0];
								Similarity0ForDTDSubTree1 = (ArrayList)Data[1];
								Distance = EditDistanceDravomexNorlevelDTDComparisonSecondLayer(((SubTreeObject)A[((ESObject)objet).SourceSubTreeIndex]).SubTree, ((SubTreeObject)B[j]).SubTree, Similarity0ForDTDSubTree, Similarity0ForDTDSubTree1, MatcherParameters, 1, listBox1);
							}
							else if ((int)((ESObject)objet).DestinationSubTreeIndexes[0] == -1)
							{
							    ArrayList Data = new ArrayList();
								// -1 pairs the A subtree with DTD2 as a whole.
								Data = TOC_Leaf_Nodes_DTDSubTrees(((SubTreeObject)A[((ESObject)objet).SourceSubTreeIndex]).SubTree, DTD2, 0, MatcherParameters, true);
								Similarity0ForDTDSubTree = (ArrayList)Data[0];
								Similarity0ForDTDSubTree1 = (ArrayList)Data[1];
								Distance = EditDistanceDravomexNorlevelDTDComparisonSecondLayer(((SubTreeObject)A[((ESObject)objet).SourceSubTreeIndex]).SubTree, DTD2, Similarity0ForDTDSubTree, Similarity0ForDTDSubTree1, MatcherParameters, 1, listBox1);
							}
						}
					}
					else  /// DTD Source subtree length = 1
					{
						// An A subtree of at most one row is compared only against destinations of
						// more than one row, as in the insertion branch.
						if (((ESObject)objet).DestinationSubTreeIndexes.Count > 1)
						{
							foreach (object i in ((ESObject)objet).DestinationSubTreeIndexes)
							{
								if (((SubTreeObject)B[(int)i]).SubTree.Length > 1)
								{
								    ArrayList Data = new ArrayList();
									Data = TOC_Leaf_Nodes_DTDSubTrees(((SubTreeObject)A[((ESObject)objet).SourceSubTreeIndex]).SubTree, ((SubTreeObject)B[(int)i]).SubTree, 0, MatcherParameters, true);
									Similarity0ForDTDSubTree = (ArrayList)Data[0];
									Similarity0ForDTDSubTree1 = (ArrayList)Data[1];
									Distance = EditDistanceDravomexNorlevelDTDComparisonSecondLayer(((SubTreeObject)A[((ESObject)objet).SourceSubTreeIndex]).SubTree, ((SubTreeObject)B[(int)i]).SubTree, Similarity0ForDTDSubTree, Similarity0ForDTDSubTree1, MatcherParameters, 1, listBox1);
								}
							}
						}
						else if (((ESObject)objet).DestinationSubTreeIndexes.Count == 1)
						{
							if ((int)((ESObject)objet).DestinationSubTreeIndexes[0] >= 0)
							{
								int j = (int)((ESObject)objet).DestinationSubTreeIndexes[0];
								// A single B[j] of one row is skipped, so only larger subtrees
								// reach the comparison.
								if (((SubTreeObject)B[j]).SubTree.Length > 1)
								{
								    ArrayList Data = new ArrayList();
									Data = TOC_Leaf_Nodes_DTDSubTrees(((SubTreeObject)A[((ESObject)objet).SourceSubTreeIndex]).SubTree, ((SubTreeObject)B[j]).SubTree, 0, MatcherParameters, true);
									Similarity0ForDTDSubTree = (ArrayList)Data[0];
									Similarity0ForDTDSubTree1 = (ArrayList)Data[1];
									Distance = EditDistanceDravomexNorlevelDTDComparisonSecondLayer(((SubTreeObject)A[((ESObject)objet).SourceSubTreeIndex]).SubTree, ((SubTreeObject)B[j]).SubTree, Similarity0ForDTDSubTree, Similarity0ForDTDSubTree1, MatcherParameters, 1, listBox1);
								}
							}
							else if ((int)((ESObject)objet).DestinationSubTreeIndexes[0] == -1)
							{
								// The whole DTD2 is used only when it has more than one row.
								if (DTD2.Length > 1)
								{
									ArrayList Data = new ArrayList();
									Data = TOC_Leaf_Nodes_DTDSubTrees(((SubTreeObject)A[((ESObject)objet).SourceSubTreeIndex]).SubTree, DTD2, 0, MatcherParameters, true);
									Similarity0ForDTDSubTree = (ArrayList)Data[0];
									Similarity0ForDTDSubTree1 = (ArrayList)Data[1];
									Distance = EditDistanceDravomexNorlevelDTDComparisonSecondLayer(((SubTreeObject)A[((ESObject)objet).SourceSubTreeIndex]).SubTree, DTD2, Similarity0ForDTDSubTree, Similarity0ForDTDSubTree1, MatcherParameters, 1, listBox1);
								}
							}
						}
					}
				}
			}
		} /// end fonction 


		/// <summary>
		/// Eliminate Complex Mappings (1..n or n..1
		/// </summary>
		/// <param name="DTD1">DTD1</param>
		/// <param name="DTD2">DTD2</param>
		/// <param name="ES">Edit Sequence</param>
		/// <param name="A">A DTD subtreet of DTD1</param>
		/// <param name="B">A DTD subtreet of DTD2</param>
		/// <returns>Liste of object With No end) 1..n or n..1 mapping</returns>
		private static ArrayList EliminateComplexMappings(string[][] DTD1, string[][] DTD2, ArrayList A, ArrayList B, ArrayList ES)
		{
			// Entries are appended in their order in ES, and the result holds references to the
			// same ESObject instances. Kept are only the entries whose source subtree and every
			// destination (or the whole other DTD for -1) have exactly one row.
			ArrayList NoComplexMappingList1 = new ArrayList();  /// Mapping that is not Multi mapping
			/// Eliminate Complex Mapping 1..n or n...1 
			/// List1 objectlist but withoutr multi mapping
			bool Condition;
			/// Parcourir liste de d'objet op forcement 1-1
			foreach (object objet in ES)
			{
				// Operations other than TreeInsertion and TreeDeletion are never added.
				if (((ESObject)objet).Operation == "TreeInsertion")
				{
					// The test is Length == 1, so a source subtree of zero rows is not kept, and
					// neither is an entry with an empty destination list.
					if (((SubTreeObject)B[((ESObject)objet).SourceSubTreeIndex]).SubTree.Length == 1)  /// If lenght Destination DTD SubTree = 1
					{
						if (((ESObject)objet).DestinationSubTreeIndexes.Count > 1)  /// Multi mappping 
						{

							// Condition starts true; the first destination whose A subtree has
							// other than one row clears it and stops the scan. Example:
							// destinations [1, 4] with A[1] and A[4] of one row each keep the
							// entry, but if A[4] had two rows the entry is dropped.
							Condition = true;
							foreach (object i in ((ESObject)objet).DestinationSubTreeIndexes)
							{
								if (((SubTreeObject)A[(int)i]).SubTree.Length != 1)
								{
									Condition = false;
									break;
								}
							}
							if (Condition)
							{
								NoComplexMappingList1.Add(objet);
							}
						}
						else if (((ESObject)objet).DestinationSubTreeIndexes.Count == 1)
						{
							// A single destination index is checked against the size of A[j].
							if ((int)((ESObject)objet).DestinationSubTreeIndexes[0] >= 0)
							{
								int j = (int)((ESObject)objet).DestinationSubTreeIndexes[0];
								if (((SubTreeObject)A[j]).SubTree.Length == 1)
								{
									NoComplexMappingList1.Add(objet);
								}
							}
							else if ((int)((ESObject)objet).DestinationSubTreeIndexes[0] == -1)
							{
								// For -1 the entry is kept only when DTD1 as a whole has one row.
								if (DTD1.Length == 1)
								{
									NoComplexMappingList1.Add(objet);
								}
							}
						}
					}
				}
				else if (((ESObject)objet).Operation == "TreeDeletion")
				{
					// Deletion checks the same sizes with A and B swapped, and it uses DTD2 for
					// -1.
					if (((SubTreeObject)A[((ESObject)objet).SourceSubTreeIndex]).SubTree.Length == 1)  /// If lenght Origine DTD SubTree = 1
					{
						if (((ESObject)objet).DestinationSubTreeIndexes.Count > 1)
						{
							Condition = true;
							foreach (object i in ((ESObject)objet).DestinationSubTreeIndexes)
							{
								if (((SubTreeObject)B[(int)i]).SubTree.Length != 1)
								{
									Condition = false;
									break;
								}
							}
							if (Condition)
							{
								NoComplexMappingList1.Add(objet);
							}
						}
						else if (((ESObject)objet).DestinationSubTreeIndexes.Count == 1)
						{
							// A lone destination is kept only if B[j] has exactly one row.
							if ((int)((ESObject)objet).DestinationSubTreeIndexes[0] >= 0)
							{
								int j = (int)((ESObject)objet).DestinationSubTreeIndexes[0];
								if (((SubTreeObject)B[j]).SubTree.Length == 1)
								{
									NoComplexMappingList1.Add(objet);
								}
							}
							else if ((int)((ESObject)objet).DestinationSubTreeIndexes[0] == -1)
							{
								// -1 is kept only when DTD2 as a whole has one row.
								if (DTD2.Length == 1)
								{
									NoComplexMappingList1.Add(objet);
								}
							}
						}
					}
				}
			}
			// An empty result means that no entry had single-row subtrees on every side.
			return NoComplexMappingList1;
		}

	    

		/// <summary>
		/// Writes Dist as a text grid into listBox1. Two header lines label columns 1 to
		/// doc2.Length, then one line follows for each row 0 to doc1.Length, so Dist must be at
		/// least (doc1.Length + 1) by (doc2.Length + 1). Labels show the position and the item at
		/// index 1 of each DTD row. Lines are addressed as Items[0], Items[1] and Items[2 + i],
		/// which assumes the list box is empty on entry; otherwise the text is appended to earlier
		/// items.
		/// </summary>
		public static void AffichageMatriceEditDistance(string[][] doc1, string[][] doc2, double[ , ] Dist, ListBox listBox1)
		{
			// flag alternates 1, 0, 1, 0 over the columns, so odd columns get four trailing spaces
			// and 17 dashes, and even columns get three spaces and 16 dashes.
			int flag = 0;
			listBox1.Items.Add("                       0             ");
			listBox1.Items.Add("                     ----------------");

		    for (int i = 1; i <= doc2.Length; i++)
			{
				flag++;
				if (flag == 2)
				{
					flag = 0;
					// Items[0] is an object, so + concatenates its text with the new label.
					listBox1.Items[0] = listBox1.Items[0] + " D2(" + i + ", " + doc2[i - 1][1] + ")   ";
					listBox1.Items[1] = listBox1.Items[1] + "----------------";
				}
				else
				{
					listBox1.Items[0] = listBox1.Items[0] + " D2(" + i + ", " + doc2[i - 1][1] + ")    ";
					listBox1.Items[1] = listBox1.Items[1] + "-----------------";
				}
				// From column 15, three extra dashes are added, and from column 100 six more, so
				// column 100 adds 16 + 3 + 6 = 25 dashes.
				if (i >= 15)
					listBox1.Items[1] = listBox1.Items[1] + "---";
				if (i >= 100)
					listBox1.Items[1] = listBox1.Items[1] + "------";
			}
			listBox1.Items.Add("        0     |       ");
			for (int i = 1; i <= doc1.Length; i++)
				if (i < 10)
					listBox1.Items.Add("D1(" + i + ", " + doc1[i - 1][1] + ")  |       ");
				else if (i < 100)
					listBox1.Items.Add("D1(" + i + ", " + doc1[i - 1][1] + ")  |     ");
				else
					listBox1.Items.Add("D1(" + i + ", " + doc1[i - 1][1] + ")  |    ");
			// Cells are appended to the label lines built above, and row i of Dist goes to Items[2
			// + i].
			for (int i = 0; i <= doc1.Length; i++)
			{
				// k is set to 1 and reset at once, so every cell gets one leading space; j reaches
				// 7 at z = 6, 13, 20 and so on, which adds a second space there.
				int k = 0;
				int j = 0;
				for (int z = 0; z <= doc2.Length; z++)
				{
					k++;
					j++;
					if (k == 1)
					{
						k = 0;
						listBox1.Items[2 + i] = listBox1.Items[2 + i] + " ";
					}
					if (j == 7)
					{
						j = 0;
						listBox1.Items[2 + i] = listBox1.Items[2 + i] + " ";
					}
					// From column 15 a cell gets one extra space, and from column 100 two more, in
					// step with the wider header dashes.
					if (z >= 15)
						listBox1.Items[2 + i] = listBox1.Items[2 + i] + " ";
					if (z >= 100)
						listBox1.Items[2 + i] = listBox1.Items[2 + i] + "  ";
					// Each value is rounded to 4 decimals and padded by the length of its text,
					// with column 0 padded more than the others. Example: 1/3 rounds to 0.3333,
					// which is six characters and is followed by 7 spaces in column 0 or 6
					// elsewhere. A length of 1 or over 8 takes the last branch.
					if (z == 0)
					{
						if (System.Convert.ToString(Math.Round(Dist[i, z], 4)).Length == 3)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "             ";
						else if (System.Convert.ToString(Math.Round(Dist[i, z], 4)).Length == 4)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "           ";
						else if (System.Convert.ToString(Math.Round(Dist[i, z], 4)).Length == 5)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "         ";
						else if (System.Convert.ToString(Math.Round(Dist[i, z], 4)).Length == 6)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "       ";
						else if (System.Convert.ToString(Math.Round(Dist[i, z], 4)).Length == 7)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "      ";
						else if (System.Convert.ToString(Math.Round(Dist[i, z], 4)).Length == 8)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "     ";
						else if (System.Convert.ToString(Math.Round(Dist[i, z], 4)).Length == 2)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "             ";
						else
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "                ";
					}
					else
					{
						// Inner columns use one to three fewer spaces than column 0 for the same
						// text length.
						if (System.Convert.ToString(Math.Round(Dist[i, z], 4)).Length == 3)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "           ";
						else if (System.Convert.ToString(Math.Round(Dist[i, z], 4)).Length == 4)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "        ";
						else if (System.Convert.ToString(Math.Round(Dist[i, z], 4)).Length == 5)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "       ";
						else if (System.Convert.ToString(Math.Round(Dist[i, z], 4)).Length == 6)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "      ";
						else if (System.Convert.ToString(Math.Round(Dist[i, z], 4)).Length == 7)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "     ";
						else if (System.Convert.ToString(Math.Round(Dist[i, z], 4)).Length == 8)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "    ";
						else if (System.Convert.ToString(Math.Round(Dist[i, z], 4)).Length == 2)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "             ";
						else
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + System.Convert.ToString(Math.Round(Dist[i, z], 4)) + "               ";
					}
				}
			}
		}

		/// <summary>
		/// Uses the same layout as AffichageMatriceEditDistance for a matrix of strings, so the
		/// padding follows each cell's own text length rather than a rounded number. The same
		/// precondition holds: listBox1 is expected to be empty and Dist to be (doc1.Length + 1) by
		/// (doc2.Length + 1) or larger.
		/// </summary>
		private static void AffichageMatriceCIRelation(string[][] doc1, string[][] doc2, string[ , ] Dist, ListBox listBox1)
		{
			int flag = 0;
			listBox1.Items.Add("                       0             ");
			listBox1.Items.Add("                     ----------------");
		    for (int i = 1; i <= doc2.Length; i++)
			{
				flag++;
				if (flag == 2)
				{
					flag = 0;
					listBox1.Items[0] = listBox1.Items[0] + " D2(" + i + ", " + doc2[i - 1][1] + ")   ";
					listBox1.Items[1] = listBox1.Items[1] + "----------------";
				}
				else
				{
					listBox1.Items[0] = listBox1.Items[0] + " D2(" + i + ", " + doc2[i - 1][1] + ")    ";
					listBox1.Items[1] = listBox1.Items[1] + "-----------------";
				}
				if (i >= 15)
					listBox1.Items[1] = listBox1.Items[1] + "---";
				if (i >= 100)
					listBox1.Items[1] = listBox1.Items[1] + "------";
			}
			listBox1.Items.Add("        0     |       ");
			for (int i = 1; i <= doc1.Length; i++)
				if (i < 10)
					listBox1.Items.Add("D1(" + i + ", " + doc1[i - 1][1] + ")  |       ");
				else if (i < 100)
					listBox1.Items.Add("D1(" + i + ", " + doc1[i - 1][1] + ")  |     ");
				else
					listBox1.Items.Add("D1(" + i + ", " + doc1[i - 1][1] + ")  |    ");
			for (int i = 0; i <= doc1.Length; i++)
			{
				int k = 0;
				int j = 0;
				for (int z = 0; z <= doc2.Length; z++)
				{
					k++;
					j++;
					if (k == 1)
					{
						k = 0;
						listBox1.Items[2 + i] = listBox1.Items[2 + i] + " ";
					}
					if (j == 7)
					{
						j = 0;
						listBox1.Items[2 + i] = listBox1.Items[2 + i] + " ";
					}
					if (z >= 15)
						listBox1.Items[2 + i] = listBox1.Items[2 + i] + " ";
					if (z >= 100)
						listBox1.Items[2 + i] = listBox1.Items[2 + i] + "  ";
					// Empty cells are replaced by "oo" in Dist itself, so the caller's array holds
					// "oo" there after the call, and the cell prints as a two-character value.
					if (Dist[i, z] == "")
						Dist[i, z] = "oo";

					if (z == 0)
					{
						// The padding is chosen by the cell's character count, as in the numeric
						// version; for example, "oo" in column 0 is followed by 13 spaces.
						if (Dist[i, z].Length == 3)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "             ";
						else if (Dist[i, z].Length == 4)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "           ";
						else if (Dist[i, z].Length == 5)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "         ";
						else if (Dist[i, z].Length == 6)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "       ";
						else if (Dist[i, z].Length == 7)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "      ";
						else if (Dist[i, z].Length == 8)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "     ";
						else if (Dist[i, z].Length == 2)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "             ";
						else
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "                ";
					}
					else
					{
						if (Dist[i, z].Length == 3)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "           ";
						else if (Dist[i, z].Length == 4)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "        ";
						else if (Dist[i, z].Length == 5)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "       ";
						else if (Dist[i, z].Length == 6)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "      ";
						else if (Dist[i, z].Length == 7)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "     ";
						else if (Dist[i, z].Length == 8)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "    ";
						else if (Dist[i, z].Length == 2)
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "             ";
						else
							listBox1.Items[2 + i] = listBox1.Items[2 + i] + Dist[i, z] + "               ";
					}
				}
			}
		}
	} /// end class 
}
