/*
 * Computes a hierarchical edit distance between two documents given as flat lists of nodes, each
 * node a string array with a name at index 0 and an integer depth at index 1. EditDistance fills a
 * dynamic-programming matrix whose moves are priced by CostDelete, CostInsert and CostUpdate.
 * Under cost models 2 to 5, most of those calls open a fresh OleDb connection from the
 * "WordSimilarity" connection string and read a word similarity score from
 * tbl_word_similarity_lin. CBS runs a matrix with unit costs and exact matches only, then turns
 * the distance into a count of matched nodes. Further private cost functions price updates from an
 * alpha-weighted blend, from GML query nodes and from DTD nodes.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Xml.Schema;

namespace XMLSimilarity
{
	/// <summary> Edit distance and cost functions used to compare document nodes.
	/// </summary>
	public partial class ClassEditDistance
{
        private static System.Collections.ArrayList DTD_buffer;
        private static int ESArrayCounter;
	//----------------------------------Class Constructor------------------------------------------------
	//---------------------------------------------------------------------------------------------------
	public ClassEditDistance()
	{
	}

	// Return the cost of the delete operator
	// The default value is 1
	public static double CostDelete()
	{
		// Unit cost used by CBS, so its distance counts deleted and inserted nodes one for one.
		return 1;
	}

	// CostModel==1: cost =1/(1+depth)
	// CostModel 2-5: the node is compared with the nearest preceding node of a smaller depth
	// Any other model: cost =1
	public static double CostDelete(string a,string adepth,string[][] A,decimal I,int CostModel)
	{ double CostDel;
		// A single-space name is used for the parent when no shallower node is found; it is then
		// looked up and compared like any other name.
		string b2=" ";
		string b2depth=" ";
		if (CostModel== 1)
		{
			// Deeper nodes are cheaper to remove: depth "0" costs 1 and depth "2" costs 1/3.
			CostDel= 1/(1+Convert.ToDouble(adepth));
			return CostDel;
		}
		else if (CostModel>= 2 && CostModel<= 5)
		{
			// The search needs I>0, so at I==0 b2 keeps the single-space name. When called from
			// EditDistance, A[I] is the node itself, and the strict < test below skips it because
			// its depth equals adepth.
			if (I> 0)
			{
				// Walks backwards to the nearest earlier node whose depth is smaller than adepth;
				// b2 and b2depth take that node's values.
				for (int j= Convert.ToInt32(I) ; j>=0 ; j--)
				{	if (Convert.ToInt32(A[j][1])<Convert.ToInt32(adepth))
					{
						b2 = A[j][0];
						b2depth = A[j][1];
						break;
					}
				}
			}
			// OleDb binds ? placeholders by position, not by name, so the four AddWithValue calls
			// must stay in this order. The OR makes the lookup match the two words in either
			// column order.
			string sqlstr= "SELECT * FROM tbl_word_similarity_lin WHERE ( lower(Word1) LIKE ? AND Lower(Word2) LIKE ?) OR " +
				"( lower(Word2) LIKE ? AND Lower(Word1) LIKE ?)";
			// A new connection is made on every call. If the connection string is missing from the
			// configuration, the indexer returns null and reading ConnectionString throws.
			OleDbConnection myconnection = new OleDbConnection(System.Configuration.ConfigurationManager.ConnectionStrings["WordSimilarity"].ConnectionString);
			OleDbCommand mycommand = new OleDbCommand(sqlstr, myconnection);
			mycommand.Parameters.AddWithValue("@Word1", a.ToLower());
			mycommand.Parameters.AddWithValue("@Word2", b2.ToLower());
			mycommand.Parameters.AddWithValue("@Word3", a.ToLower());
			mycommand.Parameters.AddWithValue("@Word4", b2.ToLower());
			OleDbDataAdapter myadapter = new OleDbDataAdapter(mycommand);
			WordSimilarity wordsimilarity = new WordSimilarity();
			BindingContext mybindingcontext = new BindingContext();

			// The adapter's Fill below runs the query again and opens and closes the connection
			// itself, so the rows used come only from Fill.
			myconnection.Open();
			mycommand.ExecuteNonQuery();
			myconnection.Close();
			wordsimilarity.Clear();
			// Only the first returned row is read, and its column at index 2 is taken as the
			// similarity.
			myadapter.Fill(wordsimilarity,"tbl_word_similarity");
			if (CostModel== 2)
			{
				if (a.ToLower()== b2.ToLower())
				{
					// Under model 2, a node named like its parent halves the depth cost: depth 1
					// gives 0.5*0.5 = 0.25.
					CostDel= 0.5*(1/(1+Convert.ToDouble(adepth)));
				}
				else if (mybindingcontext[wordsimilarity,"tbl_word_similarity"].Count==0)
				{
					CostDel= 1/(1+Convert.ToDouble(adepth));
				}
				else
				{
					// Model 2 costs 1/(1+sim)/(1+depth); sim 0.5 at depth 1 gives (1/1.5)*(1/2) ≈
					// 0.333. When no row is found, the plain depth cost is used instead.
					CostDel= 1/(1+Convert.ToDouble(wordsimilarity.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString()))*(1/(1+Convert.ToDouble(adepth)));
				}
			}
			else if (CostModel== 3)
			{
				if (a.ToLower()== b2.ToLower())
				{
					CostDel= 1/Math.Exp(1)*(1/(1+Convert.ToDouble(adepth)));
				}
				else if (mybindingcontext[wordsimilarity,"tbl_word_similarity"].Count==0)
				{
					CostDel= 1/(1+Convert.ToDouble(adepth));
				}
				else
				{
					// Model 3 costs e^-sim/(1+depth); sim 1 at depth 0 gives about 0.368, the same
					// as a node named like its parent.
					CostDel= 1/Math.Exp(Convert.ToDouble(wordsimilarity.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString()))*(1/(1+Convert.ToDouble(adepth)));
				}
			}
			else if (CostModel== 4)
			{
				if (a.ToLower()== b2.ToLower())
				{
					CostDel= (1-Math.Tanh(1))*(1/(1+Convert.ToDouble(adepth)));
				}
				else if (mybindingcontext[wordsimilarity,"tbl_word_similarity"].Count==0)
				{
					CostDel= 1/(1+Convert.ToDouble(adepth));
				}
				else
				{
					// Model 4 costs (1-tanh(sim))/(1+depth); tanh(1) ≈ 0.762, so sim 1 at depth 0
					// costs about 0.238.
					CostDel= (1-Math.Tanh(Convert.ToDouble(wordsimilarity.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString())))*(1/(1+Convert.ToDouble(adepth)));
				}
			}
			else
			{
				// Model 5, the last case in the 2 to 5 range, makes removing a node named like its
				// parent free.
				if (a.ToLower()== b2.ToLower())
				{
					CostDel= 0;
				}
				else if (mybindingcontext[wordsimilarity,"tbl_word_similarity"].Count==0)
				{
					CostDel= 1/(1+Convert.ToDouble(adepth));
				}
				else
				{
					// Model 5 costs (1-sim)/(1+depth); sim 0.8 at depth 1 gives 0.2*0.5 = 0.1.
					CostDel= (1-Convert.ToDouble(wordsimilarity.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString()))*(1/(1+Convert.ToDouble(adepth)));
				}
			}
			return CostDel;
		}
		else
		{
			CostDel= 1;
			return CostDel;
		}
	}

	//---------------------------------------------------------------

	// Return the cost of the insert operator
	// The default value is 1
	public static double CostInsert()
	{
		return 1;
	}

	// CostModel==1: cost =1/(1+depth)
	// CostModel 2-5: the node is compared with the nearest preceding node of a smaller depth
	// Any other model: cost =1
	public static double CostInsert(string b,string bdepth,string[][] A,decimal I,int CostModel)		//Cost des insertions
	{ double CostInsert;
		// Same single-space default as in CostDelete. Here the backward search runs over A, which
		// EditDistance passes as doc1, and compares against the depth of the inserted node b.
		string b2=" ";
		string b2depth=" ";
		if (CostModel== 1)
		{
			CostInsert= 1/(1+Convert.ToDouble(bdepth));
		}
		else if (CostModel>= 2 && CostModel<= 5)
		{
			bool found= false;
			// Unlike CostDelete, this accepts I==0. I=-1, which EditDistance passes for row 0,
			// skips the search entirely.
			if (I>= 0)
			{	for (int j= Convert.ToInt32(I) ; j>=0 ; j--)
				{	if (Convert.ToInt32(A[j][1])<Convert.ToInt32(bdepth))
					{
						b2 = A[j][0];
						b2depth = A[j][1];
						found= true;
						break;
					}
				}
			}
			if (!found)
			{
				// When no shallower node is found, the single-space name is written to the
				// console, and the lookup then goes ahead with it.
				System.Console.WriteLine("a = " + b2);
			}

			string sqlstr= "SELECT * FROM tbl_word_similarity_lin WHERE ( lower(Word1) LIKE ? AND Lower(Word2) LIKE ?) OR " +
				"( lower(Word2) LIKE ? AND Lower(Word1) LIKE ?)";
			OleDbConnection myconnection = new OleDbConnection(System.Configuration.ConfigurationManager.ConnectionStrings["WordSimilarity"].ConnectionString);
            OleDbCommand mycommand = new OleDbCommand(sqlstr, myconnection);
			// Same positional binding order as the other lookups, with the found node first and b
			// second. The symmetric query matches the pair either way round.
			mycommand.Parameters.AddWithValue("@Word1", b2.ToLower());
			mycommand.Parameters.AddWithValue("@Word2", b.ToLower());
			mycommand.Parameters.AddWithValue("@Word3", b2.ToLower());
			mycommand.Parameters.AddWithValue("@Word4", b.ToLower());
			OleDbDataAdapter myadapter = new OleDbDataAdapter(mycommand);
            WordSimilarity wordsimilarity = new WordSimilarity();
			BindingContext mybindingcontext = new BindingContext();

			myconnection.Open();
			mycommand.ExecuteNonQuery();
			myconnection.Close();
			wordsimilarity.Clear();
			myadapter.Fill(wordsimilarity,"tbl_word_similarity");

			if (CostModel== 2)
			{
				// These branches mirror CostDelete's formulas with bdepth in place of adepth, so a
				// node gets the same cost for the same depth and similarity.
				if (b2.ToLower()== b.ToLower())
				{
					CostInsert= 0.5*(1/(1+Convert.ToDouble(bdepth)));
				}
				else if (mybindingcontext[wordsimilarity,"tbl_word_similarity"].Count==0)
				{
					CostInsert= 1/(1+Convert.ToDouble(bdepth));
				}
				else
				{
					CostInsert= 1/(1+Convert.ToDouble(wordsimilarity.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString()))*(1/(1+Convert.ToDouble(bdepth)));
				}
			}
			else if (CostModel== 3)
			{
				if (b2.ToLower()== b.ToLower())
				{
					CostInsert= 1/Math.Exp(1)*(1/(1+Convert.ToDouble(bdepth)));
				}
				else if (mybindingcontext[wordsimilarity,"tbl_word_similarity"].Count==0)
				{
					CostInsert= 1/(1+Convert.ToDouble(bdepth));
				}
				else
				{
					CostInsert= 1/Math.Exp(Convert.ToDouble(wordsimilarity.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString()))*(1/(1+Convert.ToDouble(bdepth)));
				}
			}
			else if (CostModel== 4)
			{
				if (b2.ToLower()== b.ToLower())
				{
					CostInsert= (1-Math.Tanh(1))*(1/(1+Convert.ToDouble(bdepth)));
				}
				else if (mybindingcontext[wordsimilarity,"tbl_word_similarity"].Count==0)
				{
					CostInsert= 1/(1+Convert.ToDouble(bdepth));
				}
				else
				{
					CostInsert= (1-Math.Tanh(Convert.ToDouble(wordsimilarity.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString())))*(1/(1+Convert.ToDouble(bdepth)));
				}
			}
			else
			{
				if (b2.ToLower()== b.ToLower())
				{
					CostInsert= 0;
				}
				else if (mybindingcontext[wordsimilarity,"tbl_word_similarity"].Count==0)
				{
					CostInsert= 1/(1+Convert.ToDouble(bdepth));
				}
				else
				{
					CostInsert= (1-Convert.ToDouble(wordsimilarity.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString()))*(1/(1+Convert.ToDouble(bdepth)));
				}
			}
		}	else
		{
			CostInsert=1;
		}

		return CostInsert;
	}

	// Update cost. CostModel defines the model used to compute the cost, sim being the word similarity:
	// CostModel==1: cost =1/(1+depth)
	// CostModel==2: cost =1/(1+sim)*1/(1+depth)
	// CostModel==3: cost =1/e^sim*1/(1+depth)
	// CostModel==4: cost =(1-tanh(sim))*1/(1+depth)
	// CostModel==5: cost =(1-sim)*1/(1+depth)
	// Models 2-5 use 1/(1+depth) when no similarity is known. Any other model costs 1.
	// Identical names always cost 0.
	public static double CostUpdate(string a,string adepth,string b,string bdepth,int CostModel)
	{ double CostSub;
		if (CostModel== 1)
		{
			// Model 1 compares names case-sensitively, while models 2 to 5 lower-case them first.
			// So "Title" against "title" costs 0 under model 2 but 1/(1+depth) under model 1.
			if (a == b)
			{
				CostSub= 0;
			}
			else
			{
				// Only adepth is used. EditDistance calls this method only when both depths are
				// equal, so bdepth would give the same result there.
				CostSub= 1/(1+Convert.ToDouble(adepth));
			}
			return CostSub;
		}
		else if (CostModel>= 2 && CostModel<= 5)
		{
			// Identical names return before any database access, so matching pairs open no
			// connection.
			if (a.ToLower() == b.ToLower())
			{
				CostSub= 0;
				return CostSub;
			}
			string sqlstr= "SELECT * FROM tbl_word_similarity_lin WHERE ( lower(Word1) LIKE ? AND Lower(Word2) LIKE ?) OR " +
				"( lower(Word2) LIKE ? AND Lower(Word1) LIKE ?)";
			OleDbConnection myconnection = new OleDbConnection(System.Configuration.ConfigurationManager.ConnectionStrings["WordSimilarity"].ConnectionString);
			OleDbCommand mycommand = new OleDbCommand(sqlstr, myconnection);
			mycommand.Parameters.AddWithValue("@Word1", a.ToLower());
			mycommand.Parameters.AddWithValue("@Word2", b.ToLower());
			mycommand.Parameters.AddWithValue("@Word3", a.ToLower());
			mycommand.Parameters.AddWithValue("@Word4", b.ToLower());
			OleDbDataAdapter myadapter = new OleDbDataAdapter(mycommand);
			WordSimilarity wordsimilarity = new WordSimilarity();
			BindingContext mybindingcontext = new BindingContext();

			myconnection.Open();
			mycommand.ExecuteNonQuery();
			myconnection.Close();
			wordsimilarity.Clear();
			myadapter.Fill(wordsimilarity,"tbl_word_similarity");
			// This test comes before the model switch, so every model from 2 to 5 falls back to
			// 1/(1+depth) when the pair is missing from the table.
			if (mybindingcontext[wordsimilarity,"tbl_word_similarity"].Count==0)
			{
				CostSub= 1/(1+Convert.ToDouble(adepth));
			}
			else if (CostModel== 2)
			{
				// Follows the formulas listed above the method; for example, model 2 with sim 1 at
				// depth 0 gives 0.5.
				CostSub= 1/(1+Convert.ToDouble(wordsimilarity.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString()))*(1/(1+Convert.ToDouble(adepth)));
			}
			else if (CostModel== 3)
			{
				CostSub= 1/Math.Exp(Convert.ToDouble(wordsimilarity.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString()))*(1/(1+Convert.ToDouble(adepth)));
			}
			else if (CostModel== 4)
			{
				CostSub= (1-Math.Tanh(Convert.ToDouble(wordsimilarity.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString())))*(1/(1+Convert.ToDouble(adepth)));
			}
			else
			{
				CostSub= (1-Convert.ToDouble(wordsimilarity.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString()))*(1/(1+Convert.ToDouble(adepth)));
			}
			return CostSub;
		}
		else
		{
			// Any other model costs 0 for names that are equal case-sensitively and 1 otherwise.
			if (a == b)
			{
				CostSub= 0;
			}
			else
			{
				CostSub= 1;
			}
			return CostSub;
		}
	}

	// ==================================================================================================== //
	// Description of param alpha: 0<=alpha<=1, let sim mean sim(n1,n2), then
	// CostSub=(1-(1-alpha)*sim)*(alpha+1/(1+level))/(1+alpha*1/(1+level))
	// With alpha 1 only identical names cost 0, all others cost 1.
	private static double CostUpdateCombinedStructuralSemantic(string a, string b,int level, double alpha)
	{
		double CostSub;
		// alpha weighs structure and alphaSem weighs the word similarity; alpha 1 turns the
		// similarity off.
		double alphaSem= 1-alpha;
		// This is an exact floating-point test, so only an alpha giving exactly zero here takes
		// the branch that skips the database.
		if (alphaSem == 0)
		{
			if (a.ToLower() == b.ToLower())
			{
				CostSub = 0;
			}
			else
			{CostSub= 1;}
			return CostSub;
		}
		else
		{
			if (a.ToLower() == b.ToLower())
			{
				CostSub = 0;
				return CostSub;
			}
			else
			{
				string sqlstr= "SELECT * FROM tbl_word_similarity_lin WHERE ( lower(Word1) LIKE ? AND Lower(Word2) LIKE ?) OR " +
					"( lower(Word2) LIKE ? AND Lower(Word1) LIKE ?)";
				OleDbConnection myconnection = new OleDbConnection(System.Configuration.ConfigurationManager.ConnectionStrings["WordSimilarity"].ConnectionString);
                OleDbCommand mycommand = new OleDbCommand(sqlstr, myconnection);
				mycommand.Parameters.AddWithValue("@Word1", a.ToLower());
				mycommand.Parameters.AddWithValue("@Word2", b.ToLower());
				mycommand.Parameters.AddWithValue("@Word3", a.ToLower());
				mycommand.Parameters.AddWithValue("@Word4", b.ToLower());
				OleDbDataAdapter myadapter = new OleDbDataAdapter(mycommand);
                WordSimilarity wordsimilarity = new WordSimilarity();
				BindingContext mybindingcontext = new BindingContext();

				myconnection.Open();
				mycommand.ExecuteNonQuery();
				myconnection.Close();
				wordsimilarity.Clear();
				myadapter.Fill(wordsimilarity,"tbl_word_similarity");
				// With no stored similarity, only the depth factor
				// (alpha+1/(1+level))/(1+alpha/(1+level)) remains; alpha 0.5 at level 1 gives
				// 1/1.25 = 0.8. With sim 0.6 the cost becomes (1-0.5*0.6)*0.8 = 0.56.
				if (mybindingcontext[wordsimilarity,"tbl_word_similarity"].Count==0)
				{CostSub= (alpha+1/(1+Convert.ToDouble(level)))/(1+alpha*(1/(1+Convert.ToDouble(level))));}
				else
				{CostSub= (1-alphaSem*Convert.ToDouble(wordsimilarity.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString()))*
					((alpha+1/(1+Convert.ToDouble(level)))/(1+alpha*(1/(1+Convert.ToDouble(level)))));}
			}
			// This line is reached only after a lookup, so each pair of differing names is logged
			// with its cost and depth.
			System.Console.WriteLine("Cost Update (" + a + ", "+ b +")=" +CostSub +" depth " +level);
			return CostSub;
		}
	}



	/// <summary>
	/// Fields 4 and 0 of both arrays are read, so each array needs at least five entries.
	/// </summary>
	private static double CostUpdate_GML(string[] QueryNode, string[] GMLNode, double QueryRootSbSimFact, double alpha)
	{
		double CostSub;
		double alphaSem= 1-alpha;
		bool similar;

		if (alphaSem == 0)
		{	similar = true;
			// Field 4 agrees if the two values are equal outright, or if the query's value minus
			// its first two characters equals the GML value. Remove(0,2) runs only when the direct
			// test fails, and it throws if the query value is shorter than two characters. Field 0
			// is then checked by ClassGMLQueryProcessing.QueryNodeSatisfaction.
			if ((QueryNode[4] != GMLNode[4]) &&(QueryNode[4].Remove(0,2) != GMLNode[4]))
			{
				similar = false;
			}
			else
				if (!ClassGMLQueryProcessing.QueryNodeSatisfaction(QueryNode[0],GMLNode[0]))
				{
					similar = false;
				}
			if (similar == true)
			{
				CostSub = 0;
				return CostSub;
			}
			else
			{
				// With alpha 1, any mismatch costs exactly QueryRootSbSimFact.
				CostSub = 1*QueryRootSbSimFact;
				Console.WriteLine("Cost = " + CostSub);
				return CostSub;
			}
		}
		else
		{	similar = true;
			if ((QueryNode[4] != GMLNode[4]) &&(QueryNode[4].Remove(0,2) != GMLNode[4]))
			{
				similar = false;
			}
			else
				if (!ClassGMLQueryProcessing.QueryNodeSatisfaction(QueryNode[0],GMLNode[0]))
				{
					similar = false;
				}
			if (similar == true)
			{
				CostSub = 0;
			}
			else
			{
				// A mismatch cost shrinks as GMLDataQueryNodeSimilarity rises, weighted by 1-alpha
				// and scaled by QueryRootSbSimFact. Factor 1, alpha 0.5 and similarity 0.4 give
				// 1-0.2 = 0.8.
				CostSub= QueryRootSbSimFact*(1-alphaSem*ClassGMLQueryProcessing.GMLDataQueryNodeSimilarity(QueryNode,GMLNode));
			}
			return CostSub;
		}
	}

	private static double CostUpdateDTDNode(string[] b1, string[] c1, int level, double[] MatcherParameters)
	{ bool similar= true;
		// The first six fields must all match for a zero cost, so both arrays need at least six
		// entries. Any difference gives 1 minus ClassMatchers.DTDNodeSimilarity.
		for (int i = 0; i < 6; i++) 
		{if (b1[i]!=c1[i])
		 {similar= false; break;
		 }
		}   
		if (similar)
		{return 0;	}
		else
		{double CostSub= 1- ClassMatchers.DTDNodeSimilarity(b1,c1,MatcherParameters);
			return CostSub;
		}
	}	//end CostUpdateDTDNode



/*---------------------------------------EditDistance------------------------------------*/
//Hierarchical edit distance.
//D[i,j]=min{
//if depth(xi)==depth(yj) then D[i-1,j-1]+cost(xi,yj),
//if depth(xi)>=depth(yj) or yj is the last node then D[i-1,j]+cost(xi, Empty),
//if depth(xi)<=depth(yj) or xi is the last node then D[i,j-1]+cost(Empty,yj)


public static double EditDistance(string[][] doc1,string[][] doc2, int CostModel) 
{
    // Each candidate move is held as a string, and "" means the move is not allowed for this cell.
    string diag, gauche,dessus;
    // D[i,j] holds the least cost of turning the first i nodes of doc1 into the first j nodes of
    // doc2. Row 0 and column 0 stand for an empty prefix.
    double[,] D = new double[doc1.Length + 1, doc2.Length + 1];

						D[0, 0] = 0;
							for (int i =1; i <= doc1.Length; i++)
								{
										// Column 0 adds up the deletions of doc1's nodes in order,
										// each one searching back through doc1 from its own index.
										D[i,0]=D[i-1,0]+CostDelete(doc1[i-1][0],doc1[i-1][1],doc1, i-1, CostModel);
								}
								for (int j = 1; j <= doc2.Length; j++)
								{
										// Row 0 adds up the insertions of doc2's nodes with I=-1,
										// so under models 2 to 5 no earlier node is searched and
										// the single-space name is looked up.
										D[0,j]=D[0,j-1]+CostInsert(doc2[j-1][0],doc2[j-1][1],doc1 , -1,CostModel);
								}
						
								
					// Cells are filled row by row, so D[i-1,j-1], D[i-1,j] and D[i,j-1] are ready
					// before D[i,j].
					for ( int i =1; i <= doc1.Length; i++)
							for ( int j = 1; j<=doc2.Length; j++)
							{
							//Update value first. Second token is level
									if  ((doc1[i-1][1]== doc2[j-1][1])) { diag= Convert.ToString(D[i-1,j-1]+CostUpdate(doc1[i-1][0],doc1[i-1][1],doc2[j-1][0],doc2[j-1][1],CostModel));}
									else {diag= "";}
							//Delete
									if (((Convert.ToInt32(doc1[i-1][1]))>=(Convert.ToInt32(doc2[j-1][1])))||(j==doc2.Length))
										{ gauche= Convert.ToString(D[i-1,j]+CostDelete(doc1[i-1][0],doc1[i-1][1],doc1, i-1 , CostModel));
										}
									else{gauche= "";}
							//Insert		
									if ((Convert.ToInt32(doc1[i-1][1])<=Convert.ToInt32(doc2[j-1][1]))|| (i==doc1.Length)){
										// The insert cost searches back through doc1 from index
										// i-1, not through doc2.
										dessus= Convert.ToString(D[i,j-1]+CostInsert(doc2[j-1][0],doc2[j-1][1],doc1 , i-1, CostModel));}
									else{dessus="";}

									// Exactly one of these seven tests matches, and every cell
									// gets a value. Equal depths always allow the update, and
									// unequal depths allow a delete when x is deeper or an insert
									// when y is deeper. For example, depths 2 and 1 away from the
									// last row and column leave only the delete.
									if  (!diag.Equals("") && (gauche.Equals("")) && (dessus.Equals(""))){D[i,j]= Convert.ToDouble(diag);}
									if  (diag.Equals("") && (!gauche.Equals("")) && dessus.Equals("")){D[i,j]= Convert.ToDouble(gauche);}
									if  (!diag.Equals("") && (!gauche.Equals("")) && dessus.Equals("")){D[i,j]= Math.Min (Convert.ToDouble(diag),Convert.ToDouble(gauche));}
									if  (diag.Equals("") && (gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Convert.ToDouble(dessus);}
									if  (!diag.Equals("") && (gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Math.Min (Convert.ToDouble(diag),Convert.ToDouble(dessus));}
									if  (diag.Equals("") && (!gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Math.Min (Convert.ToDouble(gauche),Convert.ToDouble(dessus));}
									if  (!diag.Equals("") && (!gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Math.Min (Math.Min (Convert.ToDouble(diag),Convert.ToDouble(gauche)),Convert.ToDouble(dessus));}


							}
					// The bottom-right cell is the distance between the whole documents; for two
					// empty documents it is 0.
					return D[doc1.Length,doc2.Length];
}




	//EditDistance with a listbox.
	public static double EditDistance(string[][] doc1,string[][] doc2, int CostModel, System.Windows.Forms.ListBox listBox1) 
	{
		// Same computation as the three-argument overload; only the display call at the end
		// differs.
		string diag, gauche,dessus;
		double[,] D = new double[doc1.Length + 1, doc2.Length + 1];

		D[0, 0] = 0;
		for (int i =1; i <= doc1.Length; i++)
		{
			D[i,0]=D[i-1,0]+CostDelete(doc1[i-1][0],doc1[i-1][1],doc1, i-1, CostModel);
		}
		for (int j = 1; j <= doc2.Length; j++)
		{
			D[0,j]=D[0,j-1]+CostInsert(doc2[j-1][0],doc2[j-1][1],doc1 , -1,CostModel);
		}
						
								
		for ( int i =1; i <= doc1.Length; i++)
			for ( int j = 1; j<=doc2.Length; j++)
			{
				//Update value first. Second token is level
				if  ((doc1[i-1][1]== doc2[j-1][1])) { diag= Convert.ToString(D[i-1,j-1]+CostUpdate(doc1[i-1][0],doc1[i-1][1],doc2[j-1][0],doc2[j-1][1],CostModel));}
				else {diag= "";}
				//Delete
				if (((Convert.ToInt32(doc1[i-1][1]))>=(Convert.ToInt32(doc2[j-1][1])))||(j==doc2.Length))
				{ gauche= Convert.ToString(D[i-1,j]+CostDelete(doc1[i-1][0],doc1[i-1][1],doc1, i-1 , CostModel));
				}
				else{gauche= "";}
				//Insert		
				if ((Convert.ToInt32(doc1[i-1][1])<=Convert.ToInt32(doc2[j-1][1]))|| (i==doc1.Length)){
					dessus= Convert.ToString(D[i,j-1]+CostInsert(doc2[j-1][0],doc2[j-1][1],doc1 , i-1, CostModel));}
				else{dessus="";}

				if  (!diag.Equals("") && (gauche.Equals("")) && (dessus.Equals(""))){D[i,j]= Convert.ToDouble(diag);}
				if  (diag.Equals("") && (!gauche.Equals("")) && dessus.Equals("")){D[i,j]= Convert.ToDouble(gauche);}
				if  (!diag.Equals("") && (!gauche.Equals("")) && dessus.Equals("")){D[i,j]= Math.Min (Convert.ToDouble(diag),Convert.ToDouble(gauche));}
				if  (diag.Equals("") && (gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Convert.ToDouble(dessus);}
				if  (!diag.Equals("") && (gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Math.Min (Convert.ToDouble(diag),Convert.ToDouble(dessus));}
				if  (diag.Equals("") && (!gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Math.Min (Convert.ToDouble(gauche),Convert.ToDouble(dessus));}
				if  (!diag.Equals("") && (!gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Math.Min (Math.Min (Convert.ToDouble(diag),Convert.ToDouble(gauche)),Convert.ToDouble(dessus));}


			}
		//Add a list box to display the matrix.
		AffichageMatriceEditDistance(doc1,doc2,D,listBox1);
		// The result is returned after the finished matrix, with doc1 and doc2, has been passed to
		// AffichageMatriceEditDistance.
		return D[doc1.Length,doc2.Length];
	}



	/*---------------------------------------CBS------------------------------------*/
	//Unit insert and delete costs; only identical nodes at the same level match.
	public static double CBS(string[][] doc1,string[][] doc2, int CostModel) 
	{
		double result;
		string diag, gauche,dessus;
		double[,] D = new double[doc1.Length + 1, doc2.Length + 1];

		D[0, 0] = 0;
		for (int i =1; i <= doc1.Length; i++)
		{
			// With unit costs the borders are plain counts: D[i,0]=i and D[0,j]=j.
			D[i,0]=D[i-1,0]+CostDelete();
		}
		for (int j = 1; j <= doc2.Length; j++)
		{
			D[0,j]=D[0,j-1]+CostInsert();
		}
						
								
		// A free diagonal step needs both the same name and the same depth string. Otherwise only
		// unit deletes and inserts apply, so D is a distance made only of inserts and deletes.
		for ( int i =1; i <= doc1.Length; i++)
			for ( int j = 1; j<=doc2.Length; j++)
			{
				//Update value first. Second token is level
				if  ((doc1[i-1][1]== doc2[j-1][1])&&(doc1[i-1][0]== doc2[j-1][0])) { diag= Convert.ToString(D[i-1,j-1]);}
				else {diag= "";}
				//Delete
				gauche= Convert.ToString(D[i-1,j]+CostDelete());
				//Insert		
				dessus= Convert.ToString(D[i,j-1]+CostInsert());

				// Delete and insert are always allowed here, so only the last two of these tests
				// can match.
				if  (!diag.Equals("") && (gauche.Equals("")) && (dessus.Equals(""))){D[i,j]= Convert.ToDouble(diag);}
				if  (diag.Equals("") && (!gauche.Equals("")) && dessus.Equals("")){D[i,j]= Convert.ToDouble(gauche);}
				if  (!diag.Equals("") && (!gauche.Equals("")) && dessus.Equals("")){D[i,j]= Math.Min (Convert.ToDouble(diag),Convert.ToDouble(gauche));}
				if  (diag.Equals("") && (gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Convert.ToDouble(dessus);}
				if  (!diag.Equals("") && (gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Math.Min (Convert.ToDouble(diag),Convert.ToDouble(dessus));}
				if  (diag.Equals("") && (!gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Math.Min (Convert.ToDouble(gauche),Convert.ToDouble(dessus));}
				if  (!diag.Equals("") && (!gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Math.Min (Math.Min (Convert.ToDouble(diag),Convert.ToDouble(gauche)),Convert.ToDouble(dessus));}

			}
		// Turns the distance into the number of matched nodes. Each unmatched node costs 1, so D =
		// n+m-2k for k matches; for 3 and 4 nodes with D=3, (7-3)/2 = 2, rounded to four decimals.
		result = Math.Round((doc1.Length+doc2.Length-D[doc1.Length,doc2.Length])/2,4);
		return result;
	}

	//adding a listbox to display the matrix.
	public static double CBS(string[][] doc1,string[][] doc2, int CostModel, System.Windows.Forms.ListBox listBox1) 
	{
		// Same algorithm as the three-argument CBS, except that the matrix is passed to
		// AffichageMatriceEditDistance before the matched-node count is computed.
		string diag, gauche,dessus;
		double[,] D = new double[doc1.Length + 1, doc2.Length + 1];

		D[0, 0] = 0;
		for (int i =1; i <= doc1.Length; i++)
		{
			D[i,0]=D[i-1,0]+CostDelete();
		}
		for (int j = 1; j <= doc2.Length; j++)
		{
			D[0,j]=D[0,j-1]+CostInsert();
		}
						
								
		for ( int i =1; i <= doc1.Length; i++)
			for ( int j = 1; j<=doc2.Length; j++)
			{
				//Update value first. Second token is level
				if  ((doc1[i-1][1]== doc2[j-1][1])&&(doc1[i-1][0]== doc2[j-1][0])) { diag= Convert.ToString(D[i-1,j-1]);}
				else {diag= "";}
				//Delete
				gauche= Convert.ToString(D[i-1,j]+CostDelete());
				//Insert		
				dessus= Convert.ToString(D[i,j-1]+CostInsert());

				if  (!diag.Equals("") && (gauche.Equals("")) && (dessus.Equals(""))){D[i,j]= Convert.ToDouble(diag);}
				if  (diag.Equals("") && (!gauche.Equals("")) && dessus.Equals("")){D[i,j]= Convert.ToDouble(gauche);}
				if  (!diag.Equals("") && (!gauche.Equals("")) && dessus.Equals("")){D[i,j]= Math.Min (Convert.ToDouble(diag),Convert.ToDouble(gauche));}
				if  (diag.Equals("") && (gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Convert.ToDouble(dessus);}
				if  (!diag.Equals("") && (gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Math.Min (Convert.ToDouble(diag),Convert.ToDouble(dessus));}
				if  (diag.Equals("") && (!gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Math.Min (Convert.ToDouble(gauche),Convert.ToDouble(dessus));}
				if  (!diag.Equals("") && (!gauche.Equals("")) && !dessus.Equals("")){D[i,j]= Math.Min (Math.Min (Convert.ToDouble(diag),Convert.ToDouble(gauche)),Convert.ToDouble(dessus));}

			}
		//Add a list box to display the matrix.
		AffichageMatriceEditDistance(doc1,doc2,D,listBox1);
		double result = Math.Round((doc1.Length+doc2.Length-D[doc1.Length,doc2.Length])/2,4);
		return result;
	}
}//fin class
}
