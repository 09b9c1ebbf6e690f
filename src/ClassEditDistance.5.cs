/*
 * Computes edit-distance costs for deleting or inserting whole subtrees of two documents,
 * discounted by how semantically similar each subtree is to the other side. Each method splits
 * both inputs into SubTreeObject lists. It sums per-node delete costs (first input) or insert
 * costs (second input) into each subtree's cost, then lowers that cost by a factor
 * 1/(1+resemblance). The resemblance is measured against the whole other document and against each
 * subtree on the other side. With EDMapping set, MostSimilarSubtreeIndexes records which opposite
 * subtrees gave the lowest cost, or -1 when the whole-document comparison won. Both methods change
 * the SubTreeObject instances in place and return them as a two-element ArrayList: the XML method
 * blends CBS and SemanticResemblanceBetweenSubTrees with depth weighting, the DTD method uses SDS
 * with no depth weighting.
 */
using System;
using System.Collections;

namespace XMLSimilarity
{
	public partial class ClassEditDistance
	{
		/// <summary>
		/// alpha selects the resemblance measure. At exactly 0 only
		/// SemanticResemblanceBetweenSubTrees is used, and at exactly 1 only CBS divided by the
		/// larger node count. Any other value mixes them as alpha*CBS + (1-alpha)*semantic. Entries
		/// whose nature is not "subtree" get no cost changes.
		/// </summary>
		private static ArrayList TOC_Leaf_Nodes_SubtreeSemantics(string[][] doc1,string[][] doc2, int CostModel, double alpha, bool EDMapping)
		{
			// Each list holds SubTreeObject entries; every cost pass below skips entries whose
			// nature is not "subtree".
			ArrayList SubTreess1 = ClassSubTrees.SubTreeIdentification(doc1);
			ArrayList SubTreess2 = ClassSubTrees.SubTreeIdentification(doc2);

			// Arrays indexed like the subtree lists. _original_Costs keep the raw summed delete or
			// insert cost, the base of every pairwise discount. _Costs keep that cost discounted
			// against the whole other document. Entries for non-subtree items stay 0.
			double[] SubTreess1_original_Costs = new double[SubTreess1.Count];
			double[] SubTreess1_Costs = new double[SubTreess1.Count];

			double[] SubTreess2_original_Costs = new double[SubTreess2.Count];
			double[] SubTreess2_Costs = new double[SubTreess2.Count];

			///////////first substitute each subtree node with NodeType and Css semantics equal to 1
			///////////then alter the substitution cost by considering the depth of the subtree whose 
			///////////root contains the node which we want to substitute
			//Gathering Original Costs in XML 1 -> from subtrees to each other
			int i=0;
			// Delete costs are added onto whatever cost the SubTreeObject already carries, one
			// CostDelete() per element of SubTree.
			for( ; i<SubTreess1.Count; i++)
			{
				if(((SubTreeObject)SubTreess1[i]).nature=="subtree")
				{
					//Gather Delete costs
					for (int k = 0;k < ((SubTreeObject)SubTreess1[i]).SubTree.Length;k++)
					{
						((SubTreeObject)SubTreess1[i]).cost = ((SubTreeObject)SubTreess1[i]).cost + ClassEditDistance.CostDelete();
					}

					
					///save the cost we truelly paid!
					SubTreess1_original_Costs[i] = ((SubTreeObject)SubTreess1[i]).cost;
					
					if(alpha == 0)
					{
						// Depth factor 1/(1+level): a subtree at level 0 keeps its full cost, at
						// level 1 half and at level 3 a quarter, so deeper subtrees become cheaper
						// to delete.
						double depthAlter1 = (1/(1+Convert.ToDouble(((SubTreeObject)SubTreess1[i]).level)));
						// The subtree is compared at its own level against the whole of doc2,
						// which is passed at level 0.
						double similarity = SemanticResemblanceBetweenSubTrees(((SubTreeObject)SubTreess1[i]).SubTree, ((SubTreeObject)SubTreess1[i]).level,doc2,0);
						SubTreess1_Costs[i] = ((SubTreeObject)SubTreess1[i]).cost*(1/(1+(1-alpha)*similarity))*depthAlter1;
					}
					else if(alpha == 1)
					{
						 // CBS is divided by the larger of the subtree's and doc2's lengths; no
						 // depth factor applies in this branch.
						 double resemblanceMdirectionBoundingSemantics = CBS(((SubTreeObject)SubTreess1[i]).SubTree, doc2, CostModel)/Math.Max(((SubTreeObject)SubTreess1[i]).SubTree.Length, doc2.Length);
						 SubTreess1_Costs[i] = ((SubTreeObject)SubTreess1[i]).cost*(1/(1+alpha*resemblanceMdirectionBoundingSemantics));
					}
					else
					{ ///alpha<1 && alpha>0
						double depthAlter_2 = (1/(1+Convert.ToDouble(((SubTreeObject)SubTreess1[i]).level)));
						// Pulls the depth factor toward 1 as alpha grows. At level 1 (d=0.5) with
						// alpha=0.5 it becomes (0.5+0.5)/(1+0.25)=0.8. The same formula gives d at
						// alpha=0 and exactly 1 at alpha=1, which matches the two pure branches.
						depthAlter_2 = (alpha + depthAlter_2) / (1+alpha*depthAlter_2);
						double resemblanceMdirectionBoundingSemantics = CBS(((SubTreeObject)SubTreess1[i]).SubTree, doc2, CostModel)/Math.Max(((SubTreeObject)SubTreess1[i]).SubTree.Length, doc2.Length);
						double similarity = SemanticResemblanceBetweenSubTrees(((SubTreeObject)SubTreess1[i]).SubTree, ((SubTreeObject)SubTreess1[i]).level,doc2,0);
						// Worked example: raw cost 3, CBS ratio 0.4, semantic 0.6, alpha 0.5 and
						// the 0.8 factor above give 3*1/(1+0.2+0.3)*0.8 = 1.6.
						SubTreess1_Costs[i] = ((SubTreeObject)SubTreess1[i]).cost*(1/(1+alpha*resemblanceMdirectionBoundingSemantics + (1-alpha)*similarity))*depthAlter_2;
					}

				}
			}

			//Gathering Original Costs from subtrees in XML 2 to XML 1
			i=0;
			// Mirror of the doc1 pass: insert costs for doc2's subtrees, compared against doc1 as
			// a whole at level 0. Arguments are swapped so doc1 is always passed first.
			for( ; i<SubTreess2.Count; i++)
			{
				if(((SubTreeObject)SubTreess2[i]).nature=="subtree")
				{
					//Gather Insert costs
					for (int k = 0;k < ((SubTreeObject)SubTreess2[i]).SubTree.Length;k++)
					{
						((SubTreeObject)SubTreess2[i]).cost = ((SubTreeObject)SubTreess2[i]).cost + ClassEditDistance.CostInsert();
					}
					
					
					///save the cost we truelly paid for substitution without any alteration!
					SubTreess2_original_Costs[i] = ((SubTreeObject)SubTreess2[i]).cost;
					
					if(alpha == 0)
					{
						double depthAlter2 = (1/(1+Convert.ToDouble(((SubTreeObject)SubTreess2[i]).level)));
						double similarity = SemanticResemblanceBetweenSubTrees(doc1,0, ((SubTreeObject)SubTreess2[i]).SubTree, ((SubTreeObject)SubTreess2[i]).level);
                        SubTreess2_Costs[i] = ((SubTreeObject)SubTreess2[i]).cost*(1/(1+(1-alpha)*similarity))*depthAlter2;
					}
					else if(alpha == 1)
					{
						double resemblanceMdirectionBoundingSemantics = CBS(doc1, ((SubTreeObject)SubTreess2[i]).SubTree, CostModel)/Math.Max(doc1.Length, ((SubTreeObject)SubTreess2[i]).SubTree.Length);
						SubTreess2_Costs[i] =  ((SubTreeObject)SubTreess2[i]).cost*(1/(1+alpha*resemblanceMdirectionBoundingSemantics));
					}
					else
					{ ///alpha<1 && alpha>0
						double depthAlter_2 = (1/(1+Convert.ToDouble(((SubTreeObject)SubTreess2[i]).level)));
						depthAlter_2 = (alpha + depthAlter_2) / (1+alpha*depthAlter_2);
						double resemblanceMdirectionBoundingSemantics = CBS(doc1, ((SubTreeObject)SubTreess2[i]).SubTree, CostModel)/Math.Max(doc1.Length, ((SubTreeObject)SubTreess2[i]).SubTree.Length);
				
						double semantic = SemanticResemblanceBetweenSubTrees(doc1, 0,((SubTreeObject)SubTreess2[i]).SubTree, ((SubTreeObject)SubTreess2[i]).level);

						SubTreess2_Costs[i] = ((SubTreeObject)SubTreess2[i]).cost*(1/(1+alpha*resemblanceMdirectionBoundingSemantics + (1-alpha)*semantic))*depthAlter_2;
					}

				}
			}

			/////the Semantic_∂istance of two subtrees will be the lowest combine cost of the two subtrees
			if(!EDMapping)
			{
				// Without mapping, each subtree's cost drops to the cheapest discount found
				// against any opposite subtree, and no record is kept of which one that was. Costs
				// here still hold the raw sums, so the whole-document discount is applied in a
				// later pass.
				for(i=0; i<SubTreess1.Count; i++)
				{
					if(((SubTreeObject)SubTreess1[i]).nature=="subtree")
					{
						for(int j=0; j<SubTreess2.Count; j++)
						{
							double similarity = 1;
							if(((SubTreeObject)SubTreess2[j]).nature=="subtree")
							{	
								// Same alpha selection as above, but both sides are real subtrees
								// with their own levels. The result is turned straight into the
								// factor 1/(1+resemblance).
								if(alpha == 0)
								{
									similarity = SemanticResemblanceBetweenSubTrees(((SubTreeObject)SubTreess1[i]).SubTree, ((SubTreeObject)SubTreess1[i]).level,((SubTreeObject)SubTreess2[j]).SubTree, ((SubTreeObject)SubTreess2[j]).level);
									similarity =  1/(1+(1-alpha)*similarity);
								}
								else if(alpha==1)
								{
									// Writes a fixed marker line to standard output each time this
									// branch runs for a pair.
									System.Console.WriteLine("jimmmboooobbbb");
									double resemblanceMdirectionBoundingSemantics = CBS(((SubTreeObject)SubTreess1[i]).SubTree, ((SubTreeObject)SubTreess2[j]).SubTree, CostModel)/Math.Max(((SubTreeObject)SubTreess1[i]).SubTree.Length, ((SubTreeObject)SubTreess2[j]).SubTree.Length);
									similarity = 1/(1+alpha*resemblanceMdirectionBoundingSemantics);
								}
								////////0<alpha<1
								else
								{
									double resemblanceMdirectionBoundingSemantics = CBS(((SubTreeObject)SubTreess1[i]).SubTree, ((SubTreeObject)SubTreess2[j]).SubTree, CostModel)/Math.Max(((SubTreeObject)SubTreess1[i]).SubTree.Length, ((SubTreeObject)SubTreess2[j]).SubTree.Length);
									similarity = SemanticResemblanceBetweenSubTrees(((SubTreeObject)SubTreess1[i]).SubTree, ((SubTreeObject)SubTreess1[i]).level,((SubTreeObject)SubTreess2[j]).SubTree, ((SubTreeObject)SubTreess2[j]).level);
									similarity = 1/(1 + (alpha*resemblanceMdirectionBoundingSemantics + (1-alpha)*similarity));
								}

								// Each side gets a depth factor from its own level, so the same
								// pair's similarity factor can discount the two subtrees by
								// different amounts.
								double depthAlter1 = (1/(1+Convert.ToDouble(((SubTreeObject)SubTreess1[i]).level)));
								depthAlter1 = (alpha + depthAlter1 ) / (1+alpha*depthAlter1 );
								double depthAlter2 = (1/(1+Convert.ToDouble(((SubTreeObject)SubTreess2[j]).level)));
								depthAlter2 = (alpha + depthAlter2 ) / (1+alpha*depthAlter2 );

								((SubTreeObject)SubTreess1[i]).cost = Math.Min(((SubTreeObject)SubTreess1[i]).cost, SubTreess1_original_Costs[i]*similarity*depthAlter1);
								((SubTreeObject)SubTreess2[j]).cost = Math.Min(((SubTreeObject)SubTreess2[j]).cost, SubTreess2_original_Costs[j]*similarity*depthAlter2);
							}
						}
					}
				}

				// The whole-document discount now competes with the best pairwise one, and the
				// smaller cost is kept.
				for(i=0; i<SubTreess1.Count; i++)
				{
					if(((SubTreeObject)SubTreess1[i]).nature=="subtree")
					{
						((SubTreeObject)SubTreess1[i]).cost = Math.Min(((SubTreeObject)SubTreess1[i]).cost, SubTreess1_Costs[i]);
					}
				}


				for(i=0; i<SubTreess2.Count; i++)
				{
					if(((SubTreeObject)SubTreess2[i]).nature=="subtree")
					{
						((SubTreeObject)SubTreess2[i]).cost = Math.Min(((SubTreeObject)SubTreess2[i]).cost, SubTreess2_Costs[i]);
					}
				}

			}
            /////the minimum cost will determine the lowest resemblace of two subtrees
			else ////return the indexes from and to where trees best match
			{
				// With mapping, a pair that does not raise a subtree's current cost is pushed to
				// the front of MostSimilarSubtreeIndexes as {opposite index, cost}. The list
				// therefore holds a history of non-increasing costs, newest first.
				for(i=0; i<SubTreess1.Count; i++)
				{
					if(((SubTreeObject)SubTreess1[i]).nature=="subtree")
					{
						for(int j=0; j<SubTreess2.Count; j++)
						{
							double similarity = 1;
							if(((SubTreeObject)SubTreess2[j]).nature=="subtree")
							{
								if(alpha == 0)
								{
									similarity = SemanticResemblanceBetweenSubTrees(((SubTreeObject)SubTreess1[i]).SubTree, ((SubTreeObject)SubTreess1[i]).level,((SubTreeObject)SubTreess2[j]).SubTree, ((SubTreeObject)SubTreess2[j]).level);
									similarity =  (1/(1+(1-alpha)*similarity));
								}
								else if(alpha==1)
								{
									System.Console.WriteLine("jimmmboooobbbb 22");
									double resemblanceMdirectionBoundingSemantics = CBS(((SubTreeObject)SubTreess1[i]).SubTree, ((SubTreeObject)SubTreess2[j]).SubTree, CostModel)/Math.Max(((SubTreeObject)SubTreess1[i]).SubTree.Length, ((SubTreeObject)SubTreess2[j]).SubTree.Length);
									similarity = 1/(1+alpha*resemblanceMdirectionBoundingSemantics);
								}
									////////0<alpha<1
								else
								{
									double resemblanceMdirectionBoundingSemantics = CBS(((SubTreeObject)SubTreess1[i]).SubTree, ((SubTreeObject)SubTreess2[j]).SubTree, CostModel)/Math.Max(((SubTreeObject)SubTreess1[i]).SubTree.Length, ((SubTreeObject)SubTreess2[j]).SubTree.Length);
									double semantics = SemanticResemblanceBetweenSubTrees(((SubTreeObject)SubTreess1[i]).SubTree, ((SubTreeObject)SubTreess1[i]).level,((SubTreeObject)SubTreess2[j]).SubTree, ((SubTreeObject)SubTreess2[j]).level);
									similarity = (1/(1 + (alpha*resemblanceMdirectionBoundingSemantics + (1-alpha)*semantics)));
								}

								double depthAlter1 = (1/(1+Convert.ToDouble(((SubTreeObject)SubTreess1[i]).level)));
								depthAlter1 = (alpha + depthAlter1 ) / (1+alpha*depthAlter1 );
								double depthAlter2 = (1/(1+Convert.ToDouble(((SubTreeObject)SubTreess2[j]).level)));
								depthAlter2 = (alpha + depthAlter2 ) / (1+alpha*depthAlter2 );

								// The <= keeps ties, so several opposite subtrees with the same
								// lowest cost can all survive the filtering below. The
								// similarity<1 test skips pairs whose factor gives no discount.
								if(SubTreess1_original_Costs[i]*similarity*depthAlter1<=((SubTreeObject)SubTreess1[i]).cost && similarity<1)
								{ 
									double[] candidateForBestMatch = new double[2];
									candidateForBestMatch[0] = j;
									candidateForBestMatch[1] = SubTreess1_original_Costs[i]*similarity*depthAlter1;
									((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes.Insert(0, candidateForBestMatch);
									((SubTreeObject)SubTreess1[i]).cost = SubTreess1_original_Costs[i]*similarity*depthAlter1;

								}
								
								// For doc2's subtree the stored index points back into SubTreess1,
								// so the list for j gathers candidates across every doc1 subtree.
								if(SubTreess2_original_Costs[j]*similarity*depthAlter2<=((SubTreeObject)SubTreess2[j]).cost && similarity<1)
								{ 
									double[] candidateForBestMatch = new double[2];
									candidateForBestMatch[0] = i;
									candidateForBestMatch[1] = SubTreess2_original_Costs[j]*similarity*depthAlter2;
									((SubTreeObject)SubTreess2[j]).MostSimilarSubtreeIndexes.Insert(0, candidateForBestMatch);
									((SubTreeObject)SubTreess2[j]).cost = SubTreess2_original_Costs[j]*similarity*depthAlter2;
								}

							}
						}
					}
				}

				// Reduces each history list to its winners. Earlier, costlier entries pushed
				// before a better match was found drop out.
				for(i=0; i<SubTreess1.Count; i++)
				{
					if(((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes.Count>0)
					{
						int numOfLowestCostIndexes = ((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes.Count;
						ArrayList allBestMatchCandidateIndexes = new ArrayList();

						foreach(double[] indexArray in ((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes)
						{
							// Keeps only pairs whose stored cost equals the subtree's final cost,
							// so every tied best match is kept.
							if(indexArray[0] >= 0  && indexArray[1] == ((SubTreeObject)SubTreess1[i]).cost )
							{
								int receivedItem = (int)indexArray[0];
								allBestMatchCandidateIndexes.Add(receivedItem);
							}
						}

						// Replacing the whole list changes its elements from double[] pairs to int
						// indexes. When nothing matches, the pairs are left as they were.
						if(allBestMatchCandidateIndexes.Count > 0)
						{

							((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes.RemoveRange(0, numOfLowestCostIndexes);
							((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes.AddRange(allBestMatchCandidateIndexes);

						}
					}

					((SubTreeObject)SubTreess1[i]).SelfIndex = i;

					// SelfIndex was just set for every entry, subtree or not, to its position in
					// the list. If the whole-document discount is strictly cheaper than the best
					// pairwise match, the mapping becomes the single entry -1 and that cost is
					// used. On a tie the pairwise matches stay.
					if(((SubTreeObject)SubTreess1[i]).nature=="subtree")
					{
						if(SubTreess1_Costs[i] < ((SubTreeObject)SubTreess1[i]).cost)
						{
							((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes.Clear();
							((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes.Add(-1);
							((SubTreeObject)SubTreess1[i]).cost = SubTreess1_Costs[i];
						}
					}
				}


				// Same filtering and -1 fallback for doc2's subtrees, whose recorded indexes point
				// into SubTreess1.
				for(i=0; i<SubTreess2.Count; i++)
				{
					if(((SubTreeObject)SubTreess2[i]).MostSimilarSubtreeIndexes.Count>0)
					{
						int numOfLowestCostIndexes = ((SubTreeObject)SubTreess2[i]).MostSimilarSubtreeIndexes.Count;
						ArrayList allBestMatchCandidateIndexes = new ArrayList();

						foreach(double[] indexArray in ((SubTreeObject)SubTreess2[i]).MostSimilarSubtreeIndexes)
						{
							if(indexArray[0] >= 0  && indexArray[1] == ((SubTreeObject)SubTreess2[i]).cost )
							{
								int receivedItem = (int)indexArray[0];
								allBestMatchCandidateIndexes.Add(receivedItem);
							}
						}

						if(allBestMatchCandidateIndexes.Count > 0)
						{
							((SubTreeObject)SubTreess2[i]).MostSimilarSubtreeIndexes.RemoveRange(0, numOfLowestCostIndexes);
							((SubTreeObject)SubTreess2[i]).MostSimilarSubtreeIndexes.AddRange(allBestMatchCandidateIndexes);
						}

					}

					((SubTreeObject)SubTreess2[i]).SelfIndex = i;

					if(((SubTreeObject)SubTreess2[i]).nature=="subtree")
					{
						if(SubTreess2_Costs[i] < ((SubTreeObject)SubTreess2[i]).cost)
						{
							((SubTreeObject)SubTreess2[i]).MostSimilarSubtreeIndexes.Clear();
							((SubTreeObject)SubTreess2[i]).MostSimilarSubtreeIndexes.Add(-1);
							((SubTreeObject)SubTreess2[i]).cost = SubTreess2_Costs[i];
						}
					}

				}

			}

			// Element 0 is doc1's mutated subtree list and element 1 is doc2's.
			ArrayList twoSubTreess = new ArrayList();
			twoSubTreess.Add(SubTreess1);
			twoSubTreess.Add(SubTreess2);
			return twoSubTreess;
		}


		/// <summary>
		/// Returns the Edit Distances for SubTrees Obtained from DTDs. 
		/// DTD1 and DTD2 must be of CompactForm (Three Dimensions)
		/// P-Elements and CMP sequences are taken into account in comparison
		/// </summary>
		public static ArrayList TOC_Leaf_Nodes_DTDSubTrees(string[][] DTD1, string[][] DTD2, int CostModel, double[] MatcherParameters, bool EDMapping)
		{
			// Compact DTD input is split with SubTreeIdentification_CompactDTD. Every depth factor
			// here is fixed at 1, so level only reaches SDS.
			ArrayList SubTreess1 = ClassSubTrees.SubTreeIdentification_CompactDTD(DTD1);
			ArrayList SubTreess2 = ClassSubTrees.SubTreeIdentification_CompactDTD(DTD2);
			double[] SubTreess1_original_Costs = new double[SubTreess1.Count];
			double[] SubTreess1_Costs = new double[SubTreess1.Count];
			double[] SubTreess2_original_Costs = new double[SubTreess2.Count];
			double[] SubTreess2_Costs = new double[SubTreess2.Count];

			int i=0;
			for( ; i<SubTreess1.Count; i++)
			{
				if(((SubTreeObject)SubTreess1[i]).nature=="subtree")
				{
					//Gather Delete costs
					for (int k = 0;k < ((SubTreeObject)SubTreess1[i]).SubTree.Length;k++)
					{
						((SubTreeObject)SubTreess1[i]).cost = ((SubTreeObject)SubTreess1[i]).cost + ClassEditDistance.CostDelete();
					}
					
					
					/////save the cost we truelly paid!
					SubTreess1_original_Costs[i] = ((SubTreeObject)SubTreess1[i]).cost;
					double depthAlter1 = 1;
					// SDS compares the subtree at its level against the whole of DTD2 at level 0
					// using MatcherParameters. A score of 1 halves the cost, and 0 leaves it
					// unchanged.
					double resemblanceMdirectionBoundingSemantics = SDS(((SubTreeObject)SubTreess1[i]).SubTree, ((SubTreeObject)SubTreess1[i]).level ,DTD2, 0, MatcherParameters);
					// Unlike the XML method, the discounted cost is written into cost at once, so
					// the pairwise passes start from it rather than from the raw sum.
					SubTreess1_Costs[i] =  ((SubTreeObject)SubTreess1[i]).cost*(1/(1+resemblanceMdirectionBoundingSemantics))*depthAlter1;
					((SubTreeObject)SubTreess1[i]).cost = SubTreess1_Costs[i];
				}
			}

			i=0;
			// Insert-cost mirror for DTD2, with DTD1 as a whole passed first at level 0.
			for(; i<SubTreess2.Count; i++)
			{
				if(((SubTreeObject)SubTreess2[i]).nature=="subtree")
				{
					//Gather Insert costs
					for (int k = 0;k < ((SubTreeObject)SubTreess2[i]).SubTree.Length;k++)
					{
						((SubTreeObject)SubTreess2[i]).cost = ((SubTreeObject)SubTreess2[i]).cost + ClassEditDistance.CostInsert();
					}
					
					
					////save the cost we truelly paid!
					SubTreess2_original_Costs[i] = ((SubTreeObject)SubTreess2[i]).cost;
					double depthAlter2 = 1;
					double resemblanceMdirectionBoundingSemantics = SDS(DTD1, 0, ((SubTreeObject)SubTreess2[i]).SubTree, ((SubTreeObject)SubTreess2[i]).level,MatcherParameters);
					SubTreess2_Costs[i] =  ((SubTreeObject)SubTreess2[i]).cost*(1/(1+resemblanceMdirectionBoundingSemantics))*depthAlter2;
					((SubTreeObject)SubTreess2[i]).cost = SubTreess2_Costs[i];
				}
			}

			

			/////the Semantic_∂istance of two subtrees will be the lowest combine cost of the two subtrees
			if(!EDMapping)
			{
				// Without mapping, each side's cost falls to the minimum of its whole-DTD discount
				// and every pairwise discount. No extra pass is needed because the whole-DTD value
				// is already the starting cost.
				for(i=0; i<SubTreess1.Count; i++)
				{
					if(((SubTreeObject)SubTreess1[i]).nature=="subtree")
					{
						for(int j=0; j<SubTreess2.Count; j++)
						{
							double resemblanceMdirectionBoundingSemantics = 1;
							if(((SubTreeObject)SubTreess2[j]).nature=="subtree")
							{	
								// The factor 1/(1+SDS) is shared by both sides of the pair and
								// applied to each side's own raw sum.
								resemblanceMdirectionBoundingSemantics = 1/(1+SDS(((SubTreeObject)SubTreess1[i]).SubTree, ((SubTreeObject)SubTreess1[i]).level, ((SubTreeObject)SubTreess2[j]).SubTree, ((SubTreeObject)SubTreess2[j]).level,MatcherParameters));

								double depthAlter1 = 1;
								double depthAlter2 = 1;

								((SubTreeObject)SubTreess1[i]).cost = Math.Min(((SubTreeObject)SubTreess1[i]).cost, SubTreess1_original_Costs[i]*resemblanceMdirectionBoundingSemantics*depthAlter1);
								((SubTreeObject)SubTreess2[j]).cost = Math.Min(((SubTreeObject)SubTreess2[j]).cost, SubTreess2_original_Costs[j]*resemblanceMdirectionBoundingSemantics*depthAlter2);
							}
						}
					}
				}
			}
			///// the minimum cost will determine the lowest resemblace of two subtrees
			/////return the indexes from and to where trees best match
			else
			{
				for(i=0; i<SubTreess1.Count; i++)
				{
					if(((SubTreeObject)SubTreess1[i]).nature=="subtree")
					{
						for(int j=0; j<SubTreess2.Count; j++)
						{
							double resemblanceMdirectionBoundingSemantics = 1;
							if(((SubTreeObject)SubTreess2[j]).nature=="subtree")
							{

								resemblanceMdirectionBoundingSemantics = 1/(1+SDS(((SubTreeObject)SubTreess1[i]).SubTree, ((SubTreeObject)SubTreess1[i]).level, ((SubTreeObject)SubTreess2[j]).SubTree, ((SubTreeObject)SubTreess2[j]).level,MatcherParameters));

								double depthAlter1 = 1;
								double depthAlter2 = 1;

								// Because cost starts at the whole-DTD discount, a pair is
								// recorded only when it is at least as cheap as that discount and
								// its factor is below 1.
								if(SubTreess1_original_Costs[i]*resemblanceMdirectionBoundingSemantics*depthAlter1<=((SubTreeObject)SubTreess1[i]).cost && resemblanceMdirectionBoundingSemantics<1)
								{ 
									double[] candidateForBestMatch = new double[2];
									candidateForBestMatch[0] = j;
									candidateForBestMatch[1] = SubTreess1_original_Costs[i]*resemblanceMdirectionBoundingSemantics*depthAlter1;
									((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes.Insert(0, candidateForBestMatch);
									((SubTreeObject)SubTreess1[i]).cost = SubTreess1_original_Costs[i]*resemblanceMdirectionBoundingSemantics*depthAlter1;
								}
								
								if(SubTreess2_original_Costs[j]*resemblanceMdirectionBoundingSemantics*depthAlter2<=((SubTreeObject)SubTreess2[j]).cost && resemblanceMdirectionBoundingSemantics<1)
								{ 
									double[] candidateForBestMatch = new double[2];
									candidateForBestMatch[0] = i;
									candidateForBestMatch[1] = SubTreess2_original_Costs[j]*resemblanceMdirectionBoundingSemantics*depthAlter2;
									((SubTreeObject)SubTreess2[j]).MostSimilarSubtreeIndexes.Insert(0, candidateForBestMatch);
									((SubTreeObject)SubTreess2[j]).cost = SubTreess2_original_Costs[j]*resemblanceMdirectionBoundingSemantics*depthAlter2;
								}
							}
						}
					}
				}

				// Same reduction as in the XML method: keep the int indexes whose recorded cost
				// equals the final cost, then set SelfIndex.
				for(i=0; i<SubTreess1.Count; i++)
				{
					if(((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes.Count>0)
					{
						int numOfLowestCostIndexes = ((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes.Count;
						ArrayList allBestMatchCandidateIndexes = new ArrayList();

						foreach(double[] indexArray in ((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes)
						{
							if(indexArray[0] >= 0  && indexArray[1] == ((SubTreeObject)SubTreess1[i]).cost )
							{
								int receivedItem = (int)indexArray[0];
								allBestMatchCandidateIndexes.Add(receivedItem);
							}
						}

						if(allBestMatchCandidateIndexes.Count > 0)
						{

							((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes.RemoveRange(0, numOfLowestCostIndexes);
							((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes.AddRange(allBestMatchCandidateIndexes);

						}
					}

					((SubTreeObject)SubTreess1[i]).SelfIndex = i;

					// Falls back to the single entry -1 when the whole-DTD cost is strictly below
					// the current cost.
					if(((SubTreeObject)SubTreess1[i]).nature=="subtree")
					{
						if(SubTreess1_Costs[i] < ((SubTreeObject)SubTreess1[i]).cost)
						{
							((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes.Clear();
							((SubTreeObject)SubTreess1[i]).MostSimilarSubtreeIndexes.Add((int) -1);
							((SubTreeObject)SubTreess1[i]).cost = SubTreess1_Costs[i];
						}
					}
				}

				// Mirror for DTD2; its recorded indexes point into the DTD1 subtree list.
				for(i=0; i<SubTreess2.Count; i++)
				{
					if(((SubTreeObject)SubTreess2[i]).MostSimilarSubtreeIndexes.Count>0)
					{
						int numOfLowestCostIndexes = ((SubTreeObject)SubTreess2[i]).MostSimilarSubtreeIndexes.Count;
						ArrayList allBestMatchCandidateIndexes = new ArrayList();

						foreach(double[] indexArray in ((SubTreeObject)SubTreess2[i]).MostSimilarSubtreeIndexes)
						{
							if(indexArray[0] >= 0  && indexArray[1] == ((SubTreeObject)SubTreess2[i]).cost )
							{
								int receivedItem = (int)indexArray[0];
								allBestMatchCandidateIndexes.Add(receivedItem);
							}
						}

						if(allBestMatchCandidateIndexes.Count > 0)
						{
							((SubTreeObject)SubTreess2[i]).MostSimilarSubtreeIndexes.RemoveRange(0, numOfLowestCostIndexes);
							((SubTreeObject)SubTreess2[i]).MostSimilarSubtreeIndexes.AddRange(allBestMatchCandidateIndexes);
						}

					}
					((SubTreeObject)SubTreess2[i]).SelfIndex = i;
					if(((SubTreeObject)SubTreess2[i]).nature=="subtree")
					{
						if(SubTreess2_Costs[i] < ((SubTreeObject)SubTreess2[i]).cost)
						{
							((SubTreeObject)SubTreess2[i]).MostSimilarSubtreeIndexes.Clear();
							((SubTreeObject)SubTreess2[i]).MostSimilarSubtreeIndexes.Add((int) -1);
							((SubTreeObject)SubTreess2[i]).cost = SubTreess2_Costs[i];
						}
					}
				}
			}
			
			// Returned in input order, DTD1's subtrees first, with the same layout as the XML
			// method.
			ArrayList twoSubTreess = new ArrayList();
			twoSubTreess.Add(SubTreess1);
			twoSubTreess.Add(SubTreess2);
			return twoSubTreess;
		}



	}
}
