/*
 * Computes ordered tree edit distance between two trees stored as jagged string arrays, each row
 * one node. Each method splits a tree into entry 0, used as the root, and its one-level subtrees.
 * It copies subtree costs from the lists A and B, then fills a dynamic-programming matrix whose
 * cell [i,j] is the cheapest of dropping subtree i, dropping subtree j, or recursing into the
 * pair. The variants differ in how they split trees, test matches and price the root. Matrices
 * saved in the shared MatrixSystem list are later backtracked by EditScriptRecovery, which appends
 * operations to EScript.
 */
using System;
using System.Collections;

namespace XMLSimilarity
{
	public partial class ClassEditDistance
	{
		// general subroutine computing ordered tree edit distance_____________________
		static private double EditDistanceCore(string [][] ST1,string [][] ST2,ArrayList A, ArrayList B,int CostModel, bool EDMapping)
		{
			//initializations________
			int n1,n2; // number of subtrees
			// Entry 0 of each list supplies the root row (SubTree[0]) for Dist[0,0], and entries
			// 1..Count-1 are the subtrees in order, so the matrix has one row and one column per
			// entry.
			ArrayList LSubTree1=ClassSubTrees.OneLevelSubTreeIdentification(ST1);
			ArrayList LSubTree2=ClassSubTrees.OneLevelSubTreeIdentification(ST2);

			///***update subtrees
			bool identicalSt;
			// Each subtree takes the cost of the first structurally equal entry in A; when A holds
			// duplicates the earliest wins, and a subtree with no match keeps the cost the
			// splitter gave it.
			foreach (SubTreeObject tLST1 in LSubTree1)
			{
				foreach (SubTreeObject tA in A)
				{
					identicalSt=ClassSubTrees.SubTreeEquality(tA,tLST1);
					if(identicalSt)
					{
						tLST1.cost=tA.cost;
						break;
					}
				}
			}
			// Same cost lookup for the second tree, against B.
			foreach (SubTreeObject tLST2 in LSubTree2)
			{
				foreach (SubTreeObject tB in B)
				{
					identicalSt=ClassSubTrees.SubTreeEquality(tB,tLST2);
					if(identicalSt)
					{
						tLST2.cost=tB.cost;
						break;
					}
				}
			}
			// n1 and n2 exclude the root; a tree that is only a root gives 0, and the result is
			// then just the root cost Dist[0,0].
			n1=LSubTree1.Count-1;
			n2=LSubTree2.Count-1;
			// The distance matrix
			double[,] Dist=new double[LSubTree1.Count,LSubTree2.Count] ;

			//**  matrix filling
			Dist[0,0]=CostUpdate(((SubTreeObject)LSubTree1[0]).SubTree[0][0].ToString(),((SubTreeObject)LSubTree1[0]).SubTree[0][1].ToString(),((SubTreeObject)LSubTree2[0]).SubTree[0][0].ToString(),((SubTreeObject)LSubTree2[0]).SubTree[0][1].ToString(),CostModel);
			Console.Write("Upd "+((SubTreeObject)LSubTree1[0]).SubTree[0][0].ToString()+ " , "+((SubTreeObject)LSubTree2[0]).SubTree[0][0].ToString());
			Console.WriteLine("  Dist[0,0] "+Dist[0,0] );
			int i,j;
			if (n1>0)
			{
				// First column: root cost plus the running sum of first-tree subtree costs, e.g.
				// Dist[0,0]=1 and costs 2 and 3 give 1, 3, 6.
				for(i=1;i<=n1;i++)
				{
					Dist[i,0]=Dist[i-1,0]+((SubTreeObject)LSubTree1[i]).cost;
				}
			}
			if (n2 > 0) 
			{
				for(j=1;j<=n2;j++)
				{
					Dist[0,j]=Dist[0,j-1]+((SubTreeObject)LSubTree2[j]).cost;
				}
			}
			if ((n1>0) && (n2>0))
			{
				// UpdateCost recurses into every pair (i,j), so each level compares all n1*n2
				// subtree pairs; e.g. Dist[i-1,j]=3 plus cost 2 gives 5, Dist[i,j-1]=4 plus cost 2
				// gives 6, and Dist[i-1,j-1]=1 plus a recursive 2 gives 3, which wins.
				for(i=1;i<=n1;i++)
				{
					for(j=1;j<=n2;j++)
					{
						double InsertCost = Dist[i-1,j]+((SubTreeObject)LSubTree1[i]).cost;
						double DeleteCost = Dist[i,j-1]+((SubTreeObject)LSubTree2[j]).cost;
						double UpdateCost = Dist[i-1,j-1] + EditDistanceCore(((SubTreeObject)LSubTree1[i]).SubTree,((SubTreeObject)LSubTree2[j]).SubTree,A,B,CostModel,EDMapping); 
						Dist[i, j]=Math.Min(InsertCost,Math.Min(DeleteCost, UpdateCost));
					}
				}
			}
			// Recursive calls finish during the fill, so inner pairs are appended to MatrixSystem
			// before this outer pair; EditScriptRecovery finds them there by their subtree lists.
			if(EDMapping)
			{
				ArrayList MSys=new ArrayList();
				MSys.Add(Dist);
				MSys.Add(LSubTree1);
				MSys.Add(LSubTree2);
				MatrixSystem.Add(MSys);
			}
			// The bottom-right cell covers both full subtree lists and is the distance.
			return Dist[n1,n2];
		} //End Function
		// end of first general subroutine computing ordered tree edit distance_________


		/// specific subroutine computing ordered tree edit distance conjunctive DTD vs document
		static private double EditDistanceCore_DTD_XML(string [][] DTD,string [][] Doc,ArrayList A, ArrayList B,int CostModel)
		{//initializations________
			Console.WriteLine("Debut TED Document/Grammaire");
			int n1,n2; // number of subtrees
			// The DTD side uses the conjunctive splitter; field [0][2] of each subtree's first row
			// is read below as an occurrence marker.
			ArrayList LSubTree1=ClassSubTrees.OneLevelSubTreeIdentification_ConjunctiveDTD(DTD);
			ArrayList LSubTree2=ClassSubTrees.OneLevelSubTreeIdentification(Doc);

			///***update subtrees
			bool identicalSt;
			// DTD subtrees are matched with the conjunctive equality test; document subtrees use
			// the general test.
			foreach (SubTreeObject tLST1 in LSubTree1)
			{
				foreach (SubTreeObject tA in A)
				{
					identicalSt=ClassSubTrees.ConjunctiveDTDSubTreeEquality(tA,tLST1);
					if(identicalSt)
					{
						tLST1.cost=tA.cost;
						break;
					}
				}
			}

			foreach (SubTreeObject tLST2 in LSubTree2)
			{
				foreach (SubTreeObject tB in B)
				{
					identicalSt=ClassSubTrees.SubTreeEquality(tB,tLST2);
					if(identicalSt)
					{
						tLST2.cost=tB.cost;
						break;
					}
				}
			}
			n1=LSubTree1.Count-1;
			n2=LSubTree2.Count-1;
			// The distance matrix
			double[,] Dist=new double[LSubTree1.Count,LSubTree2.Count] ;

			//**  matrix filling
			Dist[0,0]=CostUpdate(((SubTreeObject)LSubTree1[0]).SubTree[0][0].ToString(),((SubTreeObject)LSubTree1[0]).SubTree[0][1].ToString(),((SubTreeObject)LSubTree2[0]).SubTree[0][0].ToString(),((SubTreeObject)LSubTree2[0]).SubTree[0][1].ToString(),CostModel);
			int i,j;
			if (n1>0)
			{
				for(i=1;i<=n1;i++)
				{
					Console.WriteLine(((SubTreeObject)LSubTree1[i]).SubTree[0][0].ToString()+" "+((SubTreeObject)LSubTree1[i]).SubTree[0][1].ToString()+" "+((SubTreeObject)LSubTree1[i]).SubTree[0][2].ToString());
					// Subtrees marked "?" or "*" add nothing to the first column, so leaving them
					// unmatched is free; e.g. Dist[0,0]=0 with a "?" subtree of cost 2 and a plain
					// one of cost 3 gives 0, 0, 3.
					if(((SubTreeObject)LSubTree1[i]).SubTree[0][2].ToString()=="?" || ((SubTreeObject)LSubTree1[i]).SubTree[0][2].ToString()=="*") 
					{
						Dist[i,0]=Dist[i-1,0];
						Console.WriteLine("null cost");
					}
					else
					{
						Dist[i,0]=Dist[i-1,0]+((SubTreeObject)LSubTree1[i]).cost;
						Console.WriteLine("sub-tree cost = "+((SubTreeObject)LSubTree1[i]).cost);
					}
				}
			}
			if (n2 > 0) 
			{
				for(j=1;j<=n2;j++)
				{
					Dist[0,j]=Dist[0,j-1]+((SubTreeObject)LSubTree2[j]).cost;
				}
			}
			if ((n1>0) && (n2>0))
			{
				for(i=1;i<=n1;i++)
				{
					for(j=1;j<=n2;j++)
					{
						// For "?" the DTD subtree may be skipped at no cost, so InsertCost is
						// Dist[i-1,j] unchanged.
						if(((SubTreeObject)LSubTree1[i]).SubTree[0][2].ToString()=="?")
						{
							double InsertCost = Dist[i-1,j];
							double DeleteCost = Dist[i,j-1]+((SubTreeObject)LSubTree2[j]).cost;
							double UpdateCost = Dist[i-1,j-1] + EditDistanceCore_DTD_XML(((SubTreeObject)LSubTree1[i]).SubTree,((SubTreeObject)LSubTree2[j]).SubTree,A,B,CostModel); 
							Dist[i, j]=Math.Min(InsertCost,Math.Min(DeleteCost, UpdateCost));
						}
						else if(((SubTreeObject)LSubTree1[i]).SubTree[0][2].ToString()=="*")
						{
							double InsertCost = Dist[i-1,j];
							double DeleteCost = Dist[i,j-1]+((SubTreeObject)LSubTree2[j]).cost;
							double min2=Math.Min(Dist[i-1,j-1],Dist[i,j-1]);
							double UpdateCost = min2+EditDistanceCore_DTD_XML(((SubTreeObject)LSubTree1[i]).SubTree,((SubTreeObject)LSubTree2[j]).SubTree,A,B,CostModel); 
							Dist[i, j]=Math.Min(InsertCost,Math.Min(DeleteCost, UpdateCost));
						}
						else
						{
							double InsertCost = Dist[i-1,j]+((SubTreeObject)LSubTree1[i]).cost;
							double DeleteCost = Dist[i,j-1]+((SubTreeObject)LSubTree2[j]).cost;
							double UpdateCost = Dist[i-1,j-1] + EditDistanceCore_DTD_XML(((SubTreeObject)LSubTree1[i]).SubTree,((SubTreeObject)LSubTree2[j]).SubTree,A,B,CostModel); 
							Dist[i, j]=Math.Min(InsertCost,Math.Min(DeleteCost, UpdateCost));
						}
					}
				}
			}
			// Unlike the other variants, this one stores its matrix whatever the caller wants.
			MatrixSystem.Add(new ArrayList(new object[] { Dist, LSubTree1, LSubTree2 }));
			return Dist[n1,n2];
		} //End Function

		/// specific subroutine computing ordered tree edit distance combined approach
		static private double EditDistanceCoreCombinedStructuralSemantic(string [][] ST1,string [][] ST2,int level,ArrayList A, ArrayList B, double alpha, bool EDMapping)
		{
			//initializations________
			int n1,n2; // number of subtrees
			// Both trees use the general splitter but are matched with SubTreeIdentity rather than
			// SubTreeEquality.
			ArrayList LSubTree1=ClassSubTrees.OneLevelSubTreeIdentification(ST1);
			ArrayList LSubTree2=ClassSubTrees.OneLevelSubTreeIdentification(ST2);

			///***update subtrees
			bool identicalSt;
			foreach (SubTreeObject tLST1 in LSubTree1)
			{
				foreach (SubTreeObject tA in A)
				{
					identicalSt=ClassSubTrees.SubTreeIdentity(tA,tLST1);
					if(identicalSt)
					{
						tLST1.cost=tA.cost;
						// A match overwrites level with the matched entry's level minus one, so
						// the level passed in survives only when nothing matches.
						level=tA.level-1;
						break;
					}
				}
			}
			foreach (SubTreeObject tLST2 in LSubTree2)
			{
				foreach (SubTreeObject tB in B)
				{
					identicalSt=ClassSubTrees.SubTreeIdentity(tB,tLST2);
					if(identicalSt)
					{
						tLST2.cost=tB.cost;
						// B is scanned after A, so a match here replaces any level set from A; the
						// last match found decides the level used for the root cost.
						level=tB.level-1;
						break;
					}
				}
			}
			// The root update cost, computed just below from the first fields of the two root
			// rows, depends on level as left by the loops above and on alpha.
			n1=LSubTree1.Count-1;
			n2=LSubTree2.Count-1;
			// The distance matrix
			double[,] Dist=new double[LSubTree1.Count,LSubTree2.Count] ;

			//**  matrix filling
			Dist[0,0]=CostUpdateCombinedStructuralSemantic(((SubTreeObject)LSubTree1[0]).SubTree[0][0].ToString(),((SubTreeObject)LSubTree2[0]).SubTree[0][0].ToString(),level,alpha);

			int i,j;
			if (n1>0)
			{
				for(i=1;i<=n1;i++)
				{
					Dist[i,0]=Dist[i-1,0]+((SubTreeObject)LSubTree1[i]).cost;
				}
			}
			if (n2 > 0) 
			{
				for(j=1;j<=n2;j++)
				{
					Dist[0,j]=Dist[0,j-1]+((SubTreeObject)LSubTree2[j]).cost;
				}
			}
			if ((n1>0) && (n2>0))
			{
				for(i=1;i<=n1;i++)
				{
					for(j=1;j<=n2;j++)
					{
						double InsertCost = Dist[i-1,j]+((SubTreeObject)LSubTree1[i]).cost;
						double DeleteCost = Dist[i,j-1]+((SubTreeObject)LSubTree2[j]).cost;
						// Children are called with level+1, but the callee replaces that value if
						// any of its subtrees match A or B.
						double UpdateCost = Dist[i-1,j-1] + EditDistanceCoreCombinedStructuralSemantic(((SubTreeObject)LSubTree1[i]).SubTree,((SubTreeObject)LSubTree2[j]).SubTree,level+1,A,B,alpha, EDMapping);
						Dist[i, j]=Math.Min(InsertCost,Math.Min(DeleteCost, UpdateCost));
					}
				}
			}
			if(EDMapping)
			{
				ArrayList MSys=new ArrayList();
				MSys.Add(Dist);
				MSys.Add(LSubTree1);
				MSys.Add(LSubTree2);
				MatrixSystem.Add(MSys);
			}
			return Dist[n1,n2];
		} //End Function

		// specific subroutine computing ordered tree edit distance GML documents_____
		static private double EditDistanceCore_GML(string [][] QueryST, string [][] GMLST,ArrayList A, ArrayList B, double QueryRootSbSimFact, double alpha,bool TemplateQuerying, bool EDMapping)
		{
			int n1,n2; // number of subtrees
			// Both query and GML trees use the GML splitter and the GML identity test.
			ArrayList LSubTree1=ClassSubTrees.OneLevelSubTreeIdentification_GML(QueryST);
			ArrayList LSubTree2=ClassSubTrees.OneLevelSubTreeIdentification_GML(GMLST);
			///***update subtrees
			bool identicalSt;
			foreach (SubTreeObject tLST1 in LSubTree1)
			{
				foreach (SubTreeObject tA in A)
				{
					identicalSt=ClassSubTrees.SubTreeIdentity_GML(tA,tLST1);
					if(identicalSt)
					{
						tLST1.cost=tA.cost;
						break;
					}
				}
			}
			foreach (SubTreeObject tLST2 in LSubTree2)
			{
				foreach (SubTreeObject tB in B)
				{
					identicalSt=ClassSubTrees.SubTreeIdentity_GML(tB,tLST2);
					if(identicalSt)
					{
						tLST2.cost=tB.cost;
						break;
					}
				}
			}
			// The root cost below takes the whole root rows plus QueryRootSbSimFact, which in
			// nested calls is the value computed for the query subtree at the parent level.
			n1=LSubTree1.Count-1;
			n2=LSubTree2.Count-1;
			// The distance matrix
			double[,] Dist=new double[LSubTree1.Count,LSubTree2.Count] ;

			//**  matrix filling
			Dist[0,0]=CostUpdate_GML(((SubTreeObject)LSubTree1[0]).SubTree[0] , ((SubTreeObject)LSubTree2[0]).SubTree[0] , QueryRootSbSimFact ,alpha);
			Console.Write("Upd "+((SubTreeObject)LSubTree1[0]).SubTree[0][0].ToString()+ " , "+((SubTreeObject)LSubTree2[0]).SubTree[0][0].ToString());
			Console.WriteLine("  Dist[0,0] "+Dist[0,0] );
			int i,j;
			if (n1>0)
			{
				for(i=1;i<=n1;i++)
				{
					Dist[i,0]=Dist[i-1,0]+((SubTreeObject)LSubTree1[i]).cost;
				}
			}
			if (n2 > 0) 
			{
				for(j=1;j<=n2;j++)
				{ 
					// Only with TemplateQuerying are GML-side subtrees charged; otherwise the
					// first row stays at Dist[0,0], e.g. costs 2 and 3 give Dist[0,0],
					// Dist[0,0]+2, Dist[0,0]+5 versus three copies of Dist[0,0].
					if(TemplateQuerying)
					{
						Dist[0,j]=Dist[0,j-1]+((SubTreeObject)LSubTree2[j]).cost;
					}
					else
					{
						Dist[0,j]=Dist[0,j-1];
					}
				}
			}
			if ((n1>0) && (n2>0))
			{
				for(i=1;i<=n1;i++)
				{
					for(j=1;j<=n2;j++)
					{
						double InsertCost = Dist[i-1,j]+((SubTreeObject)LSubTree1[i]).cost;
						// Same rule as the first row: skipping a GML subtree costs nothing unless
						// TemplateQuerying is set.
						double DeleteCost=0;
						if(TemplateQuerying)
						{
							DeleteCost = Dist[i,j-1]+((SubTreeObject)LSubTree2[j]).cost;
						}
						else
						{
							DeleteCost = Dist[i,j-1];
						}
						// The factor passed down is the query subtree's cost divided by its node
						// count, e.g. cost 6 over 3 rows gives 2; the parameter is overwritten, so
						// the caller's value affects only this call's root cell.
						QueryRootSbSimFact=((SubTreeObject)LSubTree1[i]).cost/((SubTreeObject)LSubTree1[i]).SubTree.Length;
						Console.WriteLine("SbSim = "+ QueryRootSbSimFact);
						double UpdateCost = Dist[i-1,j-1] + EditDistanceCore_GML(((SubTreeObject)LSubTree1[i]).SubTree,((SubTreeObject)LSubTree2[j]).SubTree,A,B, QueryRootSbSimFact,alpha,TemplateQuerying, EDMapping);
						Dist[i, j]=Math.Min(InsertCost,Math.Min(DeleteCost, UpdateCost));
					}
				}
			}
			if(EDMapping)
			{
				ArrayList MSys=new ArrayList();
				MSys.Add(Dist);
				MSys.Add(LSubTree1);
				MSys.Add(LSubTree2);
				MatrixSystem.Add(MSys);
			}
			return Dist[n1,n2];
		} //End Function

		// specific subroutine computing ordered tree edit distance DTD documents_____
		static private double EditDistanceCore_DTD(string [][] DTDST1, string [][] DTDST2,int level, ArrayList A, ArrayList B, double[] MatcherParameters, bool EDMapping)
		{
			int n1,n2; // number of subtrees
			// The compact DTD splitter is used on both sides; root rows carry at least six fields,
			// as the log line below prints fields 0 to 5.
			ArrayList LSubTree1=ClassSubTrees.OneLevelSubTreeIdentification_CompactDTD(DTDST1);
			ArrayList LSubTree2=ClassSubTrees.OneLevelSubTreeIdentification_CompactDTD(DTDST2);
			///***update subtrees
			bool identicalSt;
			foreach (SubTreeObject tLST1 in LSubTree1)
			{
				foreach (SubTreeObject tA in A)
				{
					// Only A matches change level here; B matches set the cost alone, unlike the
					// combined variant.
					identicalSt=ClassSubTrees.CompactDTDSubTreeIdentity(tA,tLST1);
					if(identicalSt)
					{
						tLST1.cost=tA.cost;
						level=tA.level-1;
						break;
					}
				}
			}
			foreach (SubTreeObject tLST2 in LSubTree2)
			{
				foreach (SubTreeObject tB in B)
				{
					identicalSt=ClassSubTrees.CompactDTDSubTreeIdentity(tB,tLST2);
					if(identicalSt)
					{
						tLST2.cost=tB.cost;
						break;
					}
				}
			}
			// The root cost below comes from CostUpdateDTDNode with whole root rows, the current
			// level and MatcherParameters.
			n1=LSubTree1.Count-1;
			n2=LSubTree2.Count-1;
			// The distance matrix
			double[,] Dist=new double[LSubTree1.Count,LSubTree2.Count] ;

			//**  matrix filling
			Dist[0,0]=CostUpdateDTDNode(((SubTreeObject)LSubTree1[0]).SubTree[0] , ((SubTreeObject)LSubTree2[0]).SubTree[0] , level ,MatcherParameters);
			Console.Write("Update "+((SubTreeObject)LSubTree1[0]).SubTree[0][0].ToString()+ "  "+((SubTreeObject)LSubTree1[0]).SubTree[0][1].ToString() + " "+((SubTreeObject)LSubTree1[0]).SubTree[0][2].ToString() + " " +((SubTreeObject)LSubTree1[0]).SubTree[0][3].ToString() +" <"+((SubTreeObject)LSubTree1[0]).SubTree[0][4].ToString()+"> "+((SubTreeObject)LSubTree1[0]).SubTree[0][5].ToString() +" --- " +
				((SubTreeObject)LSubTree2[0]).SubTree[0][0].ToString()+" "+((SubTreeObject)LSubTree2[0]).SubTree[0][1].ToString() + " "+((SubTreeObject)LSubTree2[0]).SubTree[0][2].ToString() + " " + ((SubTreeObject)LSubTree2[0]).SubTree[0][3].ToString() +" <"+((SubTreeObject)LSubTree2[0]).SubTree[0][4].ToString()+"> "+((SubTreeObject)LSubTree2[0]).SubTree[0][5].ToString() );
			Console.WriteLine("  Dist[0,0] "+Dist[0,0] );
			int i,j;
			if (n1>0)
			{
				for(i=1;i<=n1;i++)
				{
					Dist[i,0]=Dist[i-1,0]+((SubTreeObject)LSubTree1[i]).cost;
				}
			}
			if (n2 > 0) 
			{
				for(j=1;j<=n2;j++)
				{
					Dist[0,j]=Dist[0,j-1]+((SubTreeObject)LSubTree2[j]).cost;
				}
			}
			if ((n1>0) && (n2>0))
			{
				for(i=1;i<=n1;i++)
				{
					for(j=1;j<=n2;j++)
					{
						double InsertCost = Dist[i-1,j]+((SubTreeObject)LSubTree1[i]).cost;
						double DeleteCost = Dist[i,j-1]+((SubTreeObject)LSubTree2[j]).cost;
						Console.WriteLine("recursivity");
						// Children are compared one level deeper through the same method.
						double UpdateCost = Dist[i-1,j-1] + EditDistanceCore_DTD(((SubTreeObject)LSubTree1[i]).SubTree,((SubTreeObject)LSubTree2[j]).SubTree,level+1,A,B,MatcherParameters, EDMapping);
						Dist[i, j]=Math.Min(InsertCost,Math.Min(DeleteCost, UpdateCost));
					}
				}
			}
			if(EDMapping)
			{
				ArrayList MSys=new ArrayList();
				MSys.Add(Dist);
				MSys.Add(LSubTree1);
				MSys.Add(LSubTree2);
				MatrixSystem.Add(MSys);
			}
			return Dist[n1,n2];
		} //End Function

		// Edit Script Recovery ___________________________

		static private void EditScriptRecovery(string [][] ST1, string [][] ST2,ArrayList A, ArrayList B)
		{
			//initializations
			int n1,n2; // number of subtrees
			int i,j;
			// A 1x1 placeholder until a stored matrix matching these subtree lists is found below.
			double[,] Dist=new double[1,1];
			ArrayList LSubTree1=ClassSubTrees.OneLevelSubTreeIdentification(ST1);
			ArrayList LSubTree2=ClassSubTrees.OneLevelSubTreeIdentification(ST2);
			///***update subtrees
			int k=0;
			bool identicalSt;

			// Scanning resumes after the last A entry that matched (k), so matches are taken in
			// order and each entry is used at most once; cost, SelfIndex and
			// MostSimilarSubtreeIndexes are copied together.
			foreach (SubTreeObject tLST1 in LSubTree1)
			{
				for(j=k;j<A.Count;j++)
				{
					identicalSt=ClassSubTrees.SubTreeIdentity_Relaxed(((SubTreeObject)A[j]),tLST1);
					if(identicalSt)
					{
						tLST1.cost=((SubTreeObject)A[j]).cost;
						tLST1.MostSimilarSubtreeIndexes=((SubTreeObject)A[j]).MostSimilarSubtreeIndexes;
						tLST1.SelfIndex=((SubTreeObject)A[j]).SelfIndex;
						k=j+1;
						break;
					}
				}
				Console.Write("");
			}
			// k is reset so the second tree scans B from its start.
			k=0;

			foreach (SubTreeObject tLST2 in LSubTree2)
			{
				for(j=k;j<B.Count;j++)
				{
					identicalSt=ClassSubTrees.SubTreeIdentity_Relaxed(((SubTreeObject)B[j]),tLST2);
					if(identicalSt)
					{
						tLST2.cost=((SubTreeObject)B[j]).cost;
						tLST2.MostSimilarSubtreeIndexes=((SubTreeObject)B[j]).MostSimilarSubtreeIndexes;
						tLST2.SelfIndex=((SubTreeObject)B[j]).SelfIndex;
						k=j+1;
						break;
					}
				}
				Console.WriteLine("");
			}
			Console.WriteLine("tessssssssssssstinnnnnngggg");
			int tr=0;
			// Logs each first-tree subtree with its nature, index, level, size, cost and the first
			// three fields of every node.
			foreach (object tLST2 in LSubTree1)
			{
				SubTreeObject tSTO;
				tSTO=(SubTreeObject)tLST2;
				Console.WriteLine("Subtree n# "+tr+", is of nature "+tSTO.nature+", of selfIndex "+tSTO.SelfIndex+", is of level "+tSTO.level+", of cardinality "+tSTO.SubTree.Length+", of cost "+tSTO.cost+", and consists of the following nodes :");
				for(i=0;i<tSTO.SubTree.Length;i++)
				{
					Console.Write(tSTO.SubTree[i][0].ToString()+ " "+tSTO.SubTree[i][1].ToString()+", "+tSTO.SubTree[i][2].ToString()+", ");
				}
				Console.WriteLine();
				tr++;
			}
			Console.WriteLine(" ********************* ");
			tr=0;
			// Same log for the second tree.
			foreach (object tLST2 in LSubTree2)
			{
				SubTreeObject tSTO;
				tSTO=(SubTreeObject)tLST2;
				Console.WriteLine("Subtree n# "+tr+", is of nature "+tSTO.nature+", of self index "+tSTO.SelfIndex+", is of level "+tSTO.level+", of cardinality "+tSTO.SubTree.Length+", of cost "+tSTO.cost+", and consists of the following nodes :");
				for(i=0;i<tSTO.SubTree.Length;i++)
				{
					Console.Write(tSTO.SubTree[i][0].ToString()+ " "+tSTO.SubTree[i][1].ToString()+", "+tSTO.SubTree[i][2].ToString()+", ");
				}
				Console.WriteLine();
				tr++;
			}

			n1=LSubTree1.Count-1;
			n2=LSubTree2.Count-1;

			//parceling the stored matrixes
			bool Edt=false;
			bool Est=false;
			// Edt and Est are reassigned on every inner iteration, so what decides is the
			// comparison of the last entries of each list pair; the first stored system that
			// passes is used.
			foreach (ArrayList SystMatr in MatrixSystem)
			{
				/// research of the first subtree
				foreach (SubTreeObject tSub1 in (ArrayList)SystMatr[1])
				{
					foreach (SubTreeObject tSub2 in LSubTree1)
					{
						Edt=ClassSubTrees.SubTreeIdentity(tSub1,tSub2);
					}
				}
				if(Edt)
				{
					foreach (SubTreeObject tSub3 in (ArrayList)SystMatr[2])
					{
						foreach (SubTreeObject tSub4 in LSubTree2)
						{
							Est=ClassSubTrees.SubTreeIdentity(tSub3,tSub4);
						}
					}
					if(Est) 
					{
						Dist=(double[,])SystMatr[0];

						// The break right after Remove is needed, since continuing a foreach over
						// an ArrayList after changing it throws; removal also makes a later call
						// for an equal pair take the next stored matrix.
						MatrixSystem.Remove(SystMatr);
						break;
					}
				}

			}
			// Backtracks from the bottom-right cell with exact double equality, trying a
			// first-tree step (recorded as TreeDeletion) before a second-tree step
			// (TreeInsertion), so ties favour TreeDeletion.
			i=n1;
			j=n2;
			while (i>0 && j>0)
			{

				if(Dist[i,j]==Dist[i-1,j]+((SubTreeObject)LSubTree1[i]).cost)
				{
					ESObject E;
					E=new ESObject("TreeDeletion",((SubTreeObject)LSubTree1[i]).cost, ((SubTreeObject)LSubTree1[i]).SelfIndex,((SubTreeObject)LSubTree1[i]).MostSimilarSubtreeIndexes);
					EScript.Add(E);
					i--;
				}
				else if(Dist[i,j]==Dist[i,j-1]+((SubTreeObject)LSubTree2[j]).cost)
				{
					ESObject E;
					E=new ESObject("TreeInsertion",((SubTreeObject)LSubTree2[j]).cost,((SubTreeObject)LSubTree2[j]).SelfIndex,((SubTreeObject)LSubTree2[j]).MostSimilarSubtreeIndexes);
					EScript.Add(E);
					j--;
				}
				else
				{
					// A diagonal step recurses only when the two subtrees differ; the recursive
					// call appends its operations to EScript and consumes a stored matrix before
					// this level goes on.
					if(!ClassSubTrees.SubTreeEquality(((SubTreeObject)LSubTree1[i]),((SubTreeObject)LSubTree2[j])))
					{
						Console.WriteLine("recusrivite");
						EditScriptRecovery(((SubTreeObject)LSubTree1[i]).SubTree,((SubTreeObject)LSubTree2[j]).SubTree,A,B);
					}
					i--;
					j--;
				}
			}
			// Once one list is exhausted, the remaining subtrees on the other side are emitted one
			// by one.
			while (i>0)
			{
				ESObject E;
				E=new ESObject("TreeDeletion",((SubTreeObject)LSubTree1[i]).cost, ((SubTreeObject)LSubTree1[i]).SelfIndex,((SubTreeObject)LSubTree1[i]).MostSimilarSubtreeIndexes);
				EScript.Add(E);
				i--;
			}
			while (j>0)
			{
				ESObject E;
				E=new ESObject("TreeInsertion",((SubTreeObject)LSubTree2[j]).cost,((SubTreeObject)LSubTree2[j]).SelfIndex,((SubTreeObject)LSubTree2[j]).MostSimilarSubtreeIndexes);
				EScript.Add(E);
				j--;
			}
			// The roots' first fields are compared as string values; when they differ, an Update
			// is recorded with Dist[0,0] as its cost and the second root's SelfIndex as its only
			// target.
			if(i==0 && j==0 && ((SubTreeObject)LSubTree1[i]).SubTree[0][0]!=((SubTreeObject)LSubTree2[j]).SubTree[0][0])
			{
				ArrayList LMSO=new ArrayList();
				LMSO.Add(((SubTreeObject)LSubTree2[j]).SelfIndex);
				ESObject E;
				E=new ESObject("Update",Dist[0,0],((SubTreeObject)LSubTree1[i]).SelfIndex,LMSO);
				EScript.Add(E);
			}
		} //End Sub
		// End Of Edit Script Recovery____________________
	}
}
