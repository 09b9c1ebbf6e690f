/*
 * Writes the edit script held in the shared static list EScript to a WinForms ListBox, echoing
 * most lines to the console. Each ESObject entry is handled by a branch chosen by its Operation
 * string. TreeInsertion takes its source from B and its destinations from A, falling back to the
 * whole QueryTree for index -1. TreeDeletion and InitialMatch take their source from A and
 * destinations from B, falling back to the whole GMLTree. Any other operation prints only root
 * rows with per-destination costs from CostTab. EScript must be filled before the call, or only
 * the header and trailer lines appear.
 */
using System;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;

namespace XMLSimilarity
{
	public partial class ClassEditDistance
	{
		/// <summary>
		/// Static, so one list is shared by every call of the class's static methods.
		/// </summary>
		private static ArrayList MatrixSystem = new ArrayList();
		/// <summary>
		/// List of ESObject entries that the display method walks in list order; as a static field
		/// it keeps whatever the last script-building step left in it.
		/// </summary>
		private static ArrayList EScript = new ArrayList();
		private static ArrayList EScriptCollection= new ArrayList();
// AFFICHAGE DES RESULTATS
		private static void AffichageEDMappings_GML(String[][] QueryTree, String[][] GMLTree, ArrayList A, ArrayList B, double alpha, ListBox listBox1)
		{
			// lvl is the level actually shown for a row: the row's stored level (column 1) plus
			// the owning subtree's level offset.
			int i,lvl;
			string astring;
			listBox1.Items.Add("Detailed Edit Script and corresponding Edit Distance Mapping:");
			// Each entry is cast to ESObject by the foreach, so any other object type in EScript
			// throws InvalidCastException here.
			foreach (ESObject OneES in ClassEditDistance.EScript)
			{
				// Insertion reverses the roles of the lists: the source subtree index refers to B
				// and destination indexes refer to A.
				if (OneES.Operation == "TreeInsertion")
				{
					listBox1.Items.Add("");
					// MappingScore is (node count − Cost) / node count of the source subtree; the
					// int count minus the double cost makes this floating division, e.g. 4 nodes
					// with cost 1 gives 0.75.
					listBox1.Items.Add(OneES.Operation + " -- Cost=" + Math.Round(OneES.Cost,6)+"  ---  MappingScore= " + Math.Round((((SubTreeObject) B[OneES.SourceSubTreeIndex]).SubTree.Length - OneES.Cost) / ((SubTreeObject) B[OneES.SourceSubTreeIndex]).SubTree.Length,6));
					// The console copy carries only the cost, not the mapping score.
					System.Console.WriteLine();
					System.Console.WriteLine(OneES.Operation + " -- Cost=" + Math.Round(OneES.Cost,6));
					astring = "Source node/SubTree " ;
					astring += " (ID= " + OneES.SourceSubTreeIndex + "): ";
					for (i=0; i< ((SubTreeObject) B[OneES.SourceSubTreeIndex]).SubTree.Length;i++)
					{
						// Convert.ToInt32 parses the level column, so a non-numeric value throws
						// FormatException; e.g. a stored level "1" in a subtree whose level is 2
						// prints as 3.
						lvl=Convert.ToInt32(((SubTreeObject) B[OneES.SourceSubTreeIndex]).SubTree[i][1])+((SubTreeObject) B[OneES.SourceSubTreeIndex]).level;
						// Each row prints as "(column0 level column4), ", leaving a trailing comma
						// after the last row.
						astring = astring + "(" + ((SubTreeObject) B[OneES.SourceSubTreeIndex]).SubTree[i][0].ToString() +" "+lvl+" "+((SubTreeObject) B[OneES.SourceSubTreeIndex]).SubTree[i][4].ToString()+"), ";
					}
					listBox1.Items.Add(astring);
					System.Console.WriteLine(astring);
					astring = "Destination node/SubTree (s)" ;
					// With several destinations the label goes on its own line and each
					// destination subtree gets a separate line prefixed by its ID.
					if (OneES.DestinationSubTreeIndexes.Count>1) // multiple destinations!!
					{
						astring += ": ";
						listBox1.Items.Add(astring);
						System.Console.WriteLine(astring);
						foreach (int oneindex in OneES.DestinationSubTreeIndexes)
						{
							astring = "(ID= " + oneindex + ") - ";
							for (i=0; i<((SubTreeObject) A[oneindex]).SubTree.Length;i++)
							{
								lvl=Convert.ToInt32(((SubTreeObject) A[oneindex]).SubTree[i][1])+((SubTreeObject) A[oneindex]).level;
								astring = astring + "(" + ((SubTreeObject) A[oneindex]).SubTree[i][0].ToString() +" "+lvl+" "+((SubTreeObject) A[oneindex]).SubTree[i][4].ToString()+"), ";
							}
							listBox1.Items.Add(astring);
							System.Console.WriteLine(astring);
						}
					}
					else  if (OneES.DestinationSubTreeIndexes.Count==1) // single destination
					{ 
						// A single non-negative index is an entry of A, printed on the same line
						// as the label.
						if (((int)OneES.DestinationSubTreeIndexes[0] >= 0)) // destination subtree found
						{
							int j=(int)OneES.DestinationSubTreeIndexes[0];
							astring += " (ID= " + j + "): ";
							for (i=0; i< ((SubTreeObject) A[j]).SubTree.Length;i++)
							{
								lvl=Convert.ToInt32(((SubTreeObject) A[j]).SubTree[i][1])+((SubTreeObject) A[j]).level;
								astring = astring + "(" + ((SubTreeObject) A[j]).SubTree[i][0].ToString() +" "+lvl+" "+((SubTreeObject) A[j]).SubTree[i][4].ToString()+"), ";
							}
							listBox1.Items.Add(astring);
							System.Console.WriteLine(astring);
						}
						else
						{ if (((int)OneES.DestinationSubTreeIndexes[0] == -1)) // destination subtree is blank
                            {
								astring += " (ID= -1): ";
								for (i=0; i<QueryTree.Length;i++)
								{
									lvl=Convert.ToInt32(QueryTree[i][1]);
									astring = astring + "(" + QueryTree[i][0].ToString() +" "+lvl+" "+QueryTree[i][4].ToString()+"), ";
								}
								listBox1.Items.Add(astring);
								System.Console.WriteLine(astring);
							}
						}
					}
				}
				else 
				if (OneES.Operation == "TreeDeletion")
				{
					listBox1.Items.Add("");
					// Same score formula as for insertions, but the node count comes from the
					// source subtree in A.
					listBox1.Items.Add(OneES.Operation + " -- Cost=" + Math.Round(OneES.Cost,6)+"  ---  MappingScore= " + Math.Round((((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree.Length - OneES.Cost) / ((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree.Length,6));
					System.Console.WriteLine();
					System.Console.WriteLine(OneES.Operation + " -- Cost=" + Math.Round(OneES.Cost,6));
					astring = "Source node/SubTree " ;
					astring += "(ID= " + OneES.SourceSubTreeIndex + "): ";
					for (i=0; i< ((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree.Length;i++)
					{
						lvl=Convert.ToInt32(((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree[i][1])+((SubTreeObject) A[OneES.SourceSubTreeIndex]).level;
						astring = astring + "(" + ((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree[i][0].ToString() +" "+lvl+" "+((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree[i][4].ToString()+"), ";
					}
					listBox1.Items.Add(astring);
					System.Console.WriteLine(astring);
					astring = "Destination node/SubTree (s)" ;
					if (OneES.DestinationSubTreeIndexes.Count>1) // multiple destinations!!
					{
						astring += ": ";
						listBox1.Items.Add(astring);
						System.Console.WriteLine(astring);
						foreach (int oneindex in OneES.DestinationSubTreeIndexes)
						{
							astring = "(ID= " + oneindex + ") - ";
							for (i=0; i<((SubTreeObject) B[oneindex]).SubTree.Length;i++)
							{
								lvl=Convert.ToInt32(((SubTreeObject) B[oneindex]).SubTree[i][1])+((SubTreeObject) B[oneindex]).level;
								astring = astring + "(" + ((SubTreeObject) B[oneindex]).SubTree[i][0].ToString() +" "+lvl+" "+((SubTreeObject) B[oneindex]).SubTree[i][4].ToString()+"), ";
							}
							listBox1.Items.Add(astring);
							System.Console.WriteLine(astring);
						}
					}
					else  if (OneES.DestinationSubTreeIndexes.Count==1) // single destination
					{ 
						if (((int)OneES.DestinationSubTreeIndexes[0] >= 0)) // destination subtree found
						{	
							int j= (int) OneES.DestinationSubTreeIndexes[0];
							// The label here reads "ID = " with a space, unlike the insertion
							// branch.
							astring += " (ID = " + j + "): ";
							for (i=0; i< ((SubTreeObject) B[j]).SubTree.Length;i++)
							{
								lvl=Convert.ToInt32(((SubTreeObject) B[j]).SubTree[i][1])+((SubTreeObject) B[j]).level;
								astring = astring + "(" + ((SubTreeObject) B[j]).SubTree[i][0].ToString() +" "+lvl+" "+((SubTreeObject) B[j]).SubTree[i][4].ToString()+"), ";
							}
							listBox1.Items.Add(astring);
							System.Console.WriteLine(astring);
						}
						else
						{ if (((int)OneES.DestinationSubTreeIndexes[0] == -1)) // destination subtree is blank
                            {
								// For deletions the -1 fallback prints the entire GMLTree, again
								// with unadjusted levels.
								astring += " (ID= -1): ";
								for (i=0; i<GMLTree.Length;i++)
								{
									lvl=Convert.ToInt32(GMLTree[i][1]);
									astring = astring + "(" + GMLTree[i][0].ToString() +" "+lvl+" "+GMLTree[i][4].ToString()+"), ";
								}
								listBox1.Items.Add(astring);
								System.Console.WriteLine(astring);
							}
						}
					}
				}
				else
				if (OneES.Operation == "InitialMatch")
				{
					listBox1.Items.Add("");
					// Score is computed from the node count of the source subtree in A.
					listBox1.Items.Add(OneES.Operation + " -- Cost=" + Math.Round(OneES.Cost,6)+"  ---  MappingScore= " + Math.Round((((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree.Length - OneES.Cost) / ((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree.Length,6));
					System.Console.WriteLine();
					System.Console.WriteLine(OneES.Operation + " -- Cost=" + Math.Round(OneES.Cost,6));
					astring = "Source node/SubTree " ;
					astring += "(ID= " + OneES.SourceSubTreeIndex + "): ";
					for (i=0; i< ((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree.Length;i++)
					{
						lvl=Convert.ToInt32(((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree[i][1])+((SubTreeObject) A[OneES.SourceSubTreeIndex]).level;
						astring = astring + "(" + ((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree[i][0].ToString() +" "+lvl+" "+((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree[i][4].ToString()+"), ";
					}
					listBox1.Items.Add(astring);
					System.Console.WriteLine(astring);
					astring = "Destination node/SubTree (s)" ;
					if (OneES.DestinationSubTreeIndexes.Count>1) // multiple destinations!!
					{
						astring += ": ";
						listBox1.Items.Add(astring);
						System.Console.WriteLine(astring);
						foreach (int oneindex in OneES.DestinationSubTreeIndexes)
						{
							astring = "(ID= " + oneindex + ") - ";
							for (i=0; i<((SubTreeObject) B[oneindex]).SubTree.Length;i++)
							{
								lvl=Convert.ToInt32(((SubTreeObject) B[oneindex]).SubTree[i][1])+((SubTreeObject) B[oneindex]).level;
								astring = astring + "(" + ((SubTreeObject) B[oneindex]).SubTree[i][0].ToString() +" "+lvl+" "+((SubTreeObject) B[oneindex]).SubTree[i][4].ToString()+"), ";
							}
							listBox1.Items.Add(astring);
							System.Console.WriteLine(astring);
						}
					}
					else  if (OneES.DestinationSubTreeIndexes.Count==1) // single destination
					{ 
						if (((int)OneES.DestinationSubTreeIndexes[0] >= 0)) // destination subtree found
						{	
							int j= (int) OneES.DestinationSubTreeIndexes[0];
							astring += " (ID = " + j + "): ";
							for (i=0; i< ((SubTreeObject) B[j]).SubTree.Length;i++)
							{
								lvl=Convert.ToInt32(((SubTreeObject) B[j]).SubTree[i][1])+((SubTreeObject) B[j]).level;
								astring = astring + "(" + ((SubTreeObject) B[j]).SubTree[i][0].ToString() +" "+lvl+" "+((SubTreeObject) B[j]).SubTree[i][4].ToString()+"), ";
							}
							listBox1.Items.Add(astring);
							System.Console.WriteLine(astring);
						}
						else
						{ if (((int)OneES.DestinationSubTreeIndexes[0] == -1)) // destination subtree is blank
                            {
								astring += " (ID= -1): ";
								for (i=0; i<GMLTree.Length;i++)
								{
									lvl=Convert.ToInt32(GMLTree[i][1]);
									astring = astring + "(" + GMLTree[i][0].ToString() +" "+lvl+" "+GMLTree[i][4].ToString()+"), ";
								}
								listBox1.Items.Add(astring);
								System.Console.WriteLine(astring);
							}
						}
					}
				}
				else
				{
					listBox1.Items.Add("");
					// The cost is printed without a mapping score for the operation as a whole.
					listBox1.Items.Add(OneES.Operation + " -- Cost=" + Math.Round(OneES.Cost,6));
					System.Console.WriteLine();
					System.Console.WriteLine(OneES.Operation + " -- Cost=" + Math.Round(OneES.Cost,6));
					astring ="";
					astring += "Source node/SubTree (ID = " + OneES.SourceSubTreeIndex + "): ";
					// Root level is column 1 of row 0 plus the subtree offset, as in the other
					// branches.
					lvl=Convert.ToInt32(((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree[0][1])+((SubTreeObject) A[OneES.SourceSubTreeIndex]).level;
					astring+= "(" + ((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree[0][0].ToString() +" "+lvl+" "+((SubTreeObject) A[OneES.SourceSubTreeIndex]).SubTree[0][4].ToString()+"), ";
					listBox1.Items.Add(astring);
					System.Console.WriteLine(astring);
					listBox1.Items.Add("Destination nodes/SubTrees:");
					System.Console.WriteLine("Destination nodes/SubTrees:");
					// Console-only trace of how many destination indexes the entry holds.
					System.Console.WriteLine("nb d'indices... " + OneES.DestinationSubTreeIndexes.Count);
					for (int kk=0; kk< OneES.DestinationSubTreeIndexes.Count;kk++)
					{
						if (((int)OneES.DestinationSubTreeIndexes[kk] != -1))
						{
							// The first destination is paired with CostTab[0] and every later one
							// with CostTab[1]; the score is 1 − cost, e.g. cost 0.25 gives 0.75.
							if (kk == 0)
							{
								// The destination index is unboxed from the ArrayList and used
								// both as the key into B and as the printed ID.
								lvl=Convert.ToInt32(((SubTreeObject) B[(int)OneES.DestinationSubTreeIndexes[kk]]).SubTree[0][1])+((SubTreeObject) B[(int)OneES.DestinationSubTreeIndexes[kk]]).level;
								listBox1.Items.Add(" (ID="+(int)OneES.DestinationSubTreeIndexes[kk]+"): " + ((SubTreeObject) B[(int)OneES.DestinationSubTreeIndexes[kk]]).SubTree[0][0].ToString() +" "+lvl+" "+((SubTreeObject) B[(int)OneES.DestinationSubTreeIndexes[kk]]).SubTree[0][4].ToString()+" -- Cost=" + Math.Round(OneES.CostTab[0],6)+"  ---  MappingScore= " + Math.Round((1-OneES.CostTab[0]),6));
								System.Console.WriteLine(" (ID="+(int)OneES.DestinationSubTreeIndexes[kk]+"): " + ((SubTreeObject) B[(int)OneES.DestinationSubTreeIndexes[kk]]).SubTree[0][0].ToString() +" "+lvl+" "+((SubTreeObject) B[(int)OneES.DestinationSubTreeIndexes[kk]]).SubTree[0][4].ToString()+" -- Cost=" + Math.Round(OneES.CostTab[0],6)+"  ---  MappingScore= " + Math.Round((1-OneES.CostTab[0]),6));
							}
							else
							{
								// Every destination after the first reuses CostTab[1], so three or
								// more destinations all show the same cost.
								lvl=Convert.ToInt32(((SubTreeObject) B[(int)OneES.DestinationSubTreeIndexes[kk]]).SubTree[0][1])+((SubTreeObject) B[(int)OneES.DestinationSubTreeIndexes[kk]]).level;
								listBox1.Items.Add(" (ID="+(int)OneES.DestinationSubTreeIndexes[kk]+"): " + ((SubTreeObject) B[(int)OneES.DestinationSubTreeIndexes[kk]]).SubTree[0][0].ToString() +" "+lvl+" "+((SubTreeObject) B[(int)OneES.DestinationSubTreeIndexes[kk]]).SubTree[0][4].ToString()+" -- Cost=" + Math.Round(OneES.CostTab[1],6)+"  ---  MappingScore= " + Math.Round((1-OneES.CostTab[1]),6));
								System.Console.WriteLine(" (ID="+(int)OneES.DestinationSubTreeIndexes[kk]+"): " + ((SubTreeObject) B[(int)OneES.DestinationSubTreeIndexes[kk]]).SubTree[0][0].ToString() +" "+lvl+" "+((SubTreeObject) B[(int)OneES.DestinationSubTreeIndexes[kk]]).SubTree[0][4].ToString()+" -- Cost=" + Math.Round(OneES.CostTab[1],6)+"  ---  MappingScore= " + Math.Round((1-OneES.CostTab[1]),6));
							}
						}
						else
						{
							// Index -1 is shown as the root of B[0] with label ID= 0, paired with
							// CostTab[1] whatever its position.
							lvl=Convert.ToInt32(((SubTreeObject) B[0]).SubTree[0][1])+((SubTreeObject) B[0]).level;
							listBox1.Items.Add(" (ID= 0): " + ((SubTreeObject) B[0]).SubTree[0][0].ToString() +" "+lvl+" "+((SubTreeObject) B[0]).SubTree[0][4].ToString()+" -- Cost=" + Math.Round(OneES.CostTab[1],6)+"  ---  MappingScore= " + Math.Round((1-OneES.CostTab[1]),6));
							System.Console.WriteLine(" (ID= 0):" + ((SubTreeObject) B[0]).SubTree[0][0].ToString() +" "+lvl+" "+((SubTreeObject) B[0]).SubTree[0][4].ToString()+" -- Cost=" + Math.Round(OneES.CostTab[1],6)+"  ---  MappingScore= " + Math.Round((1-OneES.CostTab[1]),6));
						}
					}
				}
				// Blank line separating one script entry from the next in the list box.
				listBox1.Items.Add("");
			}
			// Trailer after all entries: a blank line and a dashed rule, written to the list box
			// only.
			listBox1.Items.Add("");
			listBox1.Items.Add("    --------------------------------------");
		}
	}

}
