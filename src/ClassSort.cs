/*
 * Reorders the children of every node in a DTD tree, held as string-array rows, by name, and
 * rebuilds the tree in preorder with a depth on each row. SiblingOrdering resets the shared static
 * state and hands the tree to SiblingOrderingCore. That method sorts each level with MergeSort,
 * which bubble-sorts small halves into the static KeeperList and merges them pairwise in Fusion.
 * While swapping or merging, siblings whose column-4 vectors share a last component starting "An",
 * and whose types are content kinds, have their column-5 counters moved and later scaled by list
 * size. Standalone bubble and insertion sorts do the same work for one level, _GML variants sort
 * double arrays by their first value, and small holder and exception classes follow.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Xml.Schema;
using System.Xml.XPath;

namespace XMLSimilarity
{
	/// <summary>
	/// Summary description for ClassSort.
	/// </summary>
	public class ClassSort
	{
		public ClassSort()
		{
		}

		///<summary> 
		/// This section of code makes Merge Sort programme work on a DTD tree.
		/// It decomposes DTD tree subtree lists of one level into different sublists, 
		/// and then gathers them again, so they are sorted.
		///</summary>


		private static ArrayList KeeperList = new ArrayList();
		/// <summary>
		/// Output rows written by AddElementToDTDTree at index compteur. SiblingOrdering sizes it
		/// to the input row count.
		/// </summary>
		private static string[][] DTDTree;
		/// <summary>
		/// compteur is the next free row in DTDTree and is advanced by the caller after each row is
		/// written.
		/// </summary>
		private static int compteur, depth;
		/// <summary>
		/// Depth written for the root row of the subtree being processed. It is raised around each
		/// recursive call and restored afterwards.
		/// </summary>
		private static int SubTreeRootDepth;
		private static string[][] InputDTDTree;

		/// <summary>
		/// Splits the list into halves, with the second half taking the extra item on odd counts.
		/// It recurses only while both halves have more than two items; otherwise each half is
		/// bubble-sorted and appended to KeeperList. Example: 7 items give halves of 3 and 4, which
		/// split into 1+2 and 2+2, so KeeperList ends with lists of sizes 1, 2, 2, 2 in input
		/// order.
		/// </summary>
		private static void DecomposeAndSort(ArrayList InputList)
		{
			ArrayList SL1 = new ArrayList(InputList.GetRange(0,InputList.Count/2));
			ArrayList SL2 = new ArrayList(InputList.GetRange(InputList.Count/2,InputList.Count-SL1.Count));
			if (SL1.Count > 2 && SL2.Count > 2)
			{
				DecomposeAndSort(SL1);
				DecomposeAndSort(SL2);
			}
			else
			{
				BubleSortProcess(SL1);
				BubleSortProcess(SL2);
			}
		}

		/// <summary>
		/// Bubble sort by the name in SubTree[0][0], using culture-sensitive String.CompareTo. Each
		/// pass shrinks n because the largest remaining item has settled at the end. The sorted
		/// list is then appended to KeeperList for Fusion.
		/// </summary>
		private static void BubleSortProcess(ArrayList InList)
		{
			int n = InList.Count-1;
			bool swapped = true;
			while (swapped)
			{
				swapped = false;
				
				for (int j=0; j<n; j++)
				{
					if (((SubTreeObject)InList[j]).SubTree[0][0].CompareTo(((SubTreeObject)InList[j+1]).SubTree[0][0]) > 0)
					{
						// For each swapped pair, MSCAC gives the last component their column-4
						// vectors share. If that component starts with "An" and both rows are of a
						// listed content kind, the item moving right gains 1 in column 5 and the
						// item moving left loses 1. Column 5 must parse as an integer here.
						string sch = MSCAC(((SubTreeObject)InList[j]).SubTree[0][4],((SubTreeObject)InList[j+1]).SubTree[0][4]);
						if (sch.Substring(0,2) == "An" &&
							(((SubTreeObject)InList[j]).SubTree[0][3]  == "#PCDATA" ||
							((SubTreeObject)InList[j]).SubTree[0][3]  == "Composite" ||
							((SubTreeObject)InList[j]).SubTree[0][3]  == "ANY" ||
							((SubTreeObject)InList[j]).SubTree[0][3]  == "EMPTY") &&
							(((SubTreeObject)InList[j+1]).SubTree[0][3]  == "#PCDATA" ||
							((SubTreeObject)InList[j+1]).SubTree[0][3]  == "Composite" ||
							((SubTreeObject)InList[j+1]).SubTree[0][3]  == "ANY" ||
							((SubTreeObject)InList[j+1]).SubTree[0][3]  == "EMPTY"))
						{
							((SubTreeObject)InList[j]).SubTree[0][5] = Convert.ToString(Convert.ToInt32(((SubTreeObject)InList[j]).SubTree[0][5])+1);
							((SubTreeObject)InList[j+1]).SubTree[0][5] = Convert.ToString(Convert.ToInt32(((SubTreeObject)InList[j+1]).SubTree[0][5])-1);
						}
						Console.WriteLine("decompose and sort " + ((SubTreeObject)InList[j]).SubTree[0][0] + " " + ((SubTreeObject)InList[j]).SubTree[0][5]);
						Console.WriteLine("decompose and sort " + ((SubTreeObject)InList[j+1]).SubTree[0][0] + " " + ((SubTreeObject)InList[j+1]).SubTree[0][5]);
						// The pair is swapped only after the counters change, so the +1 ends up on
						// the item now at j+1.
						InList.Reverse(j,2);
						swapped = true;
					}
				}
				n--;
			}
			KeeperList.Add(InList);
		}
		/// <summary>
		/// Merges adjacent pairs of lists with FusionCore, carries an odd last list forward
		/// unmerged, and recurses until one list remains. Example: five leaf lists become three,
		/// then two, then one.
		/// </summary>
		private static ArrayList Fusion(ArrayList ListContainer)
		{
			ArrayList MainList = new ArrayList();
			for(int j=0;j<ListContainer.Count-1;j+=2)
			{
				MainList.Add(FusionCore((ArrayList)ListContainer[j],(ArrayList)ListContainer[j+1]));
			}
			// IEEERemainder gives ±1 for an odd count and 0 for an even count, so this is an
			// odd-count test.
			if (Math.IEEERemainder(ListContainer.Count,2)!=0)
			{
				MainList.Add((ArrayList)ListContainer[ListContainer.Count-1]);
			}
			if (MainList.Count>1)
			{
				return Fusion(MainList);
			}
			else
			{
				// On the final list, each column-5 tally is divided by count minus one. A tally of
				// 2 in a list of 5 becomes 0.5. A one-item list is left as is, which also avoids
				// dividing by zero.
				foreach(SubTreeObject SO in (ArrayList)MainList[0])
				{
					if (((ArrayList)MainList[0]).Count>1)
					{
						SO.SubTree[0][5] = Convert.ToString((Convert.ToDouble(SO.SubTree[0][5]))/(((ArrayList)MainList[0]).Count-1));
					}
				}
				return MainList;
			}
		} 

		/// <summary>
		/// Two-way merge by name in which ties take the List1 item first, so equal names keep their
		/// earlier order. g always equals the index in FList of the item just added.
		/// </summary>
		private static ArrayList FusionCore(ArrayList List1,ArrayList List2)
		{
			ArrayList FList = new ArrayList();
			int g = 0,i = 0, j = 0;
			while(i<List1.Count && j<List2.Count)
			{
				if (((SubTreeObject)List1[i]).SubTree[0][0].CompareTo(((SubTreeObject)List2[j]).SubTree[0][0]) <= 0)
				{
					FList.Add(List1[i]);
					i++;
				}
				else
				{
					FList.Add(List2[j]);
					// Taking List2[j] ahead of the remaining List1 items means it jumps over each
					// of them. For every jumped item passing the same "An" and content-kind test,
					// List2[j] (the same object as FList[g]) loses 1 and the jumped item gains 1.
					for(int d=i;d<List1.Count;d++)
					{
						string sch = MSCAC(((SubTreeObject)List1[d]).SubTree[0][4],((SubTreeObject)List2[j]).SubTree[0][4]);
						if (sch.Substring(0,2) == "An" &&
							(((SubTreeObject)List1[d]).SubTree[0][3]  == "#PCDATA" ||
							((SubTreeObject)List1[d]).SubTree[0][3]  == "Composite" ||
							((SubTreeObject)List1[d]).SubTree[0][3]  == "ANY" ||
							((SubTreeObject)List1[d]).SubTree[0][3]  == "EMPTY") &&
							(((SubTreeObject)List2[j]).SubTree[0][3]  == "#PCDATA" ||
							((SubTreeObject)List2[j]).SubTree[0][3]  == "Composite" ||
							((SubTreeObject)List2[j]).SubTree[0][3]  == "ANY" ||
							((SubTreeObject)List2[j]).SubTree[0][3]  == "EMPTY"))
						{
							((SubTreeObject)FList[g]).SubTree[0][5] = Convert.ToString(Convert.ToInt32(((SubTreeObject)List2[j]).SubTree[0][5])-1);
							((SubTreeObject)List1[d]).SubTree[0][5] = Convert.ToString(Convert.ToInt32(((SubTreeObject)List1[d]).SubTree[0][5])+1);
							Console.WriteLine(((SubTreeObject)List1[i]).SubTree[0][0] + " " + ((SubTreeObject)List1[i]).SubTree[0][4] + " " + ((SubTreeObject)List2[j]).SubTree[0][0] + " " + ((SubTreeObject)List2[j]).SubTree[0][4] + " " + sch.Substring(0,2) + " -- murge -- " + ((SubTreeObject)FList[g]).SubTree[0][0] + " " + ((SubTreeObject)FList[g]).SubTree[0][5] + " " + ((SubTreeObject)FList[g]).SubTree[0][6]);
						}
					}
					j++;
				}
				g++;
			}
			// Once one side is used up, the rest of the other is already sorted and is appended
			// with no counter changes.
			while(i<List1.Count)
			{
				FList.Add(List1[i]);
				i++;
				g++;
			}
			while (j<List2.Count)
			{
				FList.Add(List2[j]);
				j++;
				g++;
			}
			return FList;
		} 
		


		///<summary>
		/// This method executes the Merge Sort algorithm over a list of DTD tree subtree lists of one level
		///</summary>
		///<param name="FLSbTrees">List of one level subtrees</param>
		///<returns> A sorted list of one level DTD tree subtrees</returns>

		public static ArrayList MergeSort(ArrayList FLSbTrees)
		{
			// Item 0 is held out of the sort and put back in front, so the root entry keeps its
			// place. Note that FLSbTrees itself loses that item.
			SubTreeObject SO = (SubTreeObject)FLSbTrees[0];
			FLSbTrees.RemoveAt(0);
			KeeperList.Clear();
			DecomposeAndSort(FLSbTrees);
			// Fusion returns a one-item list whose only entry is the merged list. Its references
			// are copied into a new ArrayList before the root is reinserted.
			ArrayList ArrayPlus = new ArrayList((ArrayList)((ArrayList)Fusion(KeeperList))[0]);
			ArrayPlus.Insert(0,SO);
			return ArrayPlus;
		}


		///<summary>
		///	This element is responsible for taking the DTD tree as an input and sorting its children elements.
		///</summary>
		///<param name="DTD">Input DTD tree</param>
		///<returns>
		///A sorted DTD tree.
		///</returns>

		public static string[][] SiblingOrdering(string[][] DTD)
		{
			// Resets the output array, row counter and depth so each call builds a fresh tree. A
			// later call allocates a new array rather than reusing the returned one.
			DTDTree = new string[DTD.Length][];
			compteur=0;
			InputDTDTree = DTD;
			SubTreeRootDepth = 0;
			SiblingOrderingCore(DTD);
			return DTDTree;
		}


		///<summary>
		/// The real sorting engine operates here. Depending on the function OneLevelSubTreeIdentification_CompactDTD,
		/// each time the overall DTD tree is subdivided into children subtree levels. Each subtree level is sent
		/// to the MergeSort function in order to be sorted alphabetically. Then the subroutine SiblingOrderingCore continues
		/// working recursively on different sublevels.
		///</summary>
		///<param name="DTD">DTD tree</param>
		///

		private static void SiblingOrderingCore(string[][] DTD)
		{
			// Entry 0 of the identified list is taken as the subtree root and written at the
			// current depth. Each later entry with a single row is a leaf written one level
			// deeper, and larger entries are handled by recursion. Rows therefore come out in
			// preorder, e.g. root at 0, leaves at 1, a nested root at 1 with its leaves at 2.
			ArrayList ALSbTrees = ClassSubTrees.OneLevelSubTreeIdentification_CompactDTD(DTD);
			ALSbTrees = MergeSort(ALSbTrees);
			AddElementToDTDTree(((SubTreeObject)ALSbTrees[0]).SubTree[0],SubTreeRootDepth);
			//Debug
			Console.WriteLine("jooooooooooooo Ord" + DTDTree[compteur][0] + " " + DTDTree[compteur][1] + " " + DTDTree[compteur][2] + " " + DTDTree[compteur][3] + " " + DTDTree[compteur][4] + " " + DTDTree[compteur][5]);
			//Debug
			compteur++;
			int cPlus = ALSbTrees.Count-1;
			for(int j=1;j<=cPlus;j++)
			{
				if (((SubTreeObject)ALSbTrees[j]).SubTree.Length==1)
				{
					AddElementToDTDTree(((SubTreeObject)ALSbTrees[j]).SubTree[0],SubTreeRootDepth+1);
					//Debug
					Console.WriteLine("joOooOooOoo111oo  " + DTDTree[compteur][0] + " " + DTDTree[compteur][1] + " " + DTDTree[compteur][2] + " " + DTDTree[compteur][3] + " " + DTDTree[compteur][4] + " " + DTDTree[compteur][5]);
					//Debug
					compteur++;
				}
				else
				{
					// Restoring the depth after the call puts the siblings that follow a nested
					// subtree back at their own level.
					SubTreeRootDepth++;
					SiblingOrderingCore(((SubTreeObject)ALSbTrees[j]).SubTree);
					SubTreeRootDepth--;
				}
			}
		}

		/// <summary>
		/// Fills an eight-column row at index compteur. The suffixes _ANY, _EMPTY and _PCDATA are
		/// cut from the name and become the type in column 3; _Att is cut but the input type is
		/// kept. Example: "title_PCDATA" becomes name "title" with type "#PCDATA".
		/// </summary>
		private static void AddElementToDTDTree(string[] Element,int depth)
		{
			DTDTree[compteur] = new string[8];
			if (Element[0].EndsWith("_Att"))
			{
				DTDTree[compteur][0] = Element[0].Remove(Element[0].LastIndexOf("_Att"),4);
				DTDTree[compteur][3] = Element[3];
			}
			else if (Element[0].EndsWith("_ANY"))
			{
				DTDTree[compteur][0] = Element[0].Remove(Element[0].LastIndexOf("_ANY"),4);
				DTDTree[compteur][3] = "ANY";
			}
			else if (Element[0].EndsWith("_EMPTY"))
			{
				DTDTree[compteur][0] = Element[0].Remove(Element[0].LastIndexOf("_EMPTY"),6);
				DTDTree[compteur][3] = "EMPTY";
			}
			else if (Element[0].EndsWith("_PCDATA"))
			{
				DTDTree[compteur][0] = Element[0].Remove(Element[0].LastIndexOf("_PCDATA"),7);
				DTDTree[compteur][3] = "#PCDATA";
			}
			else 
			{
				DTDTree[compteur][0] = Element[0];
				DTDTree[compteur][3] = Element[3];
			}
			DTDTree[compteur][1] = depth.ToString();
			DTDTree[compteur][2] = Element[2];
			// The pattern matches runs of non-digits and only those runs are joined, so column 4
			// is the input with its digits removed: "And1,Or2" becomes "And,Or".
			Regex nonDigitsPattern = new Regex("[^0-9]+");
			MatchCollection digitsOnly = nonDigitsPattern.Matches(Element[4]);
			DTDTree[compteur][4] = "";
			for (int k = 0; k < digitsOnly.Count; k++)
			{
				DTDTree[compteur][4] += digitsOnly[k].Value;
			}
			DTDTree[compteur][5] = Element[5];
			DTDTree[compteur][6] = Element[6];
			DTDTree[compteur][7] = Element[7];
		}

		/// <summary>
		/// Returns the last component the two comma-separated vectors share. The longest common
		/// prefix is cut back to its last comma when the strings differ, or when the shorter one
		/// ends inside a component of the longer ("And1,Or2" against "And1,Or23"); it is taken
		/// whole when the shorter one is a prefix of the longer up to a comma. The regex then drops
		/// everything up to the last comma. Example: "a,b,c" and "a,b,d" give prefix "a,b", then "b".
		/// </summary>
		private static string MSCAC(string ACVector1, string ACVector2)
		{
			string MaxCommonAC = "";
			string FinalSchema;
			bool iFound = true;
			if (ACVector1.Length<=ACVector2.Length)
			{
				for(int j=0;j<ACVector1.Length;j++)
				{
					if (ACVector1[j]!=ACVector2[j])
					{
						MaxCommonAC = ACVector1.Substring(0,j);
						MaxCommonAC = MaxCommonAC.Substring(0,MaxCommonAC.LastIndexOf(","));
						iFound = false; break;	
					}
				}
				if (iFound)
				{
					MaxCommonAC = ACVector1;
					if (ACVector1.Length < ACVector2.Length && ACVector2[ACVector1.Length] != ',' && ACVector1.IndexOf(",") != -1)
						MaxCommonAC = ACVector1.Substring(0,ACVector1.LastIndexOf(","));
				}
			}
			else
			{
				for(int j=0;j<ACVector2.Length;j++)
				{
					if (ACVector1[j]!=ACVector2[j])
					{
						MaxCommonAC = ACVector2.Substring(0,j);
						MaxCommonAC = MaxCommonAC.Substring(0,MaxCommonAC.LastIndexOf(","));
						iFound = false; break;	
					}
				}
				if (iFound)
				{
					MaxCommonAC = ACVector2;
					// In this branch ACVector1 is strictly longer, so indexing it at
					// ACVector2.Length stays in range. The first branch needs an explicit length
					// check because equal lengths reach it.
					if (ACVector1[ACVector2.Length] != ',' && ACVector2.IndexOf(",") != -1)
						MaxCommonAC = ACVector2.Substring(0,ACVector2.LastIndexOf(","));
				}
			}
			Regex p = new Regex(@"[a-zA-Z0-9\+\?\*,]*,");
			Match m = p.Match(MaxCommonAC);
			// With no comma in the prefix the pattern fails, m.Value is empty, and the prefix is
			// returned whole, e.g. "And1" stays "And1".
			if (m.Value!="")
			{
				FinalSchema = MaxCommonAC.Replace(m.Value,"");
			}
			else
			{
				FinalSchema = MaxCommonAC;
			}
			return FinalSchema;
		}


		/// <summary>
		/// Sorts one level by name while keeping item 0 in front. AddRange copies references, so
		/// counter changes land on the same SubTreeObject instances as in InList, while InList's
		/// order is untouched.
		/// </summary>
		public static ArrayList BubleSort(ArrayList InList)
		{
			ArrayList OrderedList = new ArrayList();
			OrderedList.AddRange(InList);
			SubTreeObject SO = (SubTreeObject)OrderedList[0];
			OrderedList.RemoveAt(0);

			int n = OrderedList.Count-1;
			bool swapped = true;
			while (swapped)
			{
				swapped = false;
				
				for (int j=0; j<n; j++)
				{
					if (((SubTreeObject)OrderedList[j]).SubTree[0][0].CompareTo(((SubTreeObject)OrderedList[j+1]).SubTree[0][0]) > 0)
					{
						string sch = MSCAC(((SubTreeObject)OrderedList[j]).SubTree[0][4],((SubTreeObject)OrderedList[j+1]).SubTree[0][4]);
						// Only the "An" test applies here; the content-kind check used by the
						// merge path is not made.
						if (sch.Substring(0,2) == "An")
						{
							((SubTreeObject)OrderedList[j]).SubTree[0][5] = Convert.ToString(Convert.ToInt32(((SubTreeObject)OrderedList[j]).SubTree[0][5])+1);
							((SubTreeObject)OrderedList[j+1]).SubTree[0][5] = Convert.ToString(Convert.ToInt32(((SubTreeObject)OrderedList[j+1]).SubTree[0][5])-1);
						}
						OrderedList.Reverse(j,2);
						swapped = true;
					}
				}
				n--;
			}
			OrderedList.Insert(0,SO);
			// Indices now line up with InList, and any item whose name sits at the same position
			// as in the input has its column-5 counter reset to "0".
			for(int k=1;k<OrderedList.Count;k++)
			{
				if(((SubTreeObject)OrderedList[k]).SubTree[0][0] == ((SubTreeObject)InList[k]).SubTree[0][0])
				{
					((SubTreeObject)OrderedList[k]).SubTree[0][5] = "0";
				}
			}
			// Console dump of each subtree: level, nature, row count and the first six columns of
			// every row.
			int h = 0;
			foreach (SubTreeObject sO in OrderedList)
			{
				h++;
				Console.WriteLine("Subtree n# " + h + ", is of level "+ sO.level +", of nature " + sO.nature + ", of cardinality " + sO.SubTree.Length + ", and consists of the following nodes :");
				for (int j=0;j<sO.SubTree.Length;j++)
				{
					Console.Write(sO.SubTree[j][0].ToString() + " " +  sO.SubTree[j][1].ToString() + " " + sO.SubTree[j][2].ToString() + ", " +  sO.SubTree[j][3].ToString() + ", <" + sO.SubTree[j][4].ToString() + ">, " + sO.SubTree[j][5].ToString() + ", ");
				}
				Console.WriteLine("");
			}
			return OrderedList;
		}

		/// <summary>
		/// Insertion sort by name over the items after item 0, which is held aside and put back in
		/// front. Like BubleSort, it works on a reference copy of InList.
		/// </summary>
		public static ArrayList InsertionSort(ArrayList InList)
		{
			ArrayList OrderedList = new ArrayList();
			OrderedList.AddRange(InList);
			SubTreeObject SO = (SubTreeObject)OrderedList[0];
			OrderedList.RemoveAt(0);
			
			int i;
			bool ComparisonOver = false;
			SubTreeObject SObuffer;

			//Sorting algorithm/ insertionsort
			for (int j=1;j<OrderedList.Count;j++)
			{
				// SObuffer is the item being placed. Larger items shift one slot right until a
				// smaller-or-equal item or the list start is reached, then SObuffer fills the gap
				// at i+1.
				SObuffer = (SubTreeObject)OrderedList[j];
				i=j-1;
				do
				{
					ComparisonOver = true;
					if(((SubTreeObject)OrderedList[i]).SubTree[0][0].CompareTo(SObuffer.SubTree[0][0])>0)
					{
						OrderedList[i+1]=OrderedList[i];
						// Each item SObuffer passes is checked with MSCAC. On an "An" component
						// the passed item gains 1 and SObuffer loses 1, the same tally as in the
						// bubble sort.
						string sch = MSCAC(((SubTreeObject)OrderedList[i]).SubTree[0][4],SObuffer.SubTree[0][4]);
						if (sch.Substring(0,2) == "An")
						{
							((SubTreeObject)OrderedList[i]).SubTree[0][5] = Convert.ToString(Convert.ToInt32(((SubTreeObject)OrderedList[i]).SubTree[0][5])+1);
							SObuffer.SubTree[0][5] = Convert.ToString(Convert.ToInt32(SObuffer.SubTree[0][5])-1);
							Console.WriteLine("object " + ((SubTreeObject)OrderedList[i]).SubTree[0][0] + " " + ((SubTreeObject)OrderedList[i]).SubTree[0][5]);
							Console.WriteLine("buffer " + SObuffer.SubTree[0][0] + " " + SObuffer.SubTree[0][5]);
						}
						i--;
						ComparisonOver = false;
					}
					// Stopping at i = -1 makes the final assignment put SObuffer at index 0.
					if(i<0)
					{
						ComparisonOver = true;
					}
					}while(!ComparisonOver);
				OrderedList[i+1]=SObuffer;
			}
			OrderedList.Insert(0,SO);

			////Debug/////
			int h = 0;
			foreach (SubTreeObject sO in OrderedList)
			{
				h++;
				Console.WriteLine("Subtree n# " + h + ", is of level "+ sO.level +", of nature " + sO.nature + ", of cardinality " + sO.SubTree.Length + ", and consists of the following nodes :");
				for (int j=0;j<sO.SubTree.Length;j++)
				{
					Console.Write(sO.SubTree[j][0].ToString() + " " +  sO.SubTree[j][1].ToString() + " " + sO.SubTree[j][2].ToString() + ", " +  sO.SubTree[j][3].ToString() + ", <" + sO.SubTree[j][4].ToString() + ">, " + sO.SubTree[j][5].ToString() + ", ");
				}
				Console.WriteLine("");
			}
			return OrderedList;		}

		/// <summary>
		/// Same halving rule as DecomposeAndSort, but the items are double arrays and the leaves go
		/// into the same KeeperList.
		/// </summary>
		private static void DecomposeAndSort_GML(ArrayList InputList)
		{
			ArrayList SL1 = new ArrayList(InputList.GetRange(0,InputList.Count/2));
			ArrayList SL2 = new ArrayList(InputList.GetRange(InputList.Count/2,InputList.Count-SL1.Count));
			if (SL1.Count > 2 && SL2.Count > 2)
			{
				DecomposeAndSort_GML(SL1);
				DecomposeAndSort_GML(SL2);
			}
			else
			{
				BubleSortProcess_GML(SL1);
				BubleSortProcess_GML(SL2);
			}
		}

		private static void BubleSortProcess_GML(ArrayList InList)
		{
			int n = InList.Count-1;
			bool swapped = true;
			while (swapped)
			{
				swapped = false;
				
				for (int j=0; j<n; j++)
				{
					// Orders by the first value of each double array, with no counters kept.
					if (((double[])InList[j])[0] > ((double[])InList[j+1])[0])
					{
						InList.Reverse(j,2);
						swapped = true;
					}
				}
				n--;
			}
			KeeperList.Add(InList);
		}
		/// <summary>
		/// Pairwise merging as in Fusion, but without the final division.
		/// </summary>
		private static ArrayList Fusion_GML(ArrayList ListContainer)
		{
			ArrayList MainList = new ArrayList();
			for(int j=0;j<ListContainer.Count-1;j+=2)
			{
				MainList.Add(FusionCore_GML((ArrayList)ListContainer[j],(ArrayList)ListContainer[j+1]));
			}
			if (Math.IEEERemainder(ListContainer.Count,2)!=0)
			{
				MainList.Add((ArrayList)ListContainer[ListContainer.Count-1]);
			}
			if (MainList.Count>1)
			{
				return Fusion_GML(MainList);
			}
			else
			{
				return MainList;
			}
		} 

		private static ArrayList FusionCore_GML(ArrayList List1,ArrayList List2)
		{
			ArrayList FList = new ArrayList();
			int g = 0,i = 0, j = 0;
			while(i<List1.Count && j<List2.Count)
			{
				// Using <= keeps equal keys in their earlier order.
				if (((double[])List1[i])[0]<= ((double[])List2[j])[0])
				{
					FList.Add(List1[i]);
					i++;
				}
				else
				{
					FList.Add(List2[j]);
					j++;
				}
				g++;
			}
			while(i<List1.Count)
			{
				FList.Add(List1[i]);
				i++;
				g++;
			}
			while (j<List2.Count)
			{
				FList.Add(List2[j]);
				j++;
				g++;
			}
			return FList;
		} 
		


		/// <summary>
		/// Unlike MergeSort, every element takes part, including the first. An empty or one-item
		/// input still returns a list, because both halves are always added to KeeperList.
		/// </summary>
		public static ArrayList MergeSort_GML(ArrayList CATList)
		{
			KeeperList.Clear();
			DecomposeAndSort_GML(CATList);
			ArrayList ArrayPlus= new ArrayList((ArrayList)((ArrayList)Fusion_GML(KeeperList))[0]);
			return ArrayPlus;
		}


	}


	///////
	public class ESAndArraysObject
	{
		/// <summary>
		/// Holds the two DTD trees by reference, plus its own lists for A, B and EScript.
		/// </summary>
		public string[][] DTD1;
		public string[][] DTD2;
		public ArrayList A = new ArrayList();
		public ArrayList B = new ArrayList();
		public ArrayList EScript = new ArrayList();

		/// <summary>
		/// Element references from A, B and EScript are copied into this object's lists. Later adds
		/// or removals on the caller's lists therefore do not affect them, though the elements
		/// themselves stay shared.
		/// </summary>
		public ESAndArraysObject(string[][] DTD1,string[][] DTD2,ArrayList A,ArrayList B,ArrayList EScript)
		{
			this.DTD1 = DTD1;
			this.DTD2 = DTD2;
			Object Object1;
			foreach(Object O in A) 
			{Object1 = O; this.A.Add(Object1);} 
			foreach(Object O in B) 
			{Object1 = O; this.B.Add(Object1);} 
			foreach(Object O in EScript) 
			{this.EScript.Add(O);} 
		}

	}

	/// <summary>
	/// Exception that carries only an integer FileExists code alongside the base default message.
	/// </summary>
	public class ClassException : Exception
	{
		public int FileExists;
		public ClassException(int FileExists) {this.FileExists = FileExists;}
	}

	public class ClassDetailedException : Exception
	{
		public int type;
		public string ExceptionMessage;
		/// <summary>
		/// Type and text are kept in their own fields and not passed to the Exception base, so
		/// handlers read ExceptionMessage rather than Message.
		/// </summary>
		public ClassDetailedException(int type, string ExceptionMessage)
		{
			this.type  = type;
			this.ExceptionMessage = ExceptionMessage;
		}
	}
}
