using System;
using System.Collections;

using System.Windows.Forms;

namespace XMLSimilarity
{
/// <summary>
/// Each document is an array of rows, one per node. Column 1 holds the node's depth as a decimal
/// string and goes through Convert.ToInt32, so a non-numeric depth throws FormatException. Row 0
/// must be the root. The splitter variants differ only in how many columns they copy: 3 plain, 4
/// conjunctive, 5 GML, 8 compact and 10 relaxed compact. Rows shorter than that throw
/// IndexOutOfRangeException.
/// </summary>
public class ClassSubTrees // Gathers all types of subtrees
{
  
	public ClassSubTrees()
	{
	}

	/// <summary>
	/// Returns every subtree from every level in discovery order: first the split of doc, then the
	/// splits of each multi-node subtree, repeated while a split still yields a subtree of more
	/// than one node. Each split also lists its first node again as a one-node "root" entry. For
	/// the example in OneLevelSubTreeIdentification the result is root, {A,B,C}, {D,E}, A, {B},
	/// {C}, D, {E}.
	/// </summary>
	static public ArrayList SubTreeIdentification (string[][] doc) // start extracting ordinary subtrees
			{
				// Final list containing all sub trees from all levels
				ArrayList Tree = new ArrayList();
				// The list or current level containing sub trees that can be a basis for higher level subtrees
				ArrayList currentLevelTree = new ArrayList();
				// The list of next level containing sub trees that can be a basis for higher level subtrees
				ArrayList nextLevelTree = new ArrayList();
				// Resulting sub tree of the above two
				ArrayList tempTree = new ArrayList();

				// Boolean to loop while there is still higher level subtrees
				bool flag = true;
				
				//Identify a boolean to stop loop when no subtrees are built in a certain level
				bool inlooptest = false;

				// counter for levels
				int counter = 0;

				//first level subtree identification
				currentLevelTree = OneLevelSubTreeIdentification(doc);

				while (flag) // if no new level of subtrees can be found, exit
				{
					// Only a split that yields a subtree of more than one node sets this again, so
					// a pass that produces only single nodes ends the loop.
					flag = false;
					counter++;
					int listlevel = counter-1;

					// Pass on subtrees
				foreach( SubTreeObject stree in currentLevelTree)
				{
			
						Tree.Add(stree);

						// Roots from a split carry level counter, which equals listlevel in the
						// next pass, so this test skips them. One-node subtrees are skipped
						// because they cannot be split further.
						if ( stree.level != listlevel && stree.SubTree.Length > 1) // if level is different then it means no sul trees found in that level
							{
					 
							// loop test
							inlooptest = true;

							// identify next subtree level basis
							nextLevelTree = OneLevelSubTreeIdentification(stree.SubTree);
 
							foreach( SubTreeObject stree2 in nextLevelTree)
							{
								// The split returns levels relative to stree's first node, and
								// adding counter makes them absolute. In pass 1, splitting
								// {A0,B1,C1} gives root A at level 1 and {B} and {C} at level 2,
								// because C closes B's group at equal depth.
								stree2.level = stree2.level+counter;
								tempTree.Add(stree2);
								// if type1 then exclude because it can't be a basis for higher subtree. Else infinite loop!
								if (stree2.SubTree.Length > 1)
								{
									flag = true;
								}
							}


						nextLevelTree.Clear();

							}

				} // End of looping through One level subtrees
				
				// To avoid infinite looping in case no new subtree was built at a certain level (so only subtrees from the last level were built i.e. one root only)
				if ( inlooptest ==false ) 
				{
				flag = false;
				}

				// Pass on higher level subtrees and assign the current level to them if indeed they are higher
				if (flag)
				{
					// del all subtrees already included in Tree list.
					currentLevelTree.Clear();
					// but they are still saved in tempTree
					currentLevelTree.InsertRange(0,tempTree);
					// From here the objects are held only in currentLevelTree, and they reach Tree
					// at the start of the next pass.
					tempTree.Clear();
					
				}
				else //just pass on all subtrees from tempTree to original list
				{

					// When no split produced a multi-node subtree, this batch goes into Tree
					// without another pass, so its entries are listed but never split themselves.
					foreach( SubTreeObject stree in tempTree)
					{
						Tree.Add(stree);
					}
				}


					} // End of loop

			
				// return results
				return Tree;
			}

	/// <summary>
	/// Same level-by-level splitting as SubTreeIdentification, using the four-column splitter.
	/// </summary>
	static public ArrayList SubTreeIdentification_ConjunctiveDTD (string[][] doc) // start extracting ordinary subtrees
	{
		// Final list containing all sub trees from all levels
		ArrayList Tree = new ArrayList();
		// The list or current level containing sub trees that can be a basis for higher level subtrees
		ArrayList currentLevelTree = new ArrayList();
		// The list of next level containing sub trees that can be a basis for higher level subtrees
		ArrayList nextLevelTree = new ArrayList();
		// Resulting sub tree of the above two
		ArrayList tempTree = new ArrayList();

		// Boolean to loop while there is still higher level subtrees
		bool flag = true;
				
		//Identify a boolean to stop loop when no subtrees are built in a certain level
		bool inlooptest = false;

		// counter for levels
		int counter = 0;

		//first level subtree identification
		currentLevelTree = OneLevelSubTreeIdentification_ConjunctiveDTD(doc);

		while (flag) // if no new level of subtrees can be found, exit
		{
			flag = false;
			counter++;
			int listlevel = counter-1;

			// Pass on subtrees
			foreach( SubTreeObject stree in currentLevelTree)
			{
			
				Tree.Add(stree);
                
				if ( stree.level != listlevel && stree.SubTree.Length > 1) // if level is different then it means no subtrees found in that level
				{					 
					// loop test
					inlooptest = true;

					// identify next subtree level basis
					nextLevelTree = OneLevelSubTreeIdentification_ConjunctiveDTD(stree.SubTree);
 
					foreach( SubTreeObject stree2 in nextLevelTree)
					{
						stree2.level = stree2.level+counter;
						tempTree.Add(stree2);
						// if type1 then exclude because it can't be a basis for higher subtree. Else infinite loop!
						if (stree2.SubTree.Length > 1)
						{
							flag = true;
						}
					}


						nextLevelTree.Clear();

				}

			} // End of looping through One level subtrees
				
			// To avoid infinite looping in case no new subtree was built at a certain level (so only subtrees from the last level were built i.e. one root only)
			if ( inlooptest ==false ) 
			{
				flag = false;
			}

			// Pass on higher level subtrees and assign the current level to them if indeed they are higher
			if (flag)
			{
				// del all subtrees already included in Tree list.
				currentLevelTree.Clear();
				// but they are still saved in tempTree
				currentLevelTree.InsertRange(0,tempTree);
				tempTree.Clear();
					
			}
			else //just pass on all subtrees from tempTree to original list
			{

				foreach( SubTreeObject stree in tempTree)
				{
					Tree.Add(stree);
				}
			}


		} // End of loop

			
		// return results
		return Tree;
	}

	/// <summary>
	/// Same level-by-level splitting as SubTreeIdentification, using five-column rows. It also
	/// writes each subtree's level, node count, nature and the five columns of its rows to the
	/// console before returning.
	/// </summary>
	static public ArrayList SubTreeIdentification_GML (string[][] doc) // start extracting ordinary subtrees
	{
		// Final list containing all sub trees from all levels
		ArrayList Tree = new ArrayList();
		// The list or current level containing sub trees that can be a basis for higher level subtrees
		ArrayList currentLevelTree = new ArrayList();
		// The list of next level containing sub trees that can be a basis for higher level subtrees
		ArrayList nextLevelTree = new ArrayList();
		// Resulting sub tree of the above two
		ArrayList tempTree = new ArrayList();

		// Boolean to loop while there is still higher level subtrees
		bool flag = true;
				
		//Identify a boolean to stop loop when no subtrees are built in a certain level
		bool inlooptest = false;

		// counter for levels
		int counter = 0;

		//first level subtree identification
		currentLevelTree = OneLevelSubTreeIdentification_GML(doc);

		while (flag) // if no new level of subtrees can be found, exit
		{
			flag = false;
			counter++;
			int listlevel = counter-1;

			// Pass on subtrees
			foreach( SubTreeObject stree in currentLevelTree)
			{
			
				Tree.Add(stree);
                
				if ( stree.level != listlevel && stree.SubTree.Length > 1) // if level is different then it means no subtrees found in that level
				{					 
					// loop test
					inlooptest = true;

					// identify next subtree level basis
					nextLevelTree = OneLevelSubTreeIdentification_GML(stree.SubTree);
 
					foreach( SubTreeObject stree2 in nextLevelTree)
					{
						stree2.level = stree2.level+counter;
						tempTree.Add(stree2);
						// if type1 then exclude because it can't be a basis for higher subtree. Else infinite loop!
						if (stree2.SubTree.Length > 1)
						{
							flag = true;
						}
					}


						nextLevelTree.Clear();

				}

			} // End of looping through One level subtrees
				
			// To avoid infinite looping in case no new subtree was built at a certain level (so only subtrees from the last level were built i.e. one root only)
			if ( inlooptest ==false ) 
			{
				flag = false;
			}

			// Pass on higher level subtrees and assign the current level to them if indeed they are higher
			if (flag)
			{
				// del all subtrees already included in Tree list.
				currentLevelTree.Clear();
				// but they are still saved in tempTree
				currentLevelTree.InsertRange(0,tempTree);
				tempTree.Clear();
					
			}
			else //just pass on all subtrees from tempTree to original list
			{

				foreach( SubTreeObject stree in tempTree)
				{
					Tree.Add(stree);
				}
			}
		} // End of loop

			

		// Subtrees are numbered from 1 in the order they appear in Tree.
		int stnb = 0;
		// return results

		foreach( SubTreeObject stree in Tree)
		{
			stnb++;
			Console.WriteLine("Subtree n# "+stnb+", is of level "+stree.level+", of cardinality "+stree.SubTree.Length+", of nature "+stree.nature+", and consists of the following nodes :");
			for (int i = 0; i<stree.SubTree.Length; i++)
			{ 
				Console.Write(stree.SubTree[i][0]+" "+stree.SubTree[i][1]+", "+stree.SubTree[i][2]+", "+stree.SubTree[i][3]+", "+stree.SubTree[i][4]+", ");
			}
			Console.WriteLine();
		}
		return Tree;
	}

	static public ArrayList OneLevelSubTreeIdentification (string[][] doc) // a temporary solution to allow the building of structural summaries. single side recursion can then be built
			{
				// in this part of the algorithm the distinction between subtree types is done within OneLevelSubtreeIdentification. Not pretty, but functional and temporary
				ArrayList SubTree = new ArrayList(); // List of subtrees for current level
				int slevel = 1; // start of level
				int elevel = 1; // end of level
				int listnum = 0;// number of subtrees in the list for this level

				// A group never holds more than doc.Length - 1 nodes, so this buffer cannot
				// overflow.
				string[][] subt = new string[doc.Length][]; // list of nodes forming a subtree
				string[][] stemp2; // structure containing the corresponding subtree
				bool got1 = false; // first adjacent equally numbered branches within subtree? 
				bool got2 = false; // second adjacent equally numbered branches within subtree?

				// temporary stuff to build and pass on type1 roots
				string[][] stemp = new string[1][];
				stemp[0] = new string[3];
				// Row 0 always becomes a one-node object with nature "root" and level 0, even when
				// doc has no other rows. An empty doc throws IndexOutOfRangeException here.
				stemp[0][0] = doc[0][0];
				stemp[0][1] = doc[0][1];
				stemp[0][2] = doc[0][2];
				// temporary to add build and pass on empty list of subtrees in case of root type 1, (so no processing needed for that list)
				ArrayList sture = new ArrayList();
				// The same empty list instance is handed to the root and to every subtree built in
				// this call.
				SubTreeObject root = new SubTreeObject(0,stemp,0.0,"root",-2,sture);
				SubTree.Add(root);

				for (int i=1;i<doc.Length;i++) // start at 1 because 0 is root
				{
					
					// A node joins the open group when it is deeper than the group's first node,
					// or when it starts the very first group. A node at the same depth or
					// shallower closes the group. For depths root 0, A1, B2, C2, D1, E2 this
					// yields root, {A,B,C} and {D,E}.
					if ( (Convert.ToInt32(doc[i][1]) > elevel) | (Convert.ToInt32(doc[i][1]) == elevel & listnum == 0) ) // if deeper subtree or first equal level subtree
					{
						// add node to path
						subt[listnum] = new string[3];
						subt[listnum][0] = doc[i][0];
						subt[listnum][1] = doc[i][1];
						subt[listnum][2] = doc[i][2];
						// for next node
						listnum++;
					}
					else
					{
						// adjacent subtree, got 1 so build current subtree and insert it in SubTree (List of ordinary trees)
						got1 = true;
					} // got all got1 done at start of loop


				// The loop runs a second time only for the last node, with got2 set, so the group
				// still open at the end of the document is built too. got2 then forces the exit;
				// without it the final group would be lost.
				while (true)
				{
				if( got1 | got2 ) // Just in case we are in 2 level subtrees that will be passed to higher levels at once (overload-likely kind of subtree)
				{
					// subt[0] is the group's first node. If the node at index 1 has depth below 1,
					// a group is closed while still empty, subt[0] is null here and a
					// NullReferenceException follows. The node after the root must have depth of
					// at least 1.
					slevel = Convert.ToInt32(subt[0][1]);// start of level

					// level shifting
					stemp2 = new string[listnum][];
					for (int j=0;j<listnum;j++)
					{
						stemp2[j] = new string[3];
						stemp2[j][0] = subt[j][0];
						// Depths become relative to the group's first node, which becomes depth 0,
						// so {A1,B2,C2} is stored as A0,B1,C1. This is what lets the same splitter
						// run again on a stored subtree.
						stemp2[j][1]= Convert.ToString(Convert.ToInt32((subt[j][1])) - slevel); // level
						stemp2[j][2]= subt[j][2];

					}

					SubTreeObject temp = new SubTreeObject(slevel,stemp2,0.0,"subtree",-2,sture);
					SubTree.Add(temp);

					// del path and prepare next one
				listnum = 0;
					// The closing node opens the next group and sets the depth its siblings are
					// compared against. On the extra pass for the last node this reopens a group
					// with that same node, and that group is never built.
					elevel = Convert.ToInt32(doc[i][1]);
					slevel = Convert.ToInt32(doc[i][1]);
					subt[listnum] = new string[3];
					subt[listnum][0] = doc[i][0];
					subt[listnum][1] = doc[i][1];
					subt[listnum][2] = doc[i][2];
					listnum++;
					got1 = false;
				}		
					if (i != doc.Length-1 | got2) // not end of file, or last subtree already built
					{
						break;
					}
					// Last node and last subtree
					got2 = true;// build last subtree on next pass
				}
				} // end of for
				return SubTree;
			}

	/// <summary>
	/// Same grouping as OneLevelSubTreeIdentification, keeping columns 0 to 3 of every row.
	/// </summary>
	static public ArrayList OneLevelSubTreeIdentification_ConjunctiveDTD (string[][] doc) // a temporary solution to allow the building of structural summaries. single side recursion can then be built
	{
		// in this part of the algorithm the distinction between subtree types is done within OneLevelSubtreeIdentification. Not pretty, but functional and temporary
		ArrayList SubTree = new ArrayList(); // List of subtrees for current level
		int slevel = 1; // start of level
		int elevel = 1; // end of level
		int listnum = 0;// number of subtrees in the list for this level

		string[][] subt = new string[doc.Length][]; // list of nodes forming a subtree
		string[][] stemp2; // structure containing the corresponding subtree
		bool got1 = false; // first adjacent equally numbered branches within subtree? 
		bool got2 = false; // second adjacent equally numbered branches within subtree?

		// temporary stuff to build and pass on type1 roots
		string[][] stemp = new string[1][];
		stemp[0] = new string[4];
		stemp[0][0] = doc[0][0];
		stemp[0][1] = doc[0][1];
		stemp[0][2] = doc[0][2];
		stemp[0][3] = doc[0][3];
		// temporary to add build and pass on empty list of subtrees in case of root type 1, (so no processing needed for that list)
		ArrayList sture = new ArrayList();
		SubTreeObject root = new SubTreeObject(0,stemp,0.0,"root",-2,sture);
		SubTree.Add(root);

		for (int i=1;i<doc.Length;i++) // start at 1 because 0 is root
		{
					
			if ( (Convert.ToInt32(doc[i][1]) > elevel) | (Convert.ToInt32(doc[i][1]) == elevel & listnum == 0) ) // if deeper subtree or first equal level subtree
			{
				// add node to path
				subt[listnum] = new string[4];
				subt[listnum][0] = doc[i][0];
				subt[listnum][1] = doc[i][1];
				subt[listnum][2] = doc[i][2];
				subt[listnum][3] = doc[i][3];
				// for next node
				listnum++;
			}
			else
			{
				// adjacent subtree, got 1 so build current subtree and insert it in SubTree (List of ordinary trees)
				got1 = true;
			} // got all got1 done at start of loop


			while (true)
			{
			if( got1 | got2 ) // Just in case we are in 2 level subtrees that will be passed to higher levels at once (overload-likely kind of subtree)
			{
				slevel = Convert.ToInt32(subt[0][1]);// start of level

				// level shifting
				stemp2 = new string[listnum][];
				for (int j=0;j<listnum;j++)
				{
					stemp2[j] = new string[4];
					stemp2[j][0] = subt[j][0];
					stemp2[j][1]= Convert.ToString(Convert.ToInt32((subt[j][1])) - slevel); // level
					stemp2[j][2]= subt[j][2];
					stemp2[j][3]= subt[j][3];

				}

				SubTreeObject temp = new SubTreeObject(slevel,stemp2,0.0,"subtree",-2,sture);
				SubTree.Add(temp);

				// del path and prepare next one
				listnum = 0;
				elevel = Convert.ToInt32(doc[i][1]);
				slevel = Convert.ToInt32(doc[i][1]);
				subt[listnum] = new string[4];
				subt[listnum][0] = doc[i][0];
				subt[listnum][1] = doc[i][1];
				subt[listnum][2] = doc[i][2];
				subt[listnum][3] = doc[i][3];
				listnum++;
				got1 = false;
			}		
			if (i != doc.Length-1 | got2) // not end of file, or last subtree already built
			{
				break;
			}
			// Last node and last subtree
			got2 = true;// build last subtree on next pass
			}
		} // end of for
		return SubTree;
	}

	/// <summary>
	/// Same grouping as OneLevelSubTreeIdentification, keeping columns 0 to 4 of every row.
	/// </summary>
	static public ArrayList OneLevelSubTreeIdentification_GML(string[][] doc) // a temporary solution to allow the building of structural summaries. single side recursion can then be built
	{
		// in this part of the algorithm the distinction between subtree types is done within OneLevelSubtreeIdentification. Not pretty, but functional and temporary
		ArrayList SubTree = new ArrayList(); // List of subtrees for current level
		int slevel = 1; // start of level
		int elevel = 1; // end of level
		int listnum = 0;// number of subtrees in the list for this level

		string[][] subt = new string[doc.Length][]; // list of nodes forming a subtree
		string[][] stemp2; // structure containing the corresponding subtree
		bool got1 = false; // first adjacent equally numbered branches within subtree? 
		bool got2 = false; // second adjacent equally numbered branches within subtree?

		// temporary stuff to build and pass on type1 roots
		string[][] stemp = new string[1][];
		stemp[0] = new string[5];
		stemp[0][0] = doc[0][0];
		stemp[0][1] = doc[0][1];
		stemp[0][2] = doc[0][2];
		stemp[0][3] = doc[0][3];
		stemp[0][4] = doc[0][4];
		// temporary to add build and pass on empty list of subtrees in case of root type 1, (so no processing needed for that list)
		ArrayList sture = new ArrayList();
		SubTreeObject root = new SubTreeObject(0,stemp,0.0,"root",-2,sture);
		SubTree.Add(root);

		for (int i=1;i<doc.Length;i++) // start at 1 because 0 is root
		{
					
			if ( (Convert.ToInt32(doc[i][1]) > elevel) | (Convert.ToInt32(doc[i][1]) == elevel & listnum == 0) ) // if deeper subtree or first equal level subtree
			{
				// add node to path
				subt[listnum] = new string[5];
				subt[listnum][0] = doc[i][0];
				subt[listnum][1] = doc[i][1];
				subt[listnum][2] = doc[i][2];
				subt[listnum][3] = doc[i][3];
				subt[listnum][4] = doc[i][4];
				// for next node
				listnum++;
			}
			else
			{
				// adjacent subtree, got 1 so build current subtree and insert it in SubTree (List of ordinary trees)
				got1 = true;
			} // got all got1 done at start of loop


			while (true)
			{
			if( got1 | got2 ) // Just in case we are in 2 level subtrees that will be passed to higher levels at once (overload-likely kind of subtree)
			{
				slevel = Convert.ToInt32(subt[0][1]);// start of level

				// level shifting
				stemp2 = new string[listnum][];
				for (int j=0;j<listnum;j++)
				{
					stemp2[j] = new string[5];
					stemp2[j][0] = subt[j][0];
					stemp2[j][1]= Convert.ToString(Convert.ToInt32((subt[j][1])) - slevel); // level
					stemp2[j][2]= subt[j][2];
					stemp2[j][3]= subt[j][3];
					stemp2[j][4]= subt[j][4];

				}

				SubTreeObject temp = new SubTreeObject(slevel,stemp2,0.0,"subtree",-2,sture);
				SubTree.Add(temp);

				// del path and prepare next one
				listnum = 0;
				elevel = Convert.ToInt32(doc[i][1]);
				slevel = Convert.ToInt32(doc[i][1]);
				subt[listnum] = new string[5];
				subt[listnum][0] = doc[i][0];
				subt[listnum][1] = doc[i][1];
				subt[listnum][2] = doc[i][2];
				subt[listnum][3] = doc[i][3];
				subt[listnum][4] = doc[i][4];
				listnum++;
				got1 = false;
			}		
			if (i != doc.Length-1 | got2) // not end of file, or last subtree already built
			{
				break;
			}
			// Last node and last subtree
			got2 = true;// build last subtree on next pass
			}
		} // end of for
		return SubTree;
	}

	///==================================CompactDTD algorithms===================================================

	static public ArrayList SubTreeIdentification_CompactDTD (string[][] doc) // start extracting ordinary subtrees
	{
		// Final list containing all sub trees from all levels
		ArrayList Tree = new ArrayList();
		// The list or current level containing sub trees that can be a basis for higher level subtrees
		ArrayList currentLevelTree = new ArrayList();
		// The list of next level containing sub trees that can be a basis for higher level subtrees
		ArrayList nextLevelTree = new ArrayList();
		// Resulting sub tree of the above two
		ArrayList tempTree = new ArrayList();

		// Boolean to loop while there is still higher level subtrees
		bool flag = true;
				
		//Identify a boolean to stop loop when no subtrees are built in a certain level
		bool inlooptest = false;

		// counter for levels
		int counter = 0;

		//first level subtree identification
		currentLevelTree = OneLevelSubTreeIdentification_CompactDTD(doc);

		while (flag) // if no new level of subtrees can be found, exit
		{
			flag = false;
			counter++;
			int listlevel = counter-1;

			// Pass on subtrees
			foreach( SubTreeObject stree in currentLevelTree)
			{
			
				Tree.Add(stree);

				if ( stree.level != listlevel && stree.SubTree.Length > 1) // if level is different then it means no subtrees found in that level
				{
					 
					// loop test
					inlooptest = true;

					// identify next subtree level basis
					nextLevelTree = OneLevelSubTreeIdentification_CompactDTD(stree.SubTree);
 
					foreach( SubTreeObject stree2 in nextLevelTree)
					{
						stree2.level = stree2.level+counter;
						tempTree.Add(stree2);
						// if type1 then exclude because it can't be a basis for higher subtree. Else infinite loop!
						if (stree2.SubTree.Length > 1)
						{
							flag = true;
						}
					}


					nextLevelTree.Clear();

				}

			} // End of looping through One level subtrees
				
			// To avoid infinite looping in case no new subtree was built at a certain level (so only subtrees from the last level were built i.e. one root only)
			if ( inlooptest ==false ) 
			{
				flag = false;
			}

			// Pass on higher level subtrees and assign the current level to them if indeed they are higher
			if (flag)
			{
				// del all subtrees already included in Tree list.
				currentLevelTree.Clear();
				// but they are still saved in tempTree
				currentLevelTree.InsertRange(0,tempTree);
				tempTree.Clear();
					
			}
			else //just pass on all subtrees from tempTree to original list
			{

				foreach( SubTreeObject stree in tempTree)
				{
					Tree.Add(stree);
				}
			}


		} // End of loop

			
		// return results
		return Tree;
	}

	/// <summary>
	/// Same grouping as OneLevelSubTreeIdentification, keeping columns 0 to 7 of every row.
	/// </summary>
	static public ArrayList OneLevelSubTreeIdentification_CompactDTD (string[][] doc) // a temporary solution to allow the building of structural summaries. single side recursion can then be built
	{
		// in this part of the algorithm the distinction between subtree types is done within OneLevelSubtreeIdentification. Not pretty, but functional and temporary
		ArrayList SubTree = new ArrayList(); // List of subtrees for current level
		int slevel = 1; // start of level
		int elevel = 1; // end of level
		int listnum = 0;// number of subtrees in the list for this level

		string[][] subt = new string[doc.Length][]; // list of nodes forming a subtree
		string[][] stemp2; // structure containing the corresponding subtree
		bool got1 = false; // first adjacent equally numbered branches within subtree? 
		bool got2 = false; // second adjacent equally numbered branches within subtree?

		// temporary stuff to build and pass on type1 roots
		string[][] stemp = new string[1][];
		stemp[0] = new string[8];
		stemp[0][0] = doc[0][0];
		stemp[0][1] = doc[0][1];
		stemp[0][2] = doc[0][2];
		stemp[0][3] = doc[0][3];
		stemp[0][4] = doc[0][4];
		stemp[0][5] = doc[0][5];
		stemp[0][6] = doc[0][6];
		stemp[0][7] = doc[0][7];
		// temporary to add build and pass on empty list of subtrees in case of root type 1, (so no processing needed for that list)
		ArrayList sture = new ArrayList();
		SubTreeObject root = new SubTreeObject(0,stemp,0.0,"root",-2,sture);
		SubTree.Add(root);

		for (int i=1;i<doc.Length;i++) // start at 1 because 0 is root
		{
					
			if ( (Convert.ToInt32(doc[i][1]) > elevel) | (Convert.ToInt32(doc[i][1]) == elevel & listnum == 0) ) // if deeper subtree or first equal level subtree
			{
				// add node to path
				subt[listnum] = new string[8];
				subt[listnum][0] = doc[i][0];
				subt[listnum][1] = doc[i][1];
				subt[listnum][2] = doc[i][2];
				subt[listnum][3] = doc[i][3];
				subt[listnum][4] = doc[i][4];
				subt[listnum][5] = doc[i][5];
				subt[listnum][6] = doc[i][6];
				subt[listnum][7] = doc[i][7];
				// for next node
				listnum++;
			}
			else
			{
				// adjacent subtree, got 1 so build current subtree and insert it in SubTree (List of ordinary trees)
				got1 = true;
			} // got all got1 done at start of loop


			while (true)
			{
			if( got1 | got2 ) // Just in case we are in 2 level subtrees that will be passed to higher levels at once (overload-likely kind of subtree)
			{
				slevel = Convert.ToInt32(subt[0][1]);// start of level

				// level shifting
				stemp2 = new string[listnum][];
				for (int j=0;j<listnum;j++)
				{
					stemp2[j] = new string[8];
					stemp2[j][0] = subt[j][0];
					stemp2[j][1]= Convert.ToString(Convert.ToInt32((subt[j][1])) - slevel); // level
					stemp2[j][2]= subt[j][2];
					stemp2[j][3]= subt[j][3];
					stemp2[j][4]= subt[j][4];
					stemp2[j][5]= subt[j][5];
					stemp2[j][6]= subt[j][6];
					stemp2[j][7]= subt[j][7];

				}

				SubTreeObject temp = new SubTreeObject(slevel,stemp2,0.0,"subtree",-2,sture);
				SubTree.Add(temp);

				// del path and prepare next one
				listnum = 0;
				elevel = Convert.ToInt32(doc[i][1]);
				slevel = Convert.ToInt32(doc[i][1]);
				subt[listnum] = new string[8];
				subt[listnum][0] = doc[i][0];
				subt[listnum][1] = doc[i][1];
				subt[listnum][2] = doc[i][2];
				subt[listnum][3] = doc[i][3];
				subt[listnum][4] = doc[i][4];
				subt[listnum][5] = doc[i][5];
				subt[listnum][6] = doc[i][6];
				subt[listnum][7] = doc[i][7];
				listnum++;
				got1 = false;
			}		
			if (i != doc.Length-1 | got2) // not end of file, or last subtree already built
			{
				break;
			}
			// Last node and last subtree
			got2 = true;// build last subtree on next pass
			}
		} // end of for
		return SubTree;
	}

	///===========================================CompactDTD algorithms-Relaxed Labelling===********************

	static public ArrayList OneLevelSubTreeIdentification_CompactDTD_RelaxationLabelling (string[][] doc) // a temporary solution to allow the building of structural summaries. single side recursion can then be built
	{
		// in this part of the algorithm the distinction between subtree types is done within OneLevelSubtreeIdentification. Not pretty, but functional and temporary
		ArrayList SubTree = new ArrayList(); // List of subtrees for current level
		int slevel = 1; // start of level
		int elevel = 1; // end of level
		int listnum = 0;// number of subtrees in the list for this level

		string[][] subt = new string[doc.Length][]; // list of nodes forming a subtree
		string[][] stemp2; // structure containing the corresponding subtree
		bool got1 = false; // first adjacent equally numbered branches within subtree? 
		bool got2 = false; // second adjacent equally numbered branches within subtree?

		// temporary stuff to build and pass on type1 roots
		string[][] stemp = new string[1][];
		// Same grouping as OneLevelSubTreeIdentification. Rows need at least ten columns, and all
		// ten are carried into the root and into every subtree.
		stemp[0] = new string[10];
		stemp[0][0] = doc[0][0];
		stemp[0][1] = doc[0][1];
		stemp[0][2] = doc[0][2];
		stemp[0][3] = doc[0][3];
		stemp[0][4] = doc[0][4];
		stemp[0][5] = doc[0][5];
		stemp[0][6] = doc[0][6];
		stemp[0][7] = doc[0][7];
		stemp[0][8] = doc[0][8];
		stemp[0][9] = doc[0][9];
		// temporary to add build and pass on empty list of subtrees in case of root type 1, (so no processing needed for that list)
		ArrayList sture = new ArrayList();
		SubTreeObject root = new SubTreeObject(0,stemp,0.0,"root",-2,sture);
		SubTree.Add(root);

		for (int i=1;i<doc.Length;i++) // start at 1 because 0 is root
		{
					
			if ( (Convert.ToInt32(doc[i][1]) > elevel) | (Convert.ToInt32(doc[i][1]) == elevel & listnum == 0) ) // if deeper subtree or first equal level subtree
			{
				// add node to path
				subt[listnum] = new string[10];
				subt[listnum][0] = doc[i][0];
				subt[listnum][1] = doc[i][1];
				subt[listnum][2] = doc[i][2];
				subt[listnum][3] = doc[i][3];
				subt[listnum][4] = doc[i][4];
				subt[listnum][5] = doc[i][5];
				subt[listnum][6] = doc[i][6];
				subt[listnum][7] = doc[i][7];
				subt[listnum][8] = doc[i][8];
				subt[listnum][9] = doc[i][9];
				// for next node
				listnum++;
			}
			else
			{
				// adjacent subtree, got 1 so build current subtree and insert it in SubTree (List of ordinary trees)
				got1 = true;
			} // got all got1 done at start of loop


			while (true)
			{
			if( got1 | got2 ) // Just in case we are in 2 level subtrees that will be passed to higher levels at once (overload-likely kind of subtree)
			{
				slevel = Convert.ToInt32(subt[0][1]);// start of level

				// level shifting
				stemp2 = new string[listnum][];
				for (int j=0;j<listnum;j++)
				{
					stemp2[j] = new string[10];
					stemp2[j][0] = subt[j][0];
					stemp2[j][1]= Convert.ToString(Convert.ToInt32((subt[j][1])) - slevel); // level
					stemp2[j][2]= subt[j][2];
					stemp2[j][3]= subt[j][3];
					stemp2[j][4]= subt[j][4];
					stemp2[j][5]= subt[j][5];
					stemp2[j][6]= subt[j][6];
					stemp2[j][7]= subt[j][7];
					stemp2[j][8]= subt[j][8];
					stemp2[j][9]= subt[j][9];

				}

				SubTreeObject temp = new SubTreeObject(slevel,stemp2,0.0,"subtree",-2,sture);
				SubTree.Add(temp);

				// del path and prepare next one
				listnum = 0;
				elevel = Convert.ToInt32(doc[i][1]);
				slevel = Convert.ToInt32(doc[i][1]);
				subt[listnum] = new string[10];
				subt[listnum][0] = doc[i][0];
				subt[listnum][1] = doc[i][1];
				subt[listnum][2] = doc[i][2];
				subt[listnum][3] = doc[i][3];
				subt[listnum][4] = doc[i][4];
				subt[listnum][5] = doc[i][5];
				subt[listnum][6] = doc[i][6];
				subt[listnum][7] = doc[i][7];
				subt[listnum][8] = doc[i][8];
				subt[listnum][9] = doc[i][9];
				listnum++;
				got1 = false;
			}		
			if (i != doc.Length-1 | got2) // not end of file, or last subtree already built
			{
				break;
			}
			// Last node and last subtree
			got2 = true;// build last subtree on next pass
			}
		} // end of for
		return SubTree;
	}

	///============================================================================================================

	static public bool SubTreeEquality ( SubTreeObject A, SubTreeObject B) 
	{
		bool equal = true;

		// Nodes are compared position by position, so the same nodes in a different order do not
		// match. Checking length first keeps the index into B in range. Because nature must match,
		// a one-node root never equals a one-node subtree. String != compares ordinally and is
		// case-sensitive.
		if (A.SubTree.Length == B.SubTree.Length && A.nature == B.nature )
		{
			for ( int i = 0; i<A.SubTree.Length; i++)
			{
				// Only column 0 and the relative depth in column 1 count here.
				if ( A.SubTree[i][0] != B.SubTree[i][0] || A.SubTree[i][1] != B.SubTree[i][1]) // node equality check
				{
					equal = false;
					break;
				}
			}
		}
		else //length difference means different subtrees
		{
			equal = false;
		}
		return equal;
	}

	static public bool SubTreeIdentity ( SubTreeObject A, SubTreeObject B)
	{
		bool equal = true;

		if (A.SubTree.Length == B.SubTree.Length && A.nature == B.nature )
		{
			for ( int i = 0; i<A.SubTree.Length; i++)
			{
				// Identity looks at column 2 alone and ignores column 0 and depth.
				if ( A.SubTree[i][2] != B.SubTree[i][2]) // node equality check
				{
					equal = false;
					break;
				}
			}
		}
		else //length difference means different subtrees
		{
			equal = false;
		}
		return equal;
	}

	static public bool SubTreeIdentity_Relaxed(SubTreeObject A, SubTreeObject B)
	{
		bool equal = true;

		// The length-1 exemption lets a one-node root match a one-node subtree. Longer subtrees
		// still need the same nature.
		if (A.SubTree.Length == B.SubTree.Length && (A.nature == B.nature || A.SubTree.Length == 1)) // + relaxation on structure
		{
			for (int i = 0; i<A.SubTree.Length; i++)
			{
				if (A.SubTree[i][2] != B.SubTree[i][2]) // node equality check
				{
					equal = false;
					break;
				}
			}
		}
		else //length difference means different subtrees
		{
			equal = false;
		}
		return equal;
	}

	//=========================================ConjunctiveDTD algorithms===================================

	static public bool ConjunctiveDTDSubTreeEquality ( SubTreeObject A, SubTreeObject B) 
	{
		bool equal = true;

		if (A.SubTree.Length == B.SubTree.Length && A.nature == B.nature )
		{
			for ( int i = 0; i<A.SubTree.Length; i++)
			{
				// Column 2 is compared after trimming, so leading and trailing whitespace is
				// ignored and a null there throws NullReferenceException. Columns 0 and 1 are
				// compared exactly.
				if ( A.SubTree[i][0] != B.SubTree[i][0] || A.SubTree[i][1] != B.SubTree[i][1] || A.SubTree[i][2].Trim() != B.SubTree[i][2].Trim()) // node equality check
				{
					equal = false;
					break;
				}
			}
		}
		else //length difference means different subtrees
		{
			equal = false;
		}
		return equal;
	}

	
	static public bool ConjunctiveDTDSubTreeIdentity_Relaxed(SubTreeObject A, SubTreeObject B)
	{
		bool equal = true;

		if (A.SubTree.Length == B.SubTree.Length && (A.nature == B.nature || A.SubTree.Length == 1)) // + relaxation on structure
		{
			for (int i = 0; i<A.SubTree.Length; i++)
			{
				// Relaxed identity for conjunctive rows compares column 3 only.
				if (A.SubTree[i][3] != B.SubTree[i][3]) // node equality check
				{
					equal = false;
					break;
				}
			}
		}
		else //length difference means different subtrees
		{
			equal = false;
		}
		return equal;
	}

	//===========================================CompactDTD algorithms======================================

	static public bool CompactDTDSubTreeEquality ( SubTreeObject A, SubTreeObject B) 
	{
		bool equal = true;

		if (A.SubTree.Length == B.SubTree.Length && A.nature == B.nature )
		{
			for ( int i = 0; i<A.SubTree.Length; i++)
			{
				// Columns 0 to 5 must all match, while columns 6 and 7 are ignored.
				if ( A.SubTree[i][0] != B.SubTree[i][0] || A.SubTree[i][1] != B.SubTree[i][1] || A.SubTree[i][2] != B.SubTree[i][2] || A.SubTree[i][3] != B.SubTree[i][3] || A.SubTree[i][4] != B.SubTree[i][4] || A.SubTree[i][5] != B.SubTree[i][5]) // node equality check
				{
					equal = false;
					break;
				}
			}
		}
		else //length difference means different subtrees
		{
			equal = false;
		}
		return equal;
	}

	static public bool CompactDTDSubTreeIdentity(SubTreeObject A, SubTreeObject B)
	{
		bool equal = true;

		if (A.SubTree.Length == B.SubTree.Length && A.nature == B.nature )
		{
			for ( int i = 0; i<A.SubTree.Length; i++)
			{
				// Compact identity compares column 7 only.
				if ( A.SubTree[i][7] != B.SubTree[i][7]) // node equality check
				{
					equal = false;
					break;
				}
			}
		}
		else //length difference means different subtrees
		{
			equal = false;
		}
		return equal;
	}

	static public bool CompactDTDSubTreeIdentity_Relaxed(SubTreeObject A, SubTreeObject B)
	{
		bool equal = true;

		// Same relaxation as SubTreeIdentity_Relaxed, applied to column 7.
		if (A.SubTree.Length == B.SubTree.Length && (A.nature == B.nature || A.SubTree.Length == 1)) // + relaxation on structure
		{
			for (int i = 0; i<A.SubTree.Length; i++)
			{
				if (A.SubTree[i][7] != B.SubTree[i][7]) // node equality check
				{
					equal = false;
					break;
				}
			}
		}
		else //length difference means different subtrees
		{
			equal = false;
		}
		return equal;
	}

	//==========================================GML algorithms======================================

	static public bool SubTreeEquality_GML ( SubTreeObject A, SubTreeObject B) 
	{
		bool equal = true;

		if (A.SubTree.Length == B.SubTree.Length && A.nature == B.nature )
		{
			for ( int i = 0; i<A.SubTree.Length; i++)
			{
				bool satisfied =true;
				// Column 4 of A matches either as it is or with its first two characters dropped.
				// B's value is never stripped, so swapping A and B can change the result. If A's
				// value is shorter than two characters and differs from B's, Remove throws
				// ArgumentOutOfRangeException. The query check on column 0 runs only after column
				// 4 has matched.
				if ( A.SubTree[i][4] != B.SubTree[i][4] && A.SubTree[i][4].Remove(0,2)!= B.SubTree[i][4] ) // node id equality check
				{
					satisfied = false;
				}
				else if ( !ClassGMLQueryProcessing.QueryNodeSatisfaction(A.SubTree[i][0],B.SubTree[i][0]) )
				{
					satisfied = false;
				}

				if ( !satisfied )
				{
					equal = false;
					break;
				}

				Console.WriteLine("pleaaasee   " + A.SubTree[i][0]+A.SubTree[i][1]+A.SubTree[i][2]);
				Console.WriteLine("pleaaasee   " + B.SubTree[i][0]+B.SubTree[i][1]+B.SubTree[i][2]);

			}
		}
		else //length difference means different subtrees
		{
			equal = false;
		}
		return equal;
	}

	static public bool SubTreeIdentity_GML ( SubTreeObject A, SubTreeObject B)
	{
		bool equal = true;

		if (A.SubTree.Length == B.SubTree.Length && A.nature == B.nature )
		{
			for ( int i = 0; i<A.SubTree.Length; i++)
			{
				// GML identity compares column 3 only.
				if ( A.SubTree[i][3] != B.SubTree[i][3]) // node equality check
				{
					equal = false;
					break;
				}
			}
		}
		else //length difference means different subtrees
		{
			equal = false;
		}
		return equal;
	}

	static public bool SubTreeIdentity_GML_Relaxed(SubTreeObject A, SubTreeObject B)
	{
		bool equal = true;

		// Same relaxation as SubTreeIdentity_Relaxed, applied to column 3.
		if (A.SubTree.Length == B.SubTree.Length && (A.nature == B.nature || A.SubTree.Length == 1)) // + relaxation on structure
		{
			for (int i = 0; i<A.SubTree.Length; i++)
			{
				if (A.SubTree[i][3] != B.SubTree[i][3]) // node equality check
				{
					equal = false;
					break;
				}
			}
		}
		else //length difference means different subtrees
		{
			equal = false;
		}
		return equal;
	}

}

}
