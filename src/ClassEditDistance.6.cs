/*
 * Computes tree edit distances between two trees held as string[][] node arrays, for XML
 * documents, DTDs, and GML query and document pairs. Each entry point first asks a cost routine
 * for two lists of SubTreeObject, one per tree, returned as elements 0 and 1 of an ArrayList. It
 * then passes those lists with both trees to a matching core edit-distance routine. The GML cost
 * routine here totals per-node delete or insert costs for each subtree, lowers them by structural
 * and semantic resemblance, and can record which subtrees of the other tree gave the lowest cost.
 * Variants taking a ListBox clear the static MatrixSystem and EScript shared by all these calls
 * before the core run, then recover the edit script, reverse it and show the mappings.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Resources;

namespace XMLSimilarity
{
	public partial class ClassEditDistance
	{
		//************************************************************************************//
		//****************************GML Querying Stuff**************************************//
		public static ArrayList TOC_Leaf_Nodes_SubtreeSemantics_GML(string [][] QueryTree,string[][] GMLTree, double alpha, bool TemplateQuerying, bool EDMapping)
		{
			// Splits both trees into SubTreeObject entries. Only entries whose nature is "subtree"
			// get costs computed below; other entries keep the cost set when they were identified.
			// Costs are lowered in place on these objects, and the same objects are returned.
			ArrayList SubTrees1 = ClassSubTrees.SubTreeIdentification_GML(QueryTree);
			ArrayList SubTrees2 = ClassSubTrees.SubTreeIdentification_GML(GMLTree);

			// SubTreeCosts1 keeps each query subtree's unweighted deletion cost as the base for
			// every later weighting, because the object's own cost field is lowered in place.
			// SubTreeCosts1NoN holds the cost when the subtree is weighed against the whole GML
			// tree rather than one subtree. Slots for non-subtree entries stay 0.
			double[] SubTreeCosts1 = new double[SubTrees1.Count];
			double[] SubTreeCosts1NoN = new double[SubTrees1.Count];

			// Same pair of arrays for the GML side, based on insertion cost.
			double[] SubTreeCosts2 = new double[SubTrees2.Count];
			double[] SubTreeCosts2NoN = new double[SubTrees2.Count];

			//Les nodes sont maintenant clustérisés dans des subtrees
			for (int i=0; i<SubTrees1.Count; i++)
			{
				if (((SubTreeObject)SubTrees1[i]).nature=="subtree")
				{
					// Adds one CostDelete() per node on top of the cost already in the object, so
					// a 3-node subtree gains three deletion costs.
					for (int j=0; j<((SubTreeObject)SubTrees1[i]).SubTree.Length; j++)
					{
						((SubTreeObject)SubTrees1[i]).cost = ((SubTreeObject)SubTrees1[i]).cost + CostDelete();
					}
					// Snapshot taken before any weighting, so later minimums always scale this
					// unweighted total rather than an already lowered one.
					SubTreeCosts1[i] = ((SubTreeObject)SubTrees1[i]).cost;
					
					// alpha is compared exactly. At alpha 0 only structural resemblance to the
					// whole GML tree counts. The factor (1.0-alpha) is then 1, so the cost becomes
					// cost/(1+r) times the level weight.
					if (alpha==0)//structure seul
					{
						// Level weight 1/(1+level): level 0 gives 1, level 1 gives 0.5 and level 3
						// gives 0.25, so deeper subtrees cost less.
						double Weight1 = (1.0/(1.0+Convert.ToDouble(((SubTreeObject)SubTrees1[i]).level)));
						// Resemblance of this subtree, at its own level, against the whole GML
						// tree taken at level 0.
						double Weight1Query = SemanticResemblanceBetweenSubTrees_GML(((SubTreeObject)SubTrees1[i]).SubTree,((SubTreeObject)SubTrees1[i]).level,GMLTree,0, TemplateQuerying);
						SubTreeCosts1NoN[i] = ((SubTreeObject)SubTrees1[i]).cost * (1.0/(1.0+(1.0-alpha)*Weight1Query)) * Weight1;					
					}
					else if (alpha==1)//semantic only -->  il y a  deja la semantique prise  en consideration dans la relabel du subtrees pour l'edit distance
					{
						double Weight1Query;
						if (TemplateQuerying)
						{
							// Template querying divides the CBS_GML score by the larger of the two
							// node counts; otherwise it divides by the subtree's own count. For
							// example, a 2-node subtree against a 10-node tree is divided by 10 in
							// template mode and by 2 otherwise.
							Weight1Query = CBS_GML(((SubTreeObject)SubTrees1[i]).SubTree,GMLTree)/System.Math.Max(((SubTreeObject)SubTrees1[i]).SubTree.Length,GMLTree.Length);//similarity in [0..1]
						}
						else
						{
							Weight1Query = CBS_GML(((SubTreeObject)SubTrees1[i]).SubTree,GMLTree)/((SubTreeObject)SubTrees1[i]).SubTree.Length;//similarity in [0..1]
						}
						// At alpha 1 no level weight is applied. A similarity s scales the cost by
						// 1/(1+s), so s=1 halves it and s=0 leaves it unchanged.
						SubTreeCosts1NoN[i] = ((SubTreeObject)SubTrees1[i]).cost * (1.0/(1.0+alpha*Weight1Query));
					}
					else
					{
						// Any other alpha blends the normalised CBS ratio with structural
						// resemblance and a depth weight pulled toward 1.
						double Weight1Query;
						if (TemplateQuerying)
						{
							Weight1Query = CBS_GML(((SubTreeObject)SubTrees1[i]).SubTree,GMLTree)/System.Math.Max(((SubTreeObject)SubTrees1[i]).SubTree.Length,GMLTree.Length);
						}
						else
						{
							Weight1Query = CBS_GML(((SubTreeObject)SubTrees1[i]).SubTree,GMLTree)/((SubTreeObject)SubTrees1[i]).SubTree.Length;
						}
						double Weight1 = (1.0/(1.0+Convert.ToDouble(((SubTreeObject)SubTrees1[i]).level)));
						// Pulls the level weight toward 1 as alpha grows. For level 1 (0.5) and
						// alpha 0.5: (0.5+0.5)/(1+0.25)=0.8. At alpha 0 it stays 0.5, and at alpha
						// 1 it becomes 1.
						Weight1 = (alpha+Weight1 )/(1.0+alpha*Weight1);
						double Weight1Doc2 = SemanticResemblanceBetweenSubTrees_GML(((SubTreeObject)SubTrees1[i]).SubTree,((SubTreeObject)SubTrees1[i]).level,GMLTree,0, TemplateQuerying);
						// Mixes both similarities by alpha before the 1/(1+x) scaling. With alpha
						// 0.5, CBS ratio 0.6 and resemblance 0.2, x=0.4 and the factor is about
						// 0.714, which is then multiplied by the level weight.
						SubTreeCosts1NoN[i] = ((SubTreeObject)SubTrees1[i]).cost * (1.0/(1.0+(alpha*Weight1Query + (1.0-alpha)* Weight1Doc2)))* Weight1;
					}
				}
			}
			
			// Mirrors the loop above for GML subtrees, using CostInsert and comparing the whole
			// query tree at level 0 against each GML subtree.
			for (int i=0; i<SubTrees2.Count; i++)
			{
				if (((SubTreeObject)SubTrees2[i]).nature=="subtree")
				{
					for (int j=0; j<((SubTreeObject)SubTrees2[i]).SubTree.Length; j++)
					{
						((SubTreeObject)SubTrees2[i]).cost = ((SubTreeObject)SubTrees2[i]).cost + CostInsert();
					}
					SubTreeCosts2[i] = ((SubTreeObject)SubTrees2[i]).cost;
					
					if (alpha==0)//structure seul
					{
						double Weight2 = (1.0/(1.0+Convert.ToDouble(((SubTreeObject)SubTrees2[i]).level)));
						// Argument order is swapped relative to the query side, so the query tree
						// is always the first pair of arguments.
						double Weight2Query = SemanticResemblanceBetweenSubTrees_GML(QueryTree,0,((SubTreeObject)SubTrees2[i]).SubTree,((SubTreeObject)SubTrees2[i]).level, TemplateQuerying);
						SubTreeCosts2NoN[i] = ((SubTreeObject)SubTrees2[i]).cost * (1.0/(1.0+(1.0-alpha)*Weight2Query)) * Weight2;					
					}
					else if (alpha==1)//semantic only -->  il y a  deja la semantique prise  en consideration dans la relabel du subtrees pour l'edit distance
					{
						double Weight2Query;
						if (TemplateQuerying)
						{
							Weight2Query = CBS_GML(QueryTree,((SubTreeObject)SubTrees2[i]).SubTree)/System.Math.Max(QueryTree.Length,((SubTreeObject)SubTrees2[i]).SubTree.Length);
						}
						else
						{
							// Non-template normalisation here divides by the query tree's node
							// count, not by the GML subtree's count.
							Weight2Query = CBS_GML(QueryTree,((SubTreeObject)SubTrees2[i]).SubTree)/QueryTree.Length;
						}
						SubTreeCosts2NoN[i] = ((SubTreeObject)SubTrees2[i]).cost * (1.0/(1.0+(alpha*Weight2Query)));
					}
					else
					{
						double Weight2Query;
						if (TemplateQuerying)
						{
							Weight2Query = (CBS_GML(QueryTree,((SubTreeObject)SubTrees2[i]).SubTree)/System.Math.Max(QueryTree.Length,((SubTreeObject)SubTrees2[i]).SubTree.Length));
						}
						else
						{
							Weight2Query = (CBS_GML(QueryTree,((SubTreeObject)SubTrees2[i]).SubTree)/QueryTree.Length);
						}
						// Same depth pull as on the query side, using the GML subtree's level.
						double Weight2 = (1.0/(1.0+Convert.ToDouble(((SubTreeObject)SubTrees2[i]).level)));
						Weight2 = (alpha+Weight2 )/(1.0+alpha*Weight2);
						double Weight2Document=SemanticResemblanceBetweenSubTrees_GML(QueryTree,0,((SubTreeObject)SubTrees2[i]).SubTree,((SubTreeObject)SubTrees2[i]).level, TemplateQuerying);
						SubTreeCosts2NoN[i] = ((SubTreeObject)SubTrees2[i]).cost * (1.0/(1.0+(alpha*Weight2Query + (1.0-alpha)* Weight2Document)))* Weight2;
					}
				}
			}

			//c est la parte ou on deal avec all document 2 subtrees
			if (EDMapping==false)
			{
				// Without mapping, every pair of query and GML subtrees may lower both sides'
				// costs. Each side keeps the minimum of its current cost and its own base cost
				// times the shared pair weight and its own level weight.
				for(int i=0;i<SubTrees1.Count;i++)
				{
					if (((SubTreeObject)SubTrees1[i]).nature=="subtree")
					{
						for(int j=0;j<SubTrees2.Count;j++)
						{
							double Weight = 1.0;
							if (((SubTreeObject)SubTrees2[j]).nature=="subtree")
							{
								//semantic similarity
								if (alpha==0)//structure seul
								{
									// Structural resemblance between the two subtrees, each taken
									// at its own level.
									double Weight1 = SemanticResemblanceBetweenSubTrees_GML(((SubTreeObject)SubTrees1[i]).SubTree,((SubTreeObject)SubTrees1[i]).level,((SubTreeObject)SubTrees2[j]).SubTree,((SubTreeObject)SubTrees2[j]).level, TemplateQuerying);
									Weight = (1.0/(1.0+(1.0-alpha)*Weight1));
								}
								else if (alpha==1)//semantic only -->  il y a  deja la semantique prise  en consideration dans la relabel du subtrees pour l'edit distance
								{
									double Weight1;
									if (TemplateQuerying)
									{
										Weight1 = CBS_GML(((SubTreeObject)SubTrees1[i]).SubTree,((SubTreeObject)SubTrees2[j]).SubTree)/System.Math.Max(((SubTreeObject)SubTrees1[i]).SubTree.Length,((SubTreeObject)SubTrees2[j]).SubTree.Length);
									}
									else
									{
										// Non-template normalisation uses only the query subtree's
										// node count, so this ratio is not symmetric between the
										// two subtrees.
										Weight1 = CBS_GML(((SubTreeObject)SubTrees1[i]).SubTree,((SubTreeObject)SubTrees2[j]).SubTree)/((SubTreeObject)SubTrees1[i]).SubTree.Length;
									}
									Weight = (1.0/(1.0+alpha*Weight1));

								}
								else
								{
									double Weight1;
									if (TemplateQuerying)
									{
										Weight1 = CBS_GML(((SubTreeObject)SubTrees1[i]).SubTree,((SubTreeObject)SubTrees2[j]).SubTree)/System.Math.Max(((SubTreeObject)SubTrees1[i]).SubTree.Length,((SubTreeObject)SubTrees2[j]).SubTree.Length);
									}
									else
									{
										Weight1 = CBS_GML(((SubTreeObject)SubTrees1[i]).SubTree,((SubTreeObject)SubTrees2[j]).SubTree)/((SubTreeObject)SubTrees1[i]).SubTree.Length;
									}
									double Weight2 = SemanticResemblanceBetweenSubTrees_GML(((SubTreeObject)SubTrees1[i]).SubTree,((SubTreeObject)SubTrees1[i]).level,((SubTreeObject)SubTrees2[j]).SubTree,((SubTreeObject)SubTrees2[j]).level, TemplateQuerying);
									// Same alpha blend as in the whole-tree case, but applied to
									// one pair of subtrees.
									Weight = (1.0/(1.0+(alpha*Weight1 + (1.0-alpha)*Weight2)));
								}
								// (alpha+w)/(1+alpha*w) equals w when alpha is 0 and equals 1 when
								// alpha is 1, so pure-semantic runs ignore depth entirely.
								double WeightLevelDoc1 = (1.0/(1.0+Convert.ToDouble(((SubTreeObject)SubTrees1[i]).level)));
								WeightLevelDoc1 = (alpha+WeightLevelDoc1 )/(1.0+alpha*WeightLevelDoc1);
								double WeightLevelDoc2 = (1.0/(1.0+Convert.ToDouble(((SubTreeObject)SubTrees2[j]).level)));
								WeightLevelDoc2 = (alpha+WeightLevelDoc2 )/(1.0+alpha*WeightLevelDoc2);
								((SubTreeObject)SubTrees1[i]).cost =  System.Math.Min(((SubTreeObject)SubTrees1[i]).cost,SubTreeCosts1[i]*Weight*WeightLevelDoc1);
								((SubTreeObject)SubTrees2[j]).cost =  System.Math.Min(((SubTreeObject)SubTrees2[j]).cost,SubTreeCosts2[j]*Weight*WeightLevelDoc2);
							}
						}
					}
				}
				
				
				// After all pairs, each query subtree falls back to its whole-tree cost if that is
				// lower. The printout then shows the settled value.
				for(int i=0;i<SubTrees1.Count;i++)
				{
					if (((SubTreeObject)SubTrees1[i]).nature=="subtree")
					{
						((SubTreeObject)SubTrees1[i]).cost =  System.Math.Min(((SubTreeObject)SubTrees1[i]).cost,SubTreeCosts1NoN[i]);
						// Diagnostic output only. Each node is shown by its first two fields.
						Console.WriteLine("Grandizer Subtree n# "+i+", is of nature "+((SubTreeObject)SubTrees1[i]).nature+", is of level "+((SubTreeObject)SubTrees1[i]).level+", of cardinality "+((SubTreeObject)SubTrees1[i]).SubTree.Length+", of cost "+((SubTreeObject)SubTrees1[i]).cost+", and consists of the following nodes :");
						for (int j=0; j<((SubTreeObject)SubTrees1[i]).SubTree.Length; j++)
						{
							Console.Write(((SubTreeObject)SubTrees1[i]).SubTree[j][0].ToString()+" "+((SubTreeObject)SubTrees1[i]).SubTree[j][1].ToString()+", ");
						}
						Console.WriteLine();
					}
				}
				
				
				
				// Same fallback and printout for GML subtrees, using their whole-query-tree cost.
				for(int i=0;i<SubTrees2.Count;i++)
				{
					if (((SubTreeObject)SubTrees2[i]).nature=="subtree")
					{
						((SubTreeObject)SubTrees2[i]).cost =  System.Math.Min(((SubTreeObject)SubTrees2[i]).cost,SubTreeCosts2NoN[i]);
						Console.WriteLine("Cinquieme Subtree n# "+i+", is of nature "+((SubTreeObject)SubTrees2[i]).nature+", is of level "+((SubTreeObject)SubTrees2[i]).level+", of cardinality "+((SubTreeObject)SubTrees2[i]).SubTree.Length+", of cost "+((SubTreeObject)SubTrees2[i]).cost+", and consists of the following nodes :");
						for (int j=0; j<((SubTreeObject)SubTrees2[i]).SubTree.Length; j++)
						{
							Console.Write(((SubTreeObject)SubTrees2[i]).SubTree[j][0].ToString()+" "+((SubTreeObject)SubTrees2[i]).SubTree[j][1].ToString()+", ");
						}
						Console.WriteLine();
					}
				}
			}
			else//Edit Distance  Mapping too.
			{
				// With mapping, pairs are scanned with the same weights. Each improvement is also
				// stored as a [partner index, cost] array at the front of
				// MostSimilarSubtreeIndexes, so the best partners, ties included, can be recovered
				// afterwards.
				for(int i=0;i<SubTrees1.Count;i++)
				{
					if (((SubTreeObject)SubTrees1[i]).nature=="subtree")
					{
						for(int j=0;j<SubTrees2.Count;j++)
						{
							double Weight = 1.0;
							if (((SubTreeObject)SubTrees2[j]).nature=="subtree")
							{
								//semantic similarity
								if (alpha==0)//structure seul
								{
									double Weight1 = SemanticResemblanceBetweenSubTrees_GML(((SubTreeObject)SubTrees1[i]).SubTree,((SubTreeObject)SubTrees1[i]).level,((SubTreeObject)SubTrees2[j]).SubTree,((SubTreeObject)SubTrees2[j]).level, TemplateQuerying);
									Weight = (1.0/(1.0+(1.0-alpha)*Weight1));
								}
								else if (alpha==1)//semantic only -->  il y a  deja la semantique prise  en consideration dans la relabel du subtrees pour l'edit distance
								{
									double Weight1;
									if (TemplateQuerying)
									{
										Weight1 = CBS_GML(((SubTreeObject)SubTrees1[i]).SubTree,((SubTreeObject)SubTrees2[j]).SubTree)/System.Math.Max(((SubTreeObject)SubTrees1[i]).SubTree.Length,((SubTreeObject)SubTrees2[j]).SubTree.Length);
									}
									else
									{
										Weight1 = CBS_GML(((SubTreeObject)SubTrees1[i]).SubTree,((SubTreeObject)SubTrees2[j]).SubTree)/((SubTreeObject)SubTrees1[i]).SubTree.Length;
									}
									Weight = (1.0/(1.0+alpha*Weight1));

								}
								else
								{
									double Weight1;
									if (TemplateQuerying)
									{
										Weight1 = CBS_GML(((SubTreeObject)SubTrees1[i]).SubTree,((SubTreeObject)SubTrees2[j]).SubTree)/System.Math.Max(((SubTreeObject)SubTrees1[i]).SubTree.Length,((SubTreeObject)SubTrees2[j]).SubTree.Length);
									}
									else
									{
										Weight1 = CBS_GML(((SubTreeObject)SubTrees1[i]).SubTree,((SubTreeObject)SubTrees2[j]).SubTree)/((SubTreeObject)SubTrees1[i]).SubTree.Length;
									}
									double Weight2 = SemanticResemblanceBetweenSubTrees_GML(((SubTreeObject)SubTrees1[i]).SubTree,((SubTreeObject)SubTrees1[i]).level,((SubTreeObject)SubTrees2[j]).SubTree,((SubTreeObject)SubTrees2[j]).level, TemplateQuerying);
									Weight = (1.0/(1.0+(alpha*Weight1 + (1.0-alpha)*Weight2)));
								}
								double WeightLevelDoc1 = (1.0/(1.0+Convert.ToDouble(((SubTreeObject)SubTrees1[i]).level)));
								WeightLevelDoc1 = (alpha+WeightLevelDoc1 )/(1.0+alpha*WeightLevelDoc1);
								double WeightLevelDoc2 = (1.0/(1.0+Convert.ToDouble(((SubTreeObject)SubTrees2[j]).level)));
								WeightLevelDoc2 = (alpha+WeightLevelDoc2 )/(1.0+alpha*WeightLevelDoc2);
								// <= lets an equal-cost partner be recorded too. Weight<1 skips
								// pairs whose combined similarity is 0, whose factor is exactly 1.
								// Example: base 4, Weight 0.5 and level weight 1 give 2; if cost
								// is 3, it becomes 2 and [j,2] is inserted.
								if ((SubTreeCosts1[i]*Weight*WeightLevelDoc1<=((SubTreeObject)SubTrees1[i]).cost) && Weight<1)//the >=
								{
									double[] XY = new double[2];
									XY[0] =j;
									XY[1] = (SubTreeCosts1[i]*Weight*WeightLevelDoc1);
									((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Insert(0,XY);
									((SubTreeObject)SubTrees1[i]).cost = SubTreeCosts1[i]*Weight*WeightLevelDoc1;
								}
								// Same test for the GML subtree, which records the query index i
								// as its partner.
								if ((SubTreeCosts2[j]*Weight*WeightLevelDoc2<=((SubTreeObject)SubTrees2[j]).cost) && Weight<1)//the >=
								{
									double[] XY = new double[2];
									XY[0] =i;
									XY[1] = (SubTreeCosts2[j]*Weight*WeightLevelDoc2);
									((SubTreeObject)SubTrees2[j]).MostSimilarSubtreeIndexes.Insert(0,XY);
									((SubTreeObject)SubTrees2[j]).cost = SubTreeCosts2[j]*Weight*WeightLevelDoc2;
								}
							}
						}
					}
				}
				
				
				// Compacts each query entry's candidate list: only partners whose recorded cost
				// equals the final cost survive, and they are stored as plain int indexes.
				// itToErase is read before AddRange, so only the old arrays are removed.
				for(int i=0;i<SubTrees1.Count;i++)
				{
					if (((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Count>0)
					{
						int itToErase = ((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Count;
						ArrayList IndsToadd = new ArrayList();
						
						
						foreach(double[] XY in ((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes)
						{
							// Exact equality holds for the best candidates because the final cost
							// was assigned from the same product stored in XY[1]. Earlier, larger
							// entries are dropped.
							if ((XY[0]>=0) && (XY[1]==((SubTreeObject)SubTrees1[i]).cost))
							{
								int ind = (int)(XY[0]);
								IndsToadd.Add(ind);//store
							}
						}
						
						// If no entry matches, the list keeps its [index,cost] arrays unchanged.
						if(IndsToadd.Count>0)
						{
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.RemoveRange(0,itToErase);
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.AddRange(IndsToadd);
						}
					}
					
					((SubTreeObject)SubTrees1[i]).SelfIndex = i;
					// If weighing against the whole GML tree is strictly cheaper than the best
					// pair, the partners are discarded. They are replaced by a single -1, a value
					// the XY[0]>=0 filter never keeps, and the cost takes the whole-tree value.
					if (((SubTreeObject)SubTrees1[i]).nature=="subtree")
					{
						if (SubTreeCosts1NoN[i] < ((SubTreeObject)SubTrees1[i]).cost)
						{
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Clear();
							((SubTreeObject)SubTrees1[i]).MostSimilarSubtreeIndexes.Add(-1);
							((SubTreeObject)SubTrees1[i]).cost = SubTreeCosts1NoN[i];
						}
					}
				}
				
				
				
				// Mirrors the compaction and whole-tree fallback for GML subtrees, whose stored
				// partners are query indexes.
				for (int i=0;i<SubTrees2.Count;i++)
				{
					if (((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Count>0)
					{
						int ItToErase = ((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Count;
						ArrayList IndsToadd = new ArrayList();
						
						foreach(double[] XY in ((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes)
						{
							if ((XY[0]>=0)&&(XY[1]==((SubTreeObject)SubTrees2[i]).cost))
							{
								int ind = (int)(XY[0]);
								IndsToadd.Add(ind);//store
							}
						}
						
						if(IndsToadd.Count>0)
						{
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.RemoveRange(0,ItToErase);
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.AddRange(IndsToadd);
						}
					}
					((SubTreeObject)SubTrees2[i]).SelfIndex = i;
					if (((SubTreeObject)SubTrees2[i]).nature=="subtree")
					{
						if (SubTreeCosts2NoN[i] < ((SubTreeObject)SubTrees2[i]).cost)
						{
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Clear();
							((SubTreeObject)SubTrees2[i]).MostSimilarSubtreeIndexes.Add(-1);
							((SubTreeObject)SubTrees2[i]).cost = SubTreeCosts2NoN[i];
						}
					}
				}
				
			}
			
			//Normal Procedure continues...
			Console.WriteLine("bongiornooooooooooooooo");
			// Dumps every entry of both lists, whatever its nature, using a 1-based counter. This
			// is output only and changes nothing.
			int SubTreeCounter=0;
			foreach(object Obj in SubTrees1)
			{
				SubTreeObject Subtreecurrent;
				Subtreecurrent = (SubTreeObject)Obj;
				SubTreeCounter ++;
				Console.WriteLine("Subtree n# "+SubTreeCounter+", is of nature "+Subtreecurrent.nature+", is of level "+Subtreecurrent.level+", of cardinality "+Subtreecurrent.SubTree.Length+", of cost "+Subtreecurrent.cost+", and consists of the following nodes :");
				for (int j=0; j<Subtreecurrent.SubTree.Length; j++)
				{
					Console.Write(Subtreecurrent.SubTree[j][0].ToString()+" "+Subtreecurrent.SubTree[j][1].ToString()+", ");
				}
				Console.WriteLine();
			}
			
			SubTreeCounter=0;
			foreach(object Obj in SubTrees2)
			{
				SubTreeObject Subtreecurrent;
				Subtreecurrent= (SubTreeObject)Obj;
				SubTreeCounter ++;
				Console.WriteLine("Subtree n# "+SubTreeCounter+", is of nature "+Subtreecurrent.nature+", is of level "+Subtreecurrent.level+", of cardinality "+Subtreecurrent.SubTree.Length+", of cost "+Subtreecurrent.cost+", and consists of the following nodes :");
				for (int j=0; j<Subtreecurrent.SubTree.Length; j++)
				{
					Console.Write(Subtreecurrent.SubTree[j][0].ToString()+" "+Subtreecurrent.SubTree[j][1].ToString()+", ");
				}
				Console.WriteLine();
			}
			
			
			// Callers read element 0 as the query list and element 1 as the GML list. Both are the
			// same objects whose costs were changed above.
			ArrayList SubTreeCopies = new ArrayList();
			SubTreeCopies.Add(SubTrees1);
			SubTreeCopies.Add(SubTrees2);
			
			return SubTreeCopies;
		}

		//************************************************************************************//
		//****************ALL Documents Clones Comparison Stuff************************************//
		public static double EditDistanceDravomexNorlevel(string [][] doc1, string [][] doc2, int CostModel, int SubTreeCostScheme)
		{
			// Scheme 0 takes costs from TOC and scheme 1 from TOC_Leaf_Nodes. Any other value
			// leaves both subtree lists empty when EditDistanceCore runs. The false flag is passed
			// through without tracing.
			ArrayList SubTreeCosts = new ArrayList();
			ArrayList SubTrees1 = new ArrayList();
			ArrayList SubTrees2 = new ArrayList();
			if (SubTreeCostScheme == 0)
			{
				SubTreeCosts = TOC(doc1, doc2, CostModel, false);
				SubTrees1 = (ArrayList)SubTreeCosts[0];
				SubTrees2 = (ArrayList)SubTreeCosts[1];
			}
			else if (SubTreeCostScheme == 1)
			{
				SubTreeCosts = TOC_Leaf_Nodes(doc1, doc2, CostModel, false);
				SubTrees1 = (ArrayList)SubTreeCosts[0];
				SubTrees2 = (ArrayList)SubTreeCosts[1];
			}
			double EditDistance = EditDistanceCore(doc1, doc2, SubTrees1, SubTrees2, CostModel, false);
			return EditDistance;
		}
		//NORMAL GUI
		public static double EditDistanceDravomexNorlevel(string [][] doc1, string [][] doc2, int CostModel, int SubTreeCostScheme, ListBox listBox1)
		{
			ArrayList SubTreeCosts = new ArrayList();
			ArrayList SubTrees1 = new ArrayList();
			ArrayList SubTrees2 = new ArrayList();
			// Same scheme choice as the plain overload, but the cost routine is called with its
			// flag set to true.
			if (SubTreeCostScheme == 0)
			{
				SubTreeCosts = TOC(doc1, doc2, CostModel, true);
				SubTrees1 = (ArrayList)SubTreeCosts[0];
				SubTrees2 = (ArrayList)SubTreeCosts[1];
			}
			else if (SubTreeCostScheme == 1)
			{
				SubTreeCosts = TOC_Leaf_Nodes(doc1, doc2, CostModel, true);
				SubTrees1 = (ArrayList)SubTreeCosts[0];
				SubTrees2 = (ArrayList)SubTreeCosts[1];
			}

			// Clears the shared matrix and edit script so recovery sees only this comparison. The
			// core runs with its flag true; the script is then recovered, reversed and shown in
			// listBox1, in that order.
			MatrixSystem.Clear();
			EScript.Clear();
			double EditDistance = EditDistanceCore(doc1, doc2, SubTrees1, SubTrees2, CostModel, true);
			EditScriptRecovery(doc1, doc2, SubTrees1, SubTrees2);
			EScript.Reverse();
			AffichageEDMappings(doc1, doc2, SubTrees1, SubTrees2, listBox1);
			return EditDistance;
		}
		public static double EditDistanceDravomexNorlevelCombinedStructuralSemantic(string [][] doc1, string [][] doc2, double alpha)
		{
			ArrayList SubTreeCosts = new ArrayList();
			ArrayList SubTrees1 = new ArrayList();
			ArrayList SubTrees2 = new ArrayList();
			// Always uses the subtree-semantics cost routine with 0 as its third argument. The
			// same 0 and alpha go to the combined core, without tracing.
			SubTreeCosts = TOC_Leaf_Nodes_SubtreeSemantics(doc1, doc2, 0, alpha, false);
			SubTrees1 = (ArrayList)SubTreeCosts[0];
			SubTrees2 = (ArrayList)SubTreeCosts[1];
			double EditDistance = EditDistanceCoreCombinedStructuralSemantic(doc1, doc2, 0, SubTrees1, SubTrees2, alpha, false);
			return EditDistance;
		}
		//NORMAL GUI
		public static double EditDistanceDravomexNorlevelCombinedStructuralSemantic(string [][] doc1, string [][] doc2, double alpha, ListBox listBox1)
		{
			ArrayList SubTreeCosts = new ArrayList();
			ArrayList SubTrees1 = new ArrayList();
			ArrayList SubTrees2 = new ArrayList();
			// Traced version: same cost routine with its flag true, followed by the usual clear,
			// core, recovery, reverse and display sequence.
			SubTreeCosts = TOC_Leaf_Nodes_SubtreeSemantics(doc1, doc2, 0, alpha, true);
			SubTrees1 = (ArrayList)SubTreeCosts[0];
			SubTrees2 = (ArrayList)SubTreeCosts[1];
			MatrixSystem.Clear();
			EScript.Clear();
			double EditDistance = EditDistanceCoreCombinedStructuralSemantic(doc1, doc2, 0, SubTrees1, SubTrees2, alpha, true);
			EditScriptRecovery(doc1, doc2, SubTrees1, SubTrees2);
			EScript.Reverse();
			AffichageEDMappings(doc1, doc2, SubTrees1, SubTrees2, listBox1);
			return EditDistance;
		}
		//GML Querying
		public static double EditDistance_GML(string [][] QueryTree,string[][] GMLTree, double alpha, bool TemplateQuerying)
		{
			ArrayList SubTreeCosts = new ArrayList();
			ArrayList SubTrees1 = new ArrayList();
			ArrayList SubTrees2 = new ArrayList();
			// EDMapping false means only the minimum costs are set and no partner indexes are
			// recorded.
			SubTreeCosts = TOC_Leaf_Nodes_SubtreeSemantics_GML( QueryTree,GMLTree, alpha, TemplateQuerying, false);
			SubTrees1 = (ArrayList)SubTreeCosts[0];
			SubTrees2 = (ArrayList)SubTreeCosts[1];
			double EditDistance = EditDistanceCore_GML(QueryTree,GMLTree , SubTrees1, SubTrees2, 1.0, alpha, TemplateQuerying, false);
			return EditDistance;
		}
		//GML Querying
		public static double EditDistance_GML(string [][] QueryTree, string[][] GMLTree, double alpha, bool TemplateQuerying, ListBox listBox1)
		{
			ArrayList SubTreeCosts = new ArrayList();
			ArrayList SubTrees1 = new ArrayList();
			ArrayList SubTrees2 = new ArrayList();
			// EDMapping true fills MostSimilarSubtreeIndexes on both lists. These lists, along
			// with alpha and TemplateQuerying, are then handed to the GML script recovery and
			// display.
			SubTreeCosts = TOC_Leaf_Nodes_SubtreeSemantics_GML(QueryTree, GMLTree, alpha, TemplateQuerying, true);
			SubTrees1 = (ArrayList)SubTreeCosts[0];
			SubTrees2 = (ArrayList)SubTreeCosts[1];
			MatrixSystem.Clear();
			EScript.Clear();
			double EditDistance = EditDistanceCore_GML(QueryTree, GMLTree, SubTrees1, SubTrees2, 1.0, alpha, TemplateQuerying, true);
			EditScriptRecovery_GML(QueryTree, GMLTree, SubTrees1, SubTrees2, alpha, TemplateQuerying);
			EScript.Reverse();
			AffichageEDMappings_GML(QueryTree, GMLTree, SubTrees1, SubTrees2, alpha, listBox1);
			return EditDistance;
		}
		//DTD Comparison CompactTreeForm
		public static double EditDistanceDravomexNorlevelDTDComparison(string [][] DTD1, string [][] DTD2, double[] MatcherParameters, int MappingCardinalityParam)
		{
			ArrayList SubTreeCosts = new ArrayList();
			ArrayList SubTrees1 = new ArrayList();
			ArrayList SubTrees2 = new ArrayList();
			// Cardinality 0 uses the DCWS compact DTD costs. Any other value uses
			// TOC_Leaf_Nodes_DTDSubTrees with the matcher parameters and no tracing.
			if (MappingCardinalityParam == 0)
			{
				SubTreeCosts = DCWSCosts_CompactDTDSubTrees(DTD1, DTD2, 0);
			}
			else
			{
				SubTreeCosts = TOC_Leaf_Nodes_DTDSubTrees(DTD1, DTD2, 0, MatcherParameters, false);
			}
			SubTrees1 = (ArrayList)SubTreeCosts[0];
			SubTrees2 = (ArrayList)SubTreeCosts[1];
			double EditDistance = EditDistanceCore_DTD(DTD1, DTD2, 0, SubTrees1, SubTrees2, MatcherParameters, false);
			return EditDistance;
		}
		//DTD Comparison CompactTreeForm
		public static double EditDistanceDravomexNorlevelDTDComparison(string [][] DTD1, string [][] DTD2, double[] MatcherParameters, int MappingCardinalityParam, ListBox listBox1)
		{
			//VERY IMPORTANT:CLEAN UP ES COLLECITON
			EScriptCollection.Clear();
			// Resets the shared collection and counter at the start of each GUI DTD comparison,
			// because the second layer appends to the collection when cardinality is 1.
			ESArrayCounter = 0;

			//BELOW IS NORMAL PROCEDURE
			ArrayList SubTreeCosts = new ArrayList();
			ArrayList SubTrees1 = new ArrayList();
			ArrayList SubTrees2 = new ArrayList();
			if (MappingCardinalityParam == 0)
			{
				SubTreeCosts = DCWSCosts_CompactDTDSubTrees(DTD1, DTD2, 0);
			}
			else
			{
				SubTreeCosts = TOC_Leaf_Nodes_DTDSubTrees(DTD1, DTD2, 0, MatcherParameters, true);
			}
			SubTrees1 = (ArrayList)SubTreeCosts[0];
			SubTrees2 = (ArrayList)SubTreeCosts[1];
			// Any value other than 0 takes the TOC_Leaf_Nodes path above, but only 1 defers
			// display. In that case the second layer stores the script, and DecomposeMappings then
			// works from EScriptCollection.
			double EditDistance = EditDistanceDravomexNorlevelDTDComparisonSecondLayer(DTD1, DTD2, SubTrees1, SubTrees2, MatcherParameters, MappingCardinalityParam, listBox1);
			if (MappingCardinalityParam == 1)
			{
				DecomposeMappings(MatcherParameters, listBox1);
			}

			return EditDistance;
		}
		//DTD Comparison CompactTreeForm
		private static double EditDistanceDravomexNorlevelDTDComparisonSecondLayer(string [][] DTD1, string [][] DTD2, ArrayList SubTrees1, ArrayList SubTrees2, double[] MatcherParameters, int MappingCardinalityParam, ListBox listBox1)
		{
			// Always traces: it clears the shared state, runs the DTD core with TraceResult true,
			// recovers the compact script and reverses it.
			MatrixSystem.Clear();
			EScript.Clear();

			bool TraceResult = true;
			double EditDistance = EditDistanceCore_DTD(DTD1, DTD2, 0, SubTrees1, SubTrees2, MatcherParameters, TraceResult);
			EditScriptRecoveryCompactDTD(DTD1, DTD2, SubTrees1, SubTrees2);
			EScript.Reverse();
			if (MappingCardinalityParam == 1)
			{
				// Bundles both DTDs, their subtree lists and EScript into one object and appends
				// it to EScriptCollection. The count is printed as a diagnostic.
				ESAndArraysObject ESAArrObj = new ESAndArraysObject(DTD1,DTD2,SubTrees1,SubTrees2,EScript);
				EScriptCollection.Add(ESAArrObj);
				Console.WriteLine();Console.WriteLine("ES Arrrrrrrrayyyy"+EScriptCollection.Count);Console.WriteLine();
			}
			else
			{
				// Every cardinality other than 1 shows the compact DTD mappings in listBox1
				// immediately.
				AffichageEDMappingsCompactDTD(DTD1, DTD2, SubTrees1, SubTrees2, EScript, listBox1);
			}
			return EditDistance;
		}
		//XML Comparison with  Nierman et Jagadish cost model CharacteristicTreeForm
		public static double EditDistanceNiermanJagadish(string [][] doc1, string [][] doc2)
		{
			ArrayList SubTreeCosts = new ArrayList();
			ArrayList SubTrees1 = new ArrayList();
			ArrayList SubTrees2 = new ArrayList();
			// Costs come from CIRelationCosts with 0 and no tracing. The core then runs with cost
			// model 0.
			SubTreeCosts = CIRelationCosts(doc1, doc2 , 0 ,false);
			SubTrees1 = (ArrayList)SubTreeCosts[0];
			SubTrees2 = (ArrayList)SubTreeCosts[1];
			double EditDistance = EditDistanceCore(doc1, doc2, SubTrees1, SubTrees2, 0, false);
			return EditDistance;
		}
		//XML Comparison with  Nierman et Jagadish cost model CharacteristicTreeForm
		public static double EditDistanceNiermanJagadish(string [][] doc1, string [][] doc2, ListBox listBox1)
		{
			ArrayList SubTreeCosts = new ArrayList();
			ArrayList SubTrees1 = new ArrayList();
			ArrayList SubTrees2 = new ArrayList();
			// Traced version: CIRelationCosts with its flag true, followed by the standard clear,
			// core, recovery, reverse and display sequence.
			SubTreeCosts = CIRelationCosts(doc1, doc2 ,0 ,true);
			SubTrees1 = (ArrayList)SubTreeCosts[0];
			SubTrees2 = (ArrayList)SubTreeCosts[1];
			MatrixSystem.Clear();
			EScript.Clear();
			double EditDistance = EditDistanceCore(doc1, doc2, SubTrees1, SubTrees2, 0, true);
			EditScriptRecovery(doc1, doc2, SubTrees1, SubTrees2);
			EScript.Reverse();
			AffichageEDMappings(doc1, doc2, SubTrees1, SubTrees2, listBox1);
			return EditDistance;
		}
		//XML Comparison DCWS Algorithm
		public static double EditDistanceDCWS(string [][] doc1, string [][] doc2)
		{
			ArrayList SubTreeCosts = new ArrayList();
			ArrayList SubTrees1 = new ArrayList();
			ArrayList SubTrees2 = new ArrayList();
			// Unlike the other non-GUI entry points, this one also clears MatrixSystem and EScript
			// before a non-tracing core run.
			SubTreeCosts = DCWSCosts(doc1, doc2, 0);
			SubTrees1 = (ArrayList)SubTreeCosts[0];
			SubTrees2 = (ArrayList)SubTreeCosts[1];
			MatrixSystem.Clear();
			EScript.Clear();
			double EditDistance = EditDistanceCore(doc1, doc2, SubTrees1, SubTrees2, 0, false);
			Console.WriteLine("bebebebebefock");
			return EditDistance;
		}
		//XML COMPARISON DCWS ALGORITHM Commandline Application /Gui Application
		public static double EditDistanceDCWS(string [][] doc1, string [][] doc2, ListBox listBox1)
		{
			ArrayList SubTreeCosts = new ArrayList();
			ArrayList SubTrees1 = new ArrayList();
			ArrayList SubTrees2 = new ArrayList();
			SubTreeCosts = DCWSCosts(doc1, doc2, 0);
			SubTrees1 = (ArrayList)SubTreeCosts[0];
			SubTrees2 = (ArrayList)SubTreeCosts[1];
			MatrixSystem.Clear();
			EScript.Clear();
			
			// The core runs with tracing on. The following block is always entered, so recovery,
			// reversal and display always follow.
			double EditDistance = EditDistanceCore(doc1, doc2, SubTrees1, SubTrees2, 0, true);
			
			if(true)
			{
				EditScriptRecovery(doc1, doc2, SubTrees1, SubTrees2);
				EScript.Reverse();
				AffichageEDMappings(doc1, doc2, SubTrees1, SubTrees2, listBox1);
			}
			return EditDistance;
		}
		
		//DCWS XMLDTD
		public static double EditDistance_DTD_XML(string [][] DTD, string [][] XML, bool SubTreeCostScheme)
		{
			ArrayList SubTreeCosts = new ArrayList();
			ArrayList SubTrees1 = new ArrayList();
			ArrayList SubTrees2 = new ArrayList();
			// Costs are computed, by DCWSCosts_DTD_Doc, only when SubTreeCostScheme is false. The
			// subtree lists are then read from elements 0 and 1.
			if (!SubTreeCostScheme)
			{
				SubTreeCosts = DCWSCosts_DTD_Doc(DTD, XML, 0);
			}
			else
			{
			}
			SubTrees1 = (ArrayList)SubTreeCosts[0];
			SubTrees2 = (ArrayList)SubTreeCosts[1];
			MatrixSystem.Clear();
			// This path clears only MatrixSystem and recovers no edit script.
			double EditDistance = EditDistanceCore_DTD_XML(DTD, XML, SubTrees1, SubTrees2, 0);
			return EditDistance;
		}
		//DCWS XMLDTD Gui Application
		public static double EditDistance_DTD_XML(string [][] DTD, string [][] XML, bool SubTreeCostScheme, ListBox listBox1)
		{
			ArrayList SubTreeCosts = new ArrayList();
			ArrayList SubTrees1 = new ArrayList();
			ArrayList SubTrees2 = new ArrayList();
			if (!SubTreeCostScheme)
			{
				SubTreeCosts = DCWSCosts_DTD_Doc(DTD, XML, 0);
			}
			SubTrees1 = (ArrayList)SubTreeCosts[0];
			SubTrees2 = (ArrayList)SubTreeCosts[1];
			MatrixSystem.Clear();
			// EScript is cleared before the core run so the conjunctive DTD recovery and display
			// cover only this comparison.
			EScript.Clear();
			double EditDistance = EditDistanceCore_DTD_XML(DTD, XML, SubTrees1, SubTrees2, 0);
			EditScriptRecoveryConjunctiveDTD(DTD, XML, SubTrees1, SubTrees2);
			EScript.Reverse();
			AffichageEDMappingsConjunctiveDTD(DTD, XML, SubTrees1, SubTrees2, listBox1);
			return EditDistance;
		}

		//************************************************************************************//
	}
}
