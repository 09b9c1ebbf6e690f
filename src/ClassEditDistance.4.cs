/*
 * Computes per-subtree edit costs between two documents, each given as an array of node rows, in
 * three variants. Each variant splits both documents with ClassSubTrees.SubTreeIdentification and
 * charges each "subtree" entry the sum of per-node CostDelete (first document) or CostInsert
 * (second document). It then replaces or scales that cost by matching it against the other
 * document's subtrees and against the other document as a whole, using ContainedInRelation in
 * CIRelationCosts or a CBS-based factor in TOC and TOC_Leaf_Nodes. When EDMapping is set, each
 * costed subtree also records in MostSimilarSubtreeIndexes which of the other side's subtrees
 * reach its final cost, or -1 for the whole document, and is given its SelfIndex. Each variant
 * changes the SubTreeObject instances in place and returns them as a two-element ArrayList: the
 * first document's list, then the second's.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;

namespace XMLSimilarity
{
	public partial class ClassEditDistance
	{
		
		/// <summary>
		/// Costs subtrees by containment only. A multi-node subtree contained in the other
		/// document, or in any multi-node subtree of it, ends at cost 1.0; otherwise it keeps its
		/// summed per-node cost. Single-node subtrees end at 1.0.
		/// </summary>
		private static ArrayList CIRelationCosts(string[][] doc1, string[][] doc2, int CostModel, bool EDMapping) //Compaction-insensitive distance computing module
		{
			// Positions in these lists are the indexes later stored in MostSimilarSubtreeIndexes
			// and SelfIndex, so the lists must not be reordered between here and the return.
			ArrayList SubTrees1=ClassSubTrees.SubTreeIdentification(doc1);
			ArrayList SubTrees2=ClassSubTrees.SubTreeIdentification(doc2);

			double[] SubTreeDeletionCostsPer1=new double[SubTrees1.Count];
			double[] SubTreeDeletionCostsPer2=new double[SubTrees2.Count];

			int i;
			int j;	

			for(i=0;i<SubTrees1.Count;i++)
			{
				// Only entries of nature "subtree" with more than one node are costed here.
				// Single-node ones are fixed near the end of the method, and entries of other
				// natures keep whatever cost identification gave them.
				if((((SubTreeObject)SubTrees1[i]).nature=="subtree")&&(((SubTreeObject)SubTrees1[i]).SubTree.Length>1))
				{
					// The cost adds onto the value already held by the object, one CostDelete per
					// node, so a 3-node subtree adds CostDelete three times.
					for(j=0;j<((SubTreeObject)SubTrees1[i]).SubTree.Length;j++)
					{	
						((SubTreeObject)SubTrees1[i]).cost=((SubTreeObject)SubTrees1[i]).cost+CostDelete();
					}
					SubTreeDeletionCostsPer1[i]=((SubTreeObject)SubTrees1[i]).cost;
					// Containment in the whole other document sets the cost to 1.0. It is recorded
					// as a pair with index -1, which the later filter keeps only when no subtree
					// partner is found.
					if(ContainedInRelation(((SubTreeObject)SubTrees1[i]).SubTree, doc2))
					{
						((SubTreeObject)SubTrees1[i]).cost=1.0;
						// Each entry is a two-slot pair, [partner index, cost]. Partner index -1
						// stands for the whole other document rather than one of its subtrees.
						double[] triplet=new double[2];
						triplet[0]=-1.0;
						triplet[1]=1.0;
						((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Add(triplet);
					}
				}
			}

			// Mirror of the loop above for the second document, charged with CostInsert because
			// its nodes would have to be inserted.
			for(i=0;i<SubTrees2.Count;i++)
			{
				if((((SubTreeObject)SubTrees2[i]).nature=="subtree")&&(((SubTreeObject)SubTrees2[i]).SubTree.Length>1))
				{
					for(j=0;j<((SubTreeObject)SubTrees2[i]).SubTree.Length;j++)
					{	
						((SubTreeObject)SubTrees2[i]).cost=((SubTreeObject)SubTrees2[i]).cost+CostInsert();
					}
					SubTreeDeletionCostsPer2[i]=((SubTreeObject)SubTrees2[i]).cost;
					if(ContainedInRelation(((SubTreeObject)SubTrees2[i]).SubTree, doc1))
					{
						((SubTreeObject)SubTrees2[i]).cost=1.0;
						double[] triplet=new double[2];
						triplet[0]=-1.0;
						triplet[1]=1.0;
						((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Add(triplet);
					}
				}
			}

			if(!EDMapping){
				for(i=0;i<SubTrees1.Count;i++)
				{
					if((((SubTreeObject)SubTrees1[i]).nature=="subtree")&&(((SubTreeObject)SubTrees1[i]).SubTree.Length>1))
					{
						for(j=0;j<SubTrees2.Count;j++)
						{
							if((((SubTreeObject)SubTrees2[j]).nature=="subtree")&&(((SubTreeObject)SubTrees2[j]).SubTree.Length>1))
							{
								// Containment is tested in both directions for every pair. Each
								// hit only assigns 1.0, so the pair order does not matter, and a
								// subtree contained in several partners ends the same way.
								if (ContainedInRelation(((SubTreeObject)SubTrees1[i]).SubTree, ((SubTreeObject)SubTrees2[j]).SubTree))
								{
									((SubTreeObject)SubTrees1[i]).cost=1.0;
								}

								if (ContainedInRelation(((SubTreeObject)SubTrees2[j]).SubTree, ((SubTreeObject)SubTrees1[i]).SubTree))
								{
									((SubTreeObject)SubTrees2[j]).cost=1.0;
								}
							}
						}
					}
				}
			}
				
			else{
				// Same tests as the unmapped branch. Each hit also pushes (partner index, 1.0) to
				// the front of the list, so later finds sit before earlier ones and before any -1
				// document pair.
				for(i=0;i<SubTrees1.Count;i++)
				{
					if((((SubTreeObject)SubTrees1[i]).nature=="subtree")&&(((SubTreeObject)SubTrees1[i]).SubTree.Length>1))
					{
						for(j=0;j<SubTrees2.Count;j++)
						{
							if((((SubTreeObject)SubTrees2[j]).nature=="subtree")&&(((SubTreeObject)SubTrees2[j]).SubTree.Length>1))
							{
								if (ContainedInRelation(((SubTreeObject)SubTrees1[i]).SubTree, ((SubTreeObject)SubTrees2[j]).SubTree))
								{
									((SubTreeObject)SubTrees1[i]).cost=1.0;
										
									double[] triplet=new double[2];
									triplet[0]=j;
									triplet[1]=1.0;
									((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Insert(0, triplet);
									((SubTreeObject)SubTrees1[i]).cost=1.0;
								}

								if (ContainedInRelation(((SubTreeObject)SubTrees2[j]).SubTree, ((SubTreeObject)SubTrees1[i]).SubTree))
								{
									((SubTreeObject)SubTrees2[j]).cost=1.0;
									
									double[] triplet=new double[2];
									triplet[0]=i;
									triplet[1]=1.0;
									((SubTreeObject)SubTrees2[j]).MostSimilarSubtreeIndexes.Insert(0, triplet);
									((SubTreeObject)SubTrees2[j]).cost=1.0;
								}
							}
						}
					}
				}
				// Reduces each list to the partner indexes whose recorded cost equals the final
				// cost. The entries change from double[] pairs to boxed int indexes, so readers
				// must expect ints afterwards. For example, [(5,1.0),(2,1.0),(-1,1.0)] with cost
				// 1.0 becomes [5,2]. The test checks size only, not nature, and empty lists are
				// left untouched.
				for(i=0;i<SubTrees1.Count;i++)
				{	
					if(((SubTreeObject)SubTrees1[i]).SubTree.Length>1&&((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Count>0)
					{
						int count=((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Count;
						ArrayList a =new ArrayList();
						foreach(object o in ((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes)
						{
							// Exact double equality works here because every pair recorded by this
							// method carries 1.0, the same literal assigned as the cost.
							if(((double[])o)[0]>=0&&(((double[])o)[1]==((SubTreeObject)SubTrees1[i]).cost))
							{
								j=(int)((double[])o)[0];
								a.Add(j);
							}
						}
						// If only the whole-document pair is there, the list becomes the single int
						// -1, as in TOC.
						if (a.Count>0)
						{
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.RemoveRange(0,count);
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.AddRange(a);
						}
						else
						{
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Clear();
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Add(-1);
						}
					}
					((SubTreeObject)SubTrees1[i]).SelfIndex=i;
				}
					
				// Same reduction for the second document's subtrees.
				for(i=0;i<SubTrees2.Count;i++)
				{
					if(((SubTreeObject)SubTrees2[i]).SubTree.Length>1&&((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Count>0)
					{
						int count=((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Count;
						ArrayList a =new ArrayList();
						foreach(object o in ((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes)
						{
							if(((double[])o)[0]>=0&&(((double[])o)[1]==((SubTreeObject)SubTrees2[i]).cost))
							{
								j=(int)((double[])o)[0];
								a.Add(j);
							}
						}
						if (a.Count>0)
						{
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.RemoveRange(0,count);
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.AddRange(a);
						}
						else
						{
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Clear();
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Add(-1);
						}
					}
					((SubTreeObject)SubTrees2[i]).SelfIndex=i;
				}
			}

			// Single-node subtrees skip every loop above and receive a flat cost of 1.0, whatever
			// the other document holds.
			for(i=0;i<SubTrees1.Count;i++)
			{
				if((((SubTreeObject)SubTrees1[i]).nature=="subtree")&&(((SubTreeObject)SubTrees1[i]).SubTree.Length==1))
				{
					((SubTreeObject)SubTrees1[i]).cost=1.0;
				}
			}
						
			for(i=0;i<SubTrees2.Count;i++)
			{
				if((((SubTreeObject)SubTrees2[i]).nature=="subtree")&&(((SubTreeObject)SubTrees2[i]).SubTree.Length==1))
				{
					((SubTreeObject)SubTrees2[i]).cost=1.0;
				}
			}

			// Callers read index 0 as the first document's subtrees and index 1 as the second's.
			ArrayList returnArray =new ArrayList();
			returnArray.Add(SubTrees1);
			returnArray.Add(SubTrees2);	
			return returnArray;
		}

		/// <summary>
		/// Compaction-sensitive costing. A multi-node subtree's cost becomes its summed per-node
		/// cost times the smallest factor 1/(1+CBS/larger size) found against any multi-node
		/// subtree of the other document or against that whole document. Single-node subtrees end
		/// at 1.0.
		/// </summary>
		private static ArrayList TOC(string[][] doc1, string[][] doc2, int CostModel, bool EDMapping) //Compaction-sensitive distance computing module
		{
			ArrayList SubTrees1=ClassSubTrees.SubTreeIdentification(doc1);
			ArrayList SubTrees2=ClassSubTrees.SubTreeIdentification(doc2);

			// These arrays are indexed like the subtree lists. Slots for skipped entries stay 0
			// and are only read under the same nature and size test.
			double[] SubTreeDeletionCostsPer1=new double[SubTrees1.Count];
			double[] SubTreeCompactionCostsPer1=new double[SubTrees1.Count];

			double[] SubTreeDeletionCostsPer2=new double[SubTrees2.Count];
			double[] SubTreeCompactionCostsPer2=new double[SubTrees2.Count];

			int i;
			int j;	
			for(i=0;i<SubTrees1.Count;i++)
			{
				if((((SubTreeObject)SubTrees1[i]).nature=="subtree")&&(((SubTreeObject)SubTrees1[i]).SubTree.Length>1))
				{
					for(j=0;j<((SubTreeObject)SubTrees1[i]).SubTree.Length;j++)
					{	
						((SubTreeObject)SubTrees1[i]).cost=((SubTreeObject)SubTrees1[i]).cost+CostDelete();
					}
					SubTreeDeletionCostsPer1[i]=((SubTreeObject)SubTrees1[i]).cost;
					// The factor is 1 when CBS returns 0, which leaves the deletion cost
					// unchanged. A larger CBS result against the same size never gives a larger
					// factor.
					SubTreeCompactionCostsPer1[i]=((SubTreeObject)SubTrees1[i]).cost*(1/(1+CBS(((SubTreeObject)SubTrees1[i]).SubTree, doc2, CostModel)/Math.Max(((SubTreeObject)SubTrees1[i]).SubTree.Length, ((doc2.Length)))));
				}
			}
			

			for(i=0;i<SubTrees2.Count;i++)
			{
				if((((SubTreeObject)SubTrees2[i]).nature=="subtree")&&(((SubTreeObject)SubTrees2[i]).SubTree.Length>1))
				{
					for(j=0;j<((SubTreeObject)SubTrees2[i]).SubTree.Length;j++)
					{	
						((SubTreeObject)SubTrees2[i]).cost=((SubTreeObject)SubTrees2[i]).cost+CostInsert();
					}
					SubTreeDeletionCostsPer2[i]=((SubTreeObject)SubTrees2[i]).cost;
					// For the second document's subtrees, CBS still takes the first-document side
					// as its first argument.
					SubTreeCompactionCostsPer2[i]=((SubTreeObject)SubTrees2[i]).cost*(1/(1+CBS(doc1, ((SubTreeObject)SubTrees2[i]).SubTree, CostModel)/Math.Max(doc1.Length, ((SubTreeObject)SubTrees2[i]).SubTree.Length)));
				}
			}
			// max holds the factor for the current pair. It is reset to 1.0 for each partner.
			double max=1.0;
			if (!EDMapping){
				for(i=0;i<SubTrees1.Count;i++)
				{
					if((((SubTreeObject)SubTrees1[i]).nature=="subtree")&&(((SubTreeObject)SubTrees1[i]).SubTree.Length>1))
					{
						for(j=0;j<SubTrees2.Count;j++)
						{
							max=1.0;
							if((((SubTreeObject)SubTrees2[j]).nature=="subtree")&&(((SubTreeObject)SubTrees2[j]).SubTree.Length>1))
							{
								// One factor per pair scales each side by its own deletion cost.
								// Math.Min against the running cost keeps the smallest product
								// seen over all partners.
								max=1/(1+CBS(((SubTreeObject)SubTrees1[i]).SubTree, ((SubTreeObject)SubTrees2[j]).SubTree, CostModel)/Math.Max(((SubTreeObject)SubTrees1[i]).SubTree.Length, ((SubTreeObject)SubTrees2[j]).SubTree.Length));
								((SubTreeObject)SubTrees1[i]).cost=Math.Min(((SubTreeObject)SubTrees1[i]).cost, SubTreeDeletionCostsPer1[i]*max);
								((SubTreeObject)SubTrees2[j]).cost=Math.Min(((SubTreeObject)SubTrees2[j]).cost, SubTreeDeletionCostsPer2[j]*max);
							}
						}
					}
				}
			
				// After the pairwise pass, the whole-document compaction cost wins if it is lower.
				// The unmapped branch keeps no record of which one won.
				for(i=0;i<SubTrees1.Count;i++)
				{
					if((((SubTreeObject)SubTrees1[i]).nature=="subtree")&&(((SubTreeObject)SubTrees1[i]).SubTree.Length>1))
					{
						((SubTreeObject)SubTrees1[i]).cost=Math.Min(((SubTreeObject)SubTrees1[i]).cost, SubTreeCompactionCostsPer1[i]);
					}
				}
						
				for(i=0;i<SubTrees2.Count;i++)
				{
					if((((SubTreeObject)SubTrees2[i]).nature=="subtree")&&(((SubTreeObject)SubTrees2[i]).SubTree.Length>1))
					{
						((SubTreeObject)SubTrees2[i]).cost=Math.Min(((SubTreeObject)SubTrees2[i]).cost, SubTreeCompactionCostsPer2[i]);
					}
				}
			}
			else{
				for(i=0;i<SubTrees1.Count;i++)
				{
					if((((SubTreeObject)SubTrees1[i]).nature=="subtree")&&(((SubTreeObject)SubTrees1[i]).SubTree.Length>1))
					{
						for(j=0;j<SubTrees2.Count;j++)
						{
							max=1.0;
							if((((SubTreeObject)SubTrees2[j]).nature=="subtree")&&(((SubTreeObject)SubTrees2[j]).SubTree.Length>1))
							{
								max=1/(1+CBS(((SubTreeObject)SubTrees1[i]).SubTree, ((SubTreeObject)SubTrees2[j]).SubTree, CostModel)/Math.Max(((SubTreeObject)SubTrees1[i]).SubTree.Length, ((SubTreeObject)SubTrees2[j]).SubTree.Length));
								// "<=" lets partners that tie at the current minimum accumulate.
								// "max<1" skips partners whose factor is 1, since they would only
								// reproduce the deletion cost. Pairs with higher, now stale costs
								// stay in the list until the reduction below.
								if((SubTreeDeletionCostsPer1[i]*max<=((SubTreeObject)SubTrees1[i]).cost)&&(max<1))
								{		
									double[] triplet=new double[2];
									triplet[0]=j;
									triplet[1]=SubTreeDeletionCostsPer1[i]*max;
									((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Insert(0, triplet);
									((SubTreeObject)SubTrees1[i]).cost=SubTreeDeletionCostsPer1[i]*max;
									// Console trace of the list after each improvement.
									Console.WriteLine("A minimal cost "+((SubTreeObject)SubTrees1[i]).cost);
									foreach(object o in ((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes)
									{
										double[] triple=(double[])o;
										Console.WriteLine(""+triple[0]+" "+triple[1]);
									}
							
								}
						
								if((SubTreeDeletionCostsPer2[j]*max<=((SubTreeObject)SubTrees2[j]).cost)&&(max<1))
								{
									// Prints the second subtree's list before and after the
									// insert.
									Console.WriteLine("before");
									foreach(object o in ((SubTreeObject)SubTrees2[j]).MostSimilarSubtreeIndexes)
									{
										double[] triple=(double[])o;
										Console.WriteLine(""+triple[0]+" "+triple[1]);
									}
									Console.WriteLine("after");
							
									double[] triplet=new double[2];
									triplet[0]=i;
									triplet[1]=SubTreeDeletionCostsPer2[j]*max;
									((SubTreeObject)SubTrees2[j]).MostSimilarSubtreeIndexes.Insert(0, triplet);
									((SubTreeObject)SubTrees2[j]).cost=SubTreeDeletionCostsPer2[j]*max;
									Console.WriteLine("B minimal cost "+((SubTreeObject)SubTrees2[j]).cost);
									foreach(object o in ((SubTreeObject)SubTrees2[j]).MostSimilarSubtreeIndexes)
									{
										double[] triple=(double[])o;
										Console.WriteLine(""+triple[0]+" "+triple[1]);
									}
									
								}
							}
						}
					}
				}
				// Keeps the indexes whose pair cost equals the final cost. The stored value is the
				// same product that was assigned as cost, so tied minima compare equal. For
				// example, inserts of (3,0.8), then (7,0.6), then (1,0.6) give
				// [(1,0.6),(7,0.6),(3,0.8)] with cost 0.6, which reduces to [1,7]. Unlike
				// CIRelationCosts, the list is left unchanged if nothing matches.
				for(i=0;i<SubTrees1.Count;i++)
				{	
					if(((SubTreeObject)SubTrees1[i]).SubTree.Length>1&&((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Count>0)
					{
						int count=((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Count;
						ArrayList a =new ArrayList();
						foreach(object o in ((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes)
						{
							if(((double[])o)[0]>=0&&(((double[])o)[1]==((SubTreeObject)SubTrees1[i]).cost))
							{
								j=(int)((double[])o)[0];
								a.Add(j);
							}
						}
						if (a.Count>0)
						{
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.RemoveRange(0,count);
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.AddRange(a);
						}
					}
					((SubTreeObject)SubTrees1[i]).SelfIndex=i;
					if(((SubTreeObject)SubTrees1[i]).nature=="subtree"&&((SubTreeObject)SubTrees1[i]).SubTree.Length>1)
					{
						// This comparison runs after the reduction and is strict. On a tie, the
						// partner list stays; only a lower whole-document cost replaces the list
						// with the single int -1 and takes that cost.
						if(SubTreeCompactionCostsPer1[i]<((SubTreeObject)SubTrees1[i]).cost)
						{
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Clear();;
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Add((int)-1);
							((SubTreeObject)SubTrees1[i]).cost=SubTreeCompactionCostsPer1[i];
						}
					}
				}
					
				Console.WriteLine("jimbob");
				// Same reduction and compaction check for the second document.
				for(i=0;i<SubTrees2.Count;i++)
				{
					if(((SubTreeObject)SubTrees2[i]).SubTree.Length>1&&((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Count>0)
					{
						int count=((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Count;
						ArrayList a =new ArrayList();
						foreach(object o in ((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes)
						{
							if(((double[])o)[0]>=0&&(((double[])o)[1]==((SubTreeObject)SubTrees2[i]).cost))
							{
								j=(int)((double[])o)[0];
								a.Add(j);
							}
						}
						if (a.Count>0)
						{
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.RemoveRange(0,count);
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.AddRange(a);
						}
					}
					((SubTreeObject)SubTrees2[i]).SelfIndex=i;
					if(((SubTreeObject)SubTrees2[i]).nature=="subtree"&&((SubTreeObject)SubTrees2[i]).SubTree.Length>1)
					{
						if(SubTreeCompactionCostsPer2[i]<((SubTreeObject)SubTrees2[i]).cost)
						{
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Clear();;
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Add((int)-1);
							((SubTreeObject)SubTrees2[i]).cost=SubTreeCompactionCostsPer2[i];
						}
					}
				}
			}
			// Runs last, so single-node subtrees end at 1.0 in both branches.
			foreach(object o in SubTrees1)
			{
				SubTreeObject s=(SubTreeObject)o;
				if(s.nature=="subtree"&&s.SubTree.Length==1)
				{
					s.cost=1.0;
				}
			}
						
			foreach(object o in SubTrees2)
			{
				SubTreeObject s=(SubTreeObject)o;
				if(s.nature=="subtree"&&s.SubTree.Length==1)
				{
					s.cost=1.0;
				}
			}
			// Same return layout as CIRelationCosts.
			ArrayList returnArray =new ArrayList();
			returnArray.Add(SubTrees1);
			returnArray.Add(SubTrees2);	
			return returnArray;
		}

		/// <summary>
		/// Same procedure as TOC, except that every entry of nature "subtree", including
		/// single-node ones, goes through deletion, compaction and pairing. Leaves therefore get
		/// scaled costs instead of a flat 1.0. Every subtree is written to the console before
		/// returning.
		/// </summary>
		private static ArrayList TOC_Leaf_Nodes(string[][] doc1, string[][] doc2, int CostModel, bool EDMapping) //Compaction-sensitive distance computing module
		{
			ArrayList SubTrees1=ClassSubTrees.SubTreeIdentification(doc1);
			ArrayList SubTrees2=ClassSubTrees.SubTreeIdentification(doc2);

			double[] SubTreeDeletionCostsPer1=new double[SubTrees1.Count];
			double[] SubTreeCompactionCostsPer1=new double[SubTrees1.Count];

			double[] SubTreeDeletionCostsPer2=new double[SubTrees2.Count];
			double[] SubTreeCompactionCostsPer2=new double[SubTrees2.Count];

			int i;
			int j;	
			for(i=0;i<SubTrees1.Count;i++)
			{
				// No size condition here, unlike TOC.
				if(((SubTreeObject)SubTrees1[i]).nature=="subtree")
				{
					for(j=0;j<((SubTreeObject)SubTrees1[i]).SubTree.Length;j++)
					{	
						((SubTreeObject)SubTrees1[i]).cost=((SubTreeObject)SubTrees1[i]).cost+CostDelete();
					}
					SubTreeDeletionCostsPer1[i]=((SubTreeObject)SubTrees1[i]).cost;
					SubTreeCompactionCostsPer1[i]=((SubTreeObject)SubTrees1[i]).cost*(1/(1+CBS(((SubTreeObject)SubTrees1[i]).SubTree, doc2, CostModel)/Math.Max(((SubTreeObject)SubTrees1[i]).SubTree.Length, ((doc2.Length)))));
				}
			}
			

			for(i=0;i<SubTrees2.Count;i++)
			{
				if(((SubTreeObject)SubTrees2[i]).nature=="subtree")
				{
					for(j=0;j<((SubTreeObject)SubTrees2[i]).SubTree.Length;j++)
					{	
						((SubTreeObject)SubTrees2[i]).cost=((SubTreeObject)SubTrees2[i]).cost+CostInsert();
					}
					SubTreeDeletionCostsPer2[i]=((SubTreeObject)SubTrees2[i]).cost;
					SubTreeCompactionCostsPer2[i]=((SubTreeObject)SubTrees2[i]).cost*(1/(1+CBS(doc1, ((SubTreeObject)SubTrees2[i]).SubTree, CostModel)/Math.Max(doc1.Length, ((SubTreeObject)SubTrees2[i]).SubTree.Length)));
				}
			}
			double max=1.0;
			if (!EDMapping){
				for(i=0;i<SubTrees1.Count;i++)
				{
					if(((SubTreeObject)SubTrees1[i]).nature=="subtree")
					{
						for(j=0;j<SubTrees2.Count;j++)
						{
							max=1.0;
							if(((SubTreeObject)SubTrees2[j]).nature=="subtree")
							{
								// Pairs can now include single-node subtrees on either side. The
								// factor still divides by the larger of the two node counts.
								max=1/(1+CBS(((SubTreeObject)SubTrees1[i]).SubTree, ((SubTreeObject)SubTrees2[j]).SubTree, CostModel)/Math.Max(((SubTreeObject)SubTrees1[i]).SubTree.Length, ((SubTreeObject)SubTrees2[j]).SubTree.Length));
								((SubTreeObject)SubTrees1[i]).cost=Math.Min(((SubTreeObject)SubTrees1[i]).cost, SubTreeDeletionCostsPer1[i]*max);
								((SubTreeObject)SubTrees2[j]).cost=Math.Min(((SubTreeObject)SubTrees2[j]).cost, SubTreeDeletionCostsPer2[j]*max);
							}
						}
					}
				}
			
				for(i=0;i<SubTrees1.Count;i++)
				{
					if(((SubTreeObject)SubTrees1[i]).nature=="subtree")
					{
						((SubTreeObject)SubTrees1[i]).cost=Math.Min(((SubTreeObject)SubTrees1[i]).cost, SubTreeCompactionCostsPer1[i]);
					}
				}
						
				for(i=0;i<SubTrees2.Count;i++)
				{
					if(((SubTreeObject)SubTrees2[i]).nature=="subtree")
					{
						((SubTreeObject)SubTrees2[i]).cost=Math.Min(((SubTreeObject)SubTrees2[i]).cost, SubTreeCompactionCostsPer2[i]);
					}
				}
			}
			else{
				for(i=0;i<SubTrees1.Count;i++)
				{
					if(((SubTreeObject)SubTrees1[i]).nature=="subtree")
					{
						for(j=0;j<SubTrees2.Count;j++)
						{
							max=1.0;
							if(((SubTreeObject)SubTrees2[j]).nature=="subtree")
							{
								max=1/(1+CBS(((SubTreeObject)SubTrees1[i]).SubTree, ((SubTreeObject)SubTrees2[j]).SubTree, CostModel)/Math.Max(((SubTreeObject)SubTrees1[i]).SubTree.Length, ((SubTreeObject)SubTrees2[j]).SubTree.Length));
								// Same tie and factor rules as in TOC.
								if((SubTreeDeletionCostsPer1[i]*max<=((SubTreeObject)SubTrees1[i]).cost)&&(max<1))
								{		
									double[] triplet=new double[2];
									triplet[0]=j;
									triplet[1]=SubTreeDeletionCostsPer1[i]*max;
									((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Insert(0, triplet);
									((SubTreeObject)SubTrees1[i]).cost=SubTreeDeletionCostsPer1[i]*max;
							
								}
						
								if((SubTreeDeletionCostsPer2[j]*max<=((SubTreeObject)SubTrees2[j]).cost)&&(max<1))
								{
									double[] triplet=new double[2];
									triplet[0]=i;
									triplet[1]=SubTreeDeletionCostsPer2[j]*max;
									((SubTreeObject)SubTrees2[j]).MostSimilarSubtreeIndexes.Insert(0, triplet);
									((SubTreeObject)SubTrees2[j]).cost=SubTreeDeletionCostsPer2[j]*max;
								}
							}
						}
					}
				}
				for(i=0;i<SubTrees1.Count;i++)
				{	
					// Only a non-empty list is required before reducing. Nature and size are not
					// checked.
					if(((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Count>0)
					{
						int count=((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Count;
						ArrayList a =new ArrayList();
						foreach(object o in ((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes)
						{
							if(((double[])o)[0]>=0&&(((double[])o)[1]==((SubTreeObject)SubTrees1[i]).cost))
							{
								j=(int)((double[])o)[0];
								a.Add(j);
							}
						}
						if (a.Count>0)
						{
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.RemoveRange(0,count);
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.AddRange(a);
						}
					}
					((SubTreeObject)SubTrees1[i]).SelfIndex=i;
					if(((SubTreeObject)SubTrees1[i]).nature=="subtree")
					{
						if(SubTreeCompactionCostsPer1[i]<((SubTreeObject)SubTrees1[i]).cost)
						{
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Clear();;
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Add((int)-1);
							((SubTreeObject)SubTrees1[i]).cost=SubTreeCompactionCostsPer1[i];
						}
					}
				}
					
				for(i=0;i<SubTrees2.Count;i++)
				{
					if(((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Count>0)
					{
						int count=((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Count;
						ArrayList a =new ArrayList();
						foreach(object o in ((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes)
						{
							if(((double[])o)[0]>=0&&(((double[])o)[1]==((SubTreeObject)SubTrees2[i]).cost))
							{
								j=(int)((double[])o)[0];
								a.Add(j);
							}
						}
						if (a.Count>0)
						{
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.RemoveRange(0,count);
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.AddRange(a);
						}
					}
					((SubTreeObject)SubTrees2[i]).SelfIndex=i;
					if(((SubTreeObject)SubTrees2[i]).nature=="subtree")
					{
						if(SubTreeCompactionCostsPer2[i]<((SubTreeObject)SubTrees2[i]).cost)
						{
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Clear();;
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Add((int)-1);
							((SubTreeObject)SubTrees2[i]).cost=SubTreeCompactionCostsPer2[i];
						}
					}
				}
			}
			
			// Diagnostic dump: for each subtree, its position, nature, level, node count, final
			// cost and the first two fields of every node. This needs each node row to have at
			// least two fields. Numbering restarts for the second list.
			int index=0;
			foreach(object o in SubTrees1)
			{
				SubTreeObject s=(SubTreeObject)o;
				Console.WriteLine("Subtree n# "+index+", is of nature "+s.nature+", is of level "+s.level+", of cardinality "+s.SubTree.Length+", of cost "+s.cost+", and consists of the following nodes :");
				for(i=0;i<s.SubTree.Length;i++)
				{
					Console.Write(s.SubTree[i][0].ToString()+" "+s.SubTree[i][1].ToString()+", ");
				}
				Console.WriteLine("");
				index++;
			}
			index=0;
			foreach(object o in SubTrees2)
			{
				SubTreeObject s=(SubTreeObject)o;
				Console.WriteLine("Subtree n# "+index+", is of nature "+s.nature+", is of level "+s.level+", of cardinality "+s.SubTree.Length+", of cost "+s.cost+", and consists of the following nodes :");
				for(i=0;i<s.SubTree.Length;i++)
				{
					Console.Write(s.SubTree[i][0].ToString()+" "+s.SubTree[i][1].ToString()+", ");
				}
				Console.WriteLine("");
				index++;
			}
			// Same return layout as the other two variants.
			ArrayList returnArray =new ArrayList();
			returnArray.Add(SubTrees1);
			returnArray.Add(SubTrees2);	
			return returnArray;
		}
	}
}
