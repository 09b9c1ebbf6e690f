using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;



namespace XMLSimilarity
{
	/// <summary>
	/// Edit distance and semantic resemblance measures between trees.
	/// </summary>
	public partial class ClassEditDistance
	{
		
		#region " Constrained Bottom Up Tree Edit Distance for Generalized Markup Language (GML) "

		/// <summary>
		/// Fills an (n+1) by (m+1) table of the cheapest edit costs between prefixes of the two
		/// node lists. The last cell becomes a score that rises as the distance falls. Each node
		/// row needs at least five columns.
		/// </summary>
		public static double CBS_GML(string[][] QueryTree,string[][] DataTree)
		{
			string d1,d2,d3;
			
			double[,] TableauDistance = new double[QueryTree.Length+1,DataTree.Length+1];
			
			// Computing the first row and first column of the OMD matrix (execution time equal to o(n+m))
			TableauDistance[0,0]=0;

			for(int i=1; i<=QueryTree.Length; i++)
			{
				TableauDistance[i,0] = TableauDistance[i-1,0] + CostDelete();
			}

			for(int j=1;j<=DataTree.Length ; j++)
			{
				TableauDistance[0,j] = TableauDistance[0,j-1] + CostInsert();
			}

			// Computing the all other elements o(n*m)
			for(int i=1 ; i<=QueryTree.Length ; i++)
			{
				for(int j=1; j<=DataTree.Length; j++)
				{
					// A diagonal step is allowed only when all three hold: column 1 matches;
					// column 4 matches directly or after dropping the query value's first two
					// characters; QueryNodeSatisfaction accepts the pair. Otherwise d1 stays empty
					// and the cell takes only the delete or insert path. Remove(0,2) throws when
					// the query value is shorter than two characters and the direct comparison
					// failed.
					if((QueryTree[i-1][1]==DataTree[j-1][1]) && ((QueryTree[i-1][4]==DataTree[j-1][4]) || (QueryTree[i-1][4].Remove(0,2) == DataTree[j-1][4])))

						if(ClassGMLQueryProcessing.QueryNodeSatisfaction(QueryTree[i-1][0],DataTree[j-1][0]))
							d1 = System.Convert.ToString(TableauDistance[i-1,j-1]);
						else
							d1="";
					else
						d1 ="";
						
					// d2 and d3 are built from numbers, so they are never empty. Each cell ends as
					// the minimum of both neighbours plus their cost and, when allowed, the
					// diagonal value.
					d2 = System.Convert.ToString(TableauDistance[i-1,j] + CostDelete());
					
                    d3 = System.Convert.ToString(TableauDistance[i,j-1] + CostInsert()); 
			
					if ((d1!="") && (d2=="") && (d3==""))
						TableauDistance[i,j] = System.Convert.ToDouble(d1);

					if ((d1=="") && (d2!="") && (d3==""))
						TableauDistance[i,j] = System.Convert.ToDouble(d2);
				
					if ((d1!="") && (d2!="") && (d3==""))
						TableauDistance[i,j] = System.Math.Min(System.Convert.ToDouble(d1), System.Convert.ToDouble(d2));

					if ((d1=="") && (d2=="") && (d3!=""))
						TableauDistance[i,j] = System.Convert.ToDouble(d3);

					if ((d1!="") && (d2=="") && (d3!=""))
						TableauDistance[i,j] = System.Math.Min(System.Convert.ToDouble(d1), System.Convert.ToDouble(d3));

					if ((d1=="") && (d2!="") && (d3!=""))
						TableauDistance[i,j] = System.Math.Min(System.Convert.ToDouble(d2), System.Convert.ToDouble(d3));

					if ((d1!="") && (d2!="") && (d3!=""))
						TableauDistance[i,j] = 
							System.Math.Min(System.Math.Min(System.Convert.ToDouble(d1),System.Convert.ToDouble(d2)), System.Convert.ToDouble(d3));
					
				}

			}

			// The int sum minus the double cell gives a double, so the halving is not integer
			// division. Example: 3 query nodes, 4 data nodes and a final distance of 3 give (7 -
			// 3) / 2 = 2.
			double DistanceFinal=System.Math.Round(((QueryTree.Length+DataTree.Length-TableauDistance[QueryTree.Length,DataTree.Length])/2),4);
			
			return DistanceFinal;
					
		}
		
		
		/// <summary>
		/// Same computation as the overload above, with the table shown in listBox1 before the
		/// score is returned. Keep both bodies in step.
		/// </summary>
		public static double CBS_GML(string[][] QueryTree,string[][] DataTree, System.Windows.Forms.ListBox listBox1)
		{
			
			string d1,d2,d3;
			
			double[,] TableauDistance = new double[QueryTree.Length+1,DataTree.Length+1];
			
			// Computing the first row and first column of the OMD matrix (execution time equal to o(n+m))
			TableauDistance[0,0]=0;

			for(int i=1; i<=QueryTree.Length; i++)
			{
				TableauDistance[i,0] = TableauDistance[i-1,0] + CostDelete();
			}

			for(int j=1;j<=DataTree.Length ; j++)
			{
				TableauDistance[0,j] = TableauDistance[0,j-1] + CostInsert();
			}

			// Computing the all other elements o(n*m)
			for(int i=1 ; i<=QueryTree.Length ; i++)
			{
				for(int j=1; j<=DataTree.Length; j++)
				{
					if((QueryTree[i-1][1]==DataTree[j-1][1]) && ((QueryTree[i-1][4]==DataTree[j-1][4]) || (QueryTree[i-1][4].Remove(0,2) == DataTree[j-1][4])))

						if(ClassGMLQueryProcessing.QueryNodeSatisfaction(QueryTree[i-1][0],DataTree[j-1][0]))
							d1 = System.Convert.ToString(TableauDistance[i-1,j-1]);
						else
							d1="";
					else
						d1 ="";
						
					d2 = System.Convert.ToString(TableauDistance[i-1,j] + CostDelete());
					
                    d3 = System.Convert.ToString(TableauDistance[i,j-1] + CostInsert()); 
			
					if ((d1!="") && (d2=="") && (d3==""))
						TableauDistance[i,j] = System.Convert.ToDouble(d1);

					if ((d1=="") && (d2!="") && (d3==""))
						TableauDistance[i,j] = System.Convert.ToDouble(d2);
				
					if ((d1!="") && (d2!="") && (d3==""))
						TableauDistance[i,j] = System.Math.Min(System.Convert.ToDouble(d1), System.Convert.ToDouble(d2));

					if ((d1=="") && (d2=="") && (d3!=""))
						TableauDistance[i,j] = System.Convert.ToDouble(d3);

					if ((d1!="") && (d2=="") && (d3!=""))
						TableauDistance[i,j] = System.Math.Min(System.Convert.ToDouble(d1), System.Convert.ToDouble(d3));

					if ((d1=="") && (d2!="") && (d3!=""))
						TableauDistance[i,j] = System.Math.Min(System.Convert.ToDouble(d2), System.Convert.ToDouble(d3));

					if ((d1!="") && (d2!="") && (d3!=""))
						TableauDistance[i,j] = 
							System.Math.Min(System.Math.Min(System.Convert.ToDouble(d1),System.Convert.ToDouble(d2)), System.Convert.ToDouble(d3));
					
				}

			}

			 
			AffichageMatriceEditDistance(QueryTree,DataTree,TableauDistance,listBox1);

			double DistanceFinal=System.Math.Round(((QueryTree.Length+DataTree.Length-TableauDistance[QueryTree.Length,DataTree.Length])/2),4);
			
			return DistanceFinal;
					
		}
		
		/// <summary>
		/// This function builds a cover of leaves according to two subtrees.
		/// Then it computes the cosinus measure according to both vectors.
		/// It returns the semantic resemblance between both subtrees as a result.
		/// </summary>
		/// <param name="doc1">Subtree Query</param>
		/// <param name="LevelDoc1">Subtree Level</param>
		/// <param name="doc2">Subtree Data</param>
		/// <param name="LevelDoc2">Subtree Level</param>
		/// <returns>Semantique resemblance between both subtrees.</returns>
		public static double SemanticResemblanceBetweenSubTrees(string[][] doc1,int LevelDoc1,string[][] doc2,int LevelDoc2)
		{
			//Vector1 and 2 express the occurences in both files.
			double[] vector1;
			double[] vector2;

			double calcul,nonEmptyVecresult;
			int i,j;

			//Builds the covert containing all formal concepts of xml subtrees. 
			ArrayList VSDimension = new ArrayList();
			VSDimension.Add((doc1[0][0].ToLower()));
		
			for(i=1;i<doc1.Length;i++)
			{
				if(!VSDimension.Contains(doc1[i][0].ToLower()) )
					VSDimension.Add(doc1[i][0].ToLower());
			}
			for(j=0;j<doc2.Length;j++)
			{
				if(!VSDimension.Contains(doc2[j][0].ToLower()))
					VSDimension.Add(doc2[j][0].ToLower());
			}

			//Initilize both vectors with the same size.
			vector1 = new double[VSDimension.Count];
			vector2 = new double[VSDimension.Count];

					
			//Scannin leaves of doc1 and assigns the level value to the respective dimmension.
			for(i=0;i<VSDimension.Count;i++)
			{
				vector1[i] = 0;
				vector2[i] = 0;
				for(j=0;j<doc1.Length;j++)
				{
					if(VSDimension[i].ToString() == doc1[j][0].ToLower())
					{
						// A node weighs 1 / (1 + subtree level + node level). With level 1 and
						// column 1 at 2 it adds 0.25, and repeated names add up. Column 1 is
						// parsed with the current culture and must be a number.
						calcul = LevelDoc1 + System.Convert.ToDouble(doc1[j][1]);
						vector1[i]+=(1.0/(1+calcul));
					}
				}
		
				for(int indv=0;indv<doc2.Length;indv++)
				{
					if(VSDimension[i].ToString() == doc2[indv][0].ToLower())
					{
						calcul = LevelDoc2 + System.Convert.ToDouble(doc2[indv][1]);
						vector2[i]+=(1.0/(1+calcul));
					}	
				}
			}

			//Calculating the semantic weight in case of empty element.
			for(i=0;i<VSDimension.Count;i++)
			{
				// Filling happens in place and in index order. A dimension filled here already
				// counts as present when a later zero dimension looks for its best match.
				if(vector1[i] == 0)
					vector1[i]= SemanticWeightOfWordInVector(VSDimension[i].ToString(),VSDimension,vector1);
				if(vector2[i] == 0)
					vector2[i]= SemanticWeightOfWordInVector(VSDimension[i].ToString(),VSDimension,vector2);
			}
			
			//Calculating the semantic resemblance using the distance calcul.
			double sumOfProduct = 0;
			double somArray1SQ = 0;
			double somArray2SQ = 0;
			
			// With one dimension the score is 1 - |a - b| / (a + b). For 0.5 and 0.25 that is 1 -
			// 0.25 / 0.75 ≈ 0.667. If both are 0 the quotient is NaN.
			if (VSDimension.Count == 1)
				nonEmptyVecresult=1.0 - Math.Abs(vector1[0]-vector2[0]) / (vector1[0] +  vector2[0]);
			else
			{
				for(int vec=0;vec<VSDimension.Count;vec++)
				{
					sumOfProduct += vector1[vec] * vector2[vec];
					somArray1SQ += Math.Pow(vector1[vec],2);
					somArray2SQ += Math.Pow(vector2[vec],2);
				}
				// Cosine of the two vectors. A vector with all weights 0 makes the denominator 0.
				nonEmptyVecresult = sumOfProduct / System.Math.Sqrt(somArray1SQ * somArray2SQ);
			}
			return nonEmptyVecresult;
		}

		/// <summary>
		/// This function builds a cover of leaves according to two Texts.
		/// Then it computes the cosinus measure according to both vectors.
		/// It returns the semantic resemblance between the Texts as a result.
		/// </summary>
		/// <param name="doc1">Text element.</param>
		/// <param name="doc2">Text element.</param>
		/// <returns></returns>
		public static double SemanticResemblanceBetweenTextFields(string[] doc1,string[] doc2)
		{
			//Vector1 and 2 express the occurences in both files.
			double[] vector1;
			double[] vector2;

			//Builds the covert containing all formal concepts of xml Texts. 
			ArrayList VSDimension = new ArrayList();
			VSDimension.Add((doc1[0].ToLower()));
		
			int i,j;

			for(i=1;i<doc1.Length;i++)
			{
				if(!VSDimension.Contains(doc1[i].ToLower()))
					VSDimension.Add(doc1[i].ToLower());
			}
			
			for(j=0;j<doc2.Length;j++)
			{
				if(!VSDimension.Contains(doc2[j].ToLower()))
					VSDimension.Add(doc2[j].ToLower());
			}

			for(i=0;i<VSDimension.Count;i++)
				System.Console.WriteLine(VSDimension[i]);

			//Initilize both vectors with the same size.
			vector1 = new double[VSDimension.Count];
			vector2 = new double[VSDimension.Count];
					
			//Scannin leaves of doc1 and assigns the level value to the respective dimmension.
			for(i=0;i<VSDimension.Count;i++)
			{
				vector1[i] = 0;
				vector2[i] = 0;
				for(j=0;j<doc1.Length;j++)
				{
					if(VSDimension[i].ToString() == doc1[j].ToLower())
					{
						vector1[i]++;
					}
				}
		
				for(int indv=0;indv<doc2.Length;indv++)
				{
					if(VSDimension[i].ToString() == doc2[indv].ToLower())
					{
						vector2[i]++;
					}	
				}
			}

			//Calculating the semantic weight in case of empty element.
			for(i=0;i<VSDimension.Count;i++)
			{
				if(vector1[i] == 0)
					vector1[i]= SemanticWeightOfWordInVector(VSDimension[i].ToString(),VSDimension,vector1);
				if(vector2[i] == 0)
					vector2[i]= SemanticWeightOfWordInVector(VSDimension[i].ToString(),VSDimension,vector2);
			}
			

			for(i=0;i<VSDimension.Count;i++)
				System.Console.WriteLine(VSDimension[i] + " Vector1: " + vector1[i]+ " Vector2: " + vector2[i]);
			
			//Calculating the semantic resemblance using the distance calcul.
			double sumOfProduct = 0;
			double somArray1SQ = 0;
			double somArray2SQ = 0;
			double nonEmptyVecresult;
			
			if (VSDimension.Count == 1)
				nonEmptyVecresult=1.0 - Math.Abs(vector1[0]-vector2[0]) / (vector1[0] +  vector2[0]);
			else
			{
				for(int vec=0;vec<VSDimension.Count;vec++)
				{
					sumOfProduct += vector1[vec] * vector2[vec];
					somArray1SQ += Math.Pow(vector1[vec],2);
					somArray2SQ += Math.Pow(vector2[vec],2);
				}
				nonEmptyVecresult = sumOfProduct / System.Math.Sqrt(somArray1SQ * somArray2SQ);
			}

			System.Console.WriteLine("Sem-RBS " + nonEmptyVecresult + " Produit scalaire: " + sumOfProduct +"denominateur " + System.Math.Sqrt(somArray1SQ * somArray2SQ));
	
			return nonEmptyVecresult;
		}

		/// <summary>
		/// Overloading method with an added parameter(listBox).
		/// that displays the process through the listBox.
		/// </summary>
		/// <param name="doc1"></param>
		/// <param name="LevelDoc1"></param>
		/// <param name="doc2"></param>
		/// <param name="LevelDoc2"></param>
		/// <param name="listBox1">ListBox displays the process.</param>
		/// <returns></returns>
		public static double SemanticResemblanceBetweenSubTrees(string[][] doc1,int LevelDoc1,string[][] doc2,int LevelDoc2,System.Windows.Forms.ListBox listBox1)
		{
			//Vector1 and 2 express the occurences in both files.
			double[] vector1;
			double[] vector2;

			double calcul,nonEmptyVecresult;
			int i,j;

			//Builds the covert containing all formal concepts of xml subtrees. 
			ArrayList VSDimension = new ArrayList();
			// add this line to clear previous data
			listBox1.Items.Clear();
		
			for(i=0;i<doc1.Length;i++)
			{
				if(!VSDimension.Contains(doc1[i][0].ToLower()))
                    VSDimension.Add(doc1[i][0].ToLower());
			}
			for(j=0;j<doc2.Length;j++)
			{
				if(!VSDimension.Contains(doc2[j][0].ToLower()))
					VSDimension.Add(doc2[j][0].ToLower());
			}

			//Initilize both vectors with the same size.
			vector1 = new double[VSDimension.Count];
			vector2 = new double[VSDimension.Count];

					
			//Scannin leaves of doc1 and assigns the level value to the respective dimmension.
			for(i=0;i<VSDimension.Count;i++)
			{
				vector1[i] = 0;
				vector2[i] = 0;
				for(j=0;j<doc1.Length;j++)
				{
					if(VSDimension[i].ToString() == doc1[j][0].ToLower())
					{
						calcul = LevelDoc1 + System.Convert.ToDouble(doc1[j][1]);
						vector1[i]+=(1.0/(1+calcul));
					}
				}
		
				for(int indv=0;indv<doc2.Length;indv++)
				{

					if(VSDimension[i].ToString() == doc2[indv][0].ToLower())
					{
						calcul = LevelDoc2 + System.Convert.ToDouble(doc2[indv][1]);
						vector2[i]+=(1.0/(1+calcul));
					}	
				}
			}

			//Calculating the semantic weight in case of empty element.
			for(i=0;i<VSDimension.Count;i++)
			{
				if(vector1[i] == 0)
					vector1[i]= SemanticWeightOfWordInVector(VSDimension[i].ToString(),VSDimension,vector1);
				if(vector2[i] == 0)
					vector2[i]= SemanticWeightOfWordInVector(VSDimension[i].ToString(),VSDimension,vector2);
			}



			// items 2, 3 and 4 are extended for every dimension: the dimension names, vector of doc1 and vector of doc2
			listBox1.Items.Add(" Semantic resemblance between sub-tree vectors:");
			listBox1.Items.Add("");
			listBox1.Items.Add("                    ");
			listBox1.Items.Add("   Vector1:         ");
			listBox1.Items.Add("   Vector2:         ");

			for(i=0;i<VSDimension.Count;i++)
			{
				// Names are padded to 30 after two spaces and numbers to 34, so columns line up
				// only while values stay shorter than the padding.
				listBox1.Items[2] = (string)listBox1.Items[2] + "  " + VSDimension[i].ToString().PadRight(30,' ');
                listBox1.Items[3] = (string)listBox1.Items[3] + System.Convert.ToString(System.Math.Round(vector1[i], 4)).PadRight(34, ' ');
                listBox1.Items[4] = (string)listBox1.Items[4] + System.Convert.ToString(System.Math.Round(vector2[i],4)).PadRight(34,' ');


				System.Console.WriteLine(" Vector1: " + System.Math.Round(vector1[i],6)+ " Vector2: " + vector2[i]+ "   -   " + (string)VSDimension[i]);
			}
			
			//Calculating the semantic resemblance using the distance calcul.
			double sumOfProduct = 0;
			double somArray1SQ = 0;
			double somArray2SQ = 0;
			
			if (VSDimension.Count == 1)
			{
				nonEmptyVecresult=1.0 - System.Math.Abs(vector1[0]-vector2[0]) / (vector1[0] +  vector2[0]);
				System.Console.WriteLine("Sem-RBS " + nonEmptyVecresult );

				listBox1.Items.Add("");
				listBox1.Items.Add(" Sem-RBS= " + System.Math.Round(nonEmptyVecresult,4) + " having single dimension vectors" );
			}
			else
			{
				for(int vec=0;vec<VSDimension.Count;vec++)
				{
					sumOfProduct += vector1[vec] * vector2[vec];
					somArray1SQ += Math.Pow(vector1[vec],2);
					somArray2SQ += Math.Pow(vector2[vec],2);
				}
				nonEmptyVecresult = sumOfProduct / Math.Sqrt(somArray1SQ * somArray2SQ);
				System.Console.WriteLine("Sem-RBS " + nonEmptyVecresult + " Produit scalaire: " + sumOfProduct +"denominateur " + System.Math.Sqrt(somArray1SQ * somArray2SQ));

				listBox1.Items.Add("");
				listBox1.Items.Add(" Sem-RBS= " + System.Math.Round(nonEmptyVecresult,4) + "        having      Scalar Product=" + System.Math.Round(sumOfProduct,4) + "   -   First Module= " + System.Math.Round(System.Math.Sqrt(somArray1SQ),4) + "   -   Second Module= " + System.Math.Round(System.Math.Sqrt(somArray2SQ),4) );				

			}

			return nonEmptyVecresult;
		}
		
		
		/// <summary>
		/// Accesses WordSimRed database to calculate the semantic weight of the word
		/// that does not appear in the Vector of a given subtree.
		/// </summary>
		/// <param name="word">Element that classification does not exist in the vector.</param>
		/// <param name="VSDimension">Vector space dimensions as an array</param>
		/// <param name="Vector">varibale vector converned with the weight value.</param>
		/// <returns></returns>
		private static double SemanticWeightOfWordInVector(string word,ArrayList VSDimension,double[] Vector)
		{
			double similarity;
			double maxSimilarity = 0;
			int maxPos = 0;
			int index = 0;
			string QueryDoc;
			
			// for every element of the vector space
			foreach(object element in VSDimension)
			{
				// if the classification exists in the vector, do not calculate its semantic weight.
				//(if Vector value is 0, it means that the classification is not present in the vector)
				if(Vector[index]!=0)
				{
					// query database for similarity between element and the word
					QueryDoc="SELECT * FROM tbl_word_similarity_lin WHERE ( lower(Word1) LIKE ? AND Lower(Word2) LIKE ?) OR ( lower(Word2) LIKE ? AND Lower(Word1) LIKE ?)" ;								
					
					OleDbConnection oleDbConnection1;
					OleDbCommand oleDbCommand1;
					OleDbDataAdapter oleDbDataAdapter1;
					
					WordSimilarity dataSet1;
					BindingContext bindingContext1;
				
					string connectionString=System.Configuration.ConfigurationManager.ConnectionStrings["WordSimilarity"].ConnectionString;

					// oledb connection
					oleDbConnection1=new OleDbConnection(connectionString);

					// query
					oleDbCommand1=new OleDbCommand(QueryDoc,oleDbConnection1);
					// OLE DB binds parameters by position to the ? markers, so the names are
					// ignored. The add order word, element, word, element must match the two OR
					// clauses. LIKE also treats % and _ inside a word as wildcards.
					oleDbCommand1.Parameters.AddWithValue("@word1", word.ToLower());
					oleDbCommand1.Parameters.AddWithValue("@element1", element.ToString().ToLower());
					oleDbCommand1.Parameters.AddWithValue("@word2", word.ToLower());
					oleDbCommand1.Parameters.AddWithValue("@element2", element.ToString().ToLower());

					oleDbDataAdapter1 = new OleDbDataAdapter(oleDbCommand1);
				
					dataSet1=new WordSimilarity();

					bindingContext1 = new BindingContext();
					oleDbConnection1.Open();
					oleDbCommand1.ExecuteNonQuery();
					oleDbConnection1.Close();

					dataSet1.Clear();

				
					oleDbDataAdapter1.Fill(dataSet1,("tbl_word_similarity"));
					
					// if no similarity, the semantic weight is 0
					if(bindingContext1[dataSet1,("tbl_word_similarity")].Count == 0)
					{
						similarity=0;
					}
					else
					{
						// set similarity with value returned by the query
						similarity =  System.Convert.ToDouble(dataSet1.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString());
						
					}

					// store higher similarity value.
					if(similarity > maxSimilarity)
					{
						maxSimilarity = similarity;
						maxPos = index;
					}
				}

				index++;
			}
			
			// if maxSimilarity is zero, the classification has a 0 semantic weight in the vector space.
			if(maxSimilarity !=0)
                           maxSimilarity = maxSimilarity * Vector[maxPos];

			return maxSimilarity;
		}

		/// <summary>
		///  This function builds a cover of leaves according to two subGMLtrees.
		///  Then it computes the cosinus measure between both vectors.
		///  It returns the semantic resemblance between both subGMLtrees as a result.
		/// </summary>
		/// <param name="QueryTree"> Subtree query nodes.</param>
		/// <param name="LevelQuery">Level of subtree query.</param>
		/// <param name="DataTree"> Subtree data nodes.</param>
		/// <param name="LevelDataTree">Level of subtree data.</param>
		/// <param name="TemplateQuerying">If Template Querying is chosen.</param>
		/// <returns></returns>
		public static double SemanticResemblanceBetweenSubTrees_GML(string[][] QueryTree,int LevelQuery,string[][] DataTree,int LevelDataTree,bool TemplateQuerying)
		{
			//Vector1 and 2 express the occurences in both files.
			double[] vector1;
			double[] vector2;

			ArrayList VSDimension = new ArrayList();
			int dimCountTemplate=0;
				
			VSDimension.Add(QueryTree[0]);
			
			// building the vector space for query nodes
			for(int i=1;i<QueryTree.Length;i++)
			{
				bool dimExists;
				dimExists=false;
								
				foreach(object elem in VSDimension)
				{
					
					System.Boolean equal;
					object CmpNode;
					CmpNode=elem;
					equal = true;
					
					// Remove(0,2) throws if the value is shorter than two characters and the
					// direct comparison failed.
					if (QueryTree[i][4]!=((string[])CmpNode)[4] && QueryTree[i][4].Remove(0,2) != ((string[])CmpNode)[4])
						equal = false;
					else if(!ClassGMLQueryProcessing.QueryNodeSatisfaction(QueryTree[i][0],((string[])CmpNode)[0]))
						equal=false;

					if(equal==true)
					{
						dimExists=true;
						break;
					}

				}

				if(dimExists==false)
				{
					VSDimension.Add(QueryTree[i]);
					System.Console.WriteLine(" -------------- Dimension added "+ QueryTree[i][0] + " -- "+ QueryTree[i][4]);
				}

			}
			// Query nodes are added first, so the first dimCountTemplate dimensions are exactly
			// those drawn from the query. Without template querying only this prefix is scored.
			dimCountTemplate = VSDimension.Count;

			// building the vector space a datatree nodes 
			for(int i=0;i<DataTree.Length;i++)
			{
				bool dimExists;
				dimExists=false;
								
				foreach(object elem in VSDimension)
				{
					
					System.Boolean equal;
					object CmpNode;
					CmpNode=elem;
					equal = true;
					
					// For data nodes the existing dimension takes the query position, both in the
					// prefix drop and in QueryNodeSatisfaction. A data node is therefore tested
					// against dimensions drawn from earlier data nodes the same way as against
					// query ones.
					if (((string[])CmpNode)[4]!=DataTree[i][4] && ((string[])CmpNode)[4].Remove(0,2) != DataTree[i][4])
						equal = false;
					else if(!ClassGMLQueryProcessing.QueryNodeSatisfaction(((string[])CmpNode)[0],DataTree[i][0]))
						equal=false;
					System.Console.WriteLine("checkpoint");
					if(equal==true)
					{
						dimExists = true;
						break;
					}
					

				}
				System.Console.WriteLine("checkpoint2");
				if(dimExists==false)
				{
					VSDimension.Add(DataTree[i]);
					System.Console.WriteLine("----------------Dimension added "+ DataTree[i][0] + " -- "+ DataTree[i][4]);
				}			


			}

			// vectors initilazed with the space dimension size
			vector1 = new double[VSDimension.Count];
			vector2 = new double[VSDimension.Count];
			
			for(int i=0;i<VSDimension.Count;i++)
			{
				vector1[i] = 0;
				vector2[i] = 0;					
					
				for(int indv=0;indv<QueryTree.Length;indv++)
				{
					System.Boolean equal;
								
					equal = true;
					if (QueryTree[indv][4]!=((string[])VSDimension[i])[4] && QueryTree[indv][4].Remove(0,2) != ((string[])VSDimension[i])[4])
						equal = false;
					else if(!ClassGMLQueryProcessing.QueryNodeSatisfaction(QueryTree[indv][0],((string[])VSDimension[i])[0]))
						equal=false;

					if(equal==true)
					{
						double calcul;
						calcul = LevelQuery + System.Convert.ToDouble(QueryTree[indv][1]);
						vector1[i]+=(1.0/(1+calcul));
					}
				}
				for(int indv=0;indv<DataTree.Length;indv++)
				{
					System.Boolean equal;
					equal = true;
					if (((string[])VSDimension[i])[4]!=DataTree[indv][4] && ((string[])VSDimension[i])[4].Remove(0,2) != DataTree[indv][4])
						equal = false;
					else if(!ClassGMLQueryProcessing.QueryNodeSatisfaction(((string[])VSDimension[i])[0],DataTree[indv][0]))
						equal=false;

					if(equal==true)
					{
						double calcul;
						calcul = LevelDataTree + System.Convert.ToDouble(DataTree[indv][1]);
						vector2[i]+=(1.0/(1+calcul));
					}
				}
			}
			
			// The template vectors hold the raw weight where a node occurs and a fill weight from
			// WeightOfNodeInVector_GML otherwise. The last argument is false for the query side
			// and true for the data side.
			double[] TemplateVector1 = new double[VSDimension.Count];
			double[] TemplateVector2 = new double[VSDimension.Count];

			//Calculating the semantic weight in case of empty element.
			for(int i=0;i<VSDimension.Count;i++)
			{
				// Unlike the name-based methods, fills go into copies and vector1 and vector2 stay
				// untouched. Every fill sees only weights from real occurrences, and the raw
				// vectors still show below which dimensions were truly shared.
				if(vector1[i] == 0)
					TemplateVector1[i]= WeightOfNodeInVector_GML((string[]) VSDimension[i],VSDimension,vector1,false);
				else
					TemplateVector1[i] = vector1[i];

				if(vector2[i] == 0)
					TemplateVector2[i]= WeightOfNodeInVector_GML((string[]) VSDimension[i],VSDimension,vector2,true);
				else
					TemplateVector2[i] = vector2[i];

				
			}

			int VectorDim;
			// TemplateQuerying true scores every dimension; false scores only those drawn from the
			// query.
			if(TemplateQuerying == true )
			{
				VectorDim = VSDimension.Count;
			}
			else
			{
				VectorDim = dimCountTemplate;
			}

			for(int i=0;i< VectorDim;i++)
				System.Console.WriteLine(((string[])VSDimension[i])[0]+ " Vector1: " + TemplateVector1[i]+ " Vector2: " + TemplateVector2[i]);
			
			//Calculating the semantic resemblance using the distance calcul.
			double sumOfProduct = 0;
			double somArray1SQ = 0;
			double somArray2SQ = 0;
			double nonEmptyVecresult;
			
			// Single-dimension case as in the name-based method, applied to the filled vectors.
			if (VectorDim == 1)
				nonEmptyVecresult=1.0 - Math.Abs(TemplateVector1[0]-TemplateVector2[0]) / (TemplateVector1[0] +  TemplateVector2[0]);
			else
			{
				for(int i=0;i<VectorDim;i++)
				{
					
					// A dimension present in both raw vectors counts twice in the product and in
					// both squared sums. Example: shared (0.5, 0.5) and unshared (0.25, filled
					// 0.1) give product 0.525 and sums 0.5625 and 0.51, so the result is 0.525 /
					// 0.5356 ≈ 0.98.
					if( vector1[i] > 0 && vector2[i]>0)
					{
						sumOfProduct += 2*(TemplateVector1[i] * TemplateVector2[i]);
						somArray1SQ += 2*(Math.Pow(TemplateVector1[i],2));
						somArray2SQ +=2*( Math.Pow(TemplateVector2[i],2));
					}
					else
					{
						sumOfProduct += TemplateVector1[i] * TemplateVector2[i];
						somArray1SQ += Math.Pow(TemplateVector1[i],2);
						somArray2SQ += Math.Pow(TemplateVector2[i],2);
					}
				}

				// Returns 0 instead of dividing by zero when either side has no weight in the
				// scored dimensions.
				if( somArray1SQ == 0 || somArray2SQ == 0  )
					nonEmptyVecresult = 0;
				else
					nonEmptyVecresult = sumOfProduct / Math.Sqrt(somArray1SQ * somArray2SQ);
			}

			System.Console.WriteLine("RBS_GML " + nonEmptyVecresult + " Produit scalaire: " + sumOfProduct + 
				"module1: " + somArray1SQ + " module2: " + somArray2SQ + "denominateur " + 
				System.Math.Sqrt(somArray1SQ * somArray2SQ));
			return nonEmptyVecresult;

		}

		/// <summary>
		///  This function builds a cover of leaves according to two subGMLtrees.
		///  Then it computes the cosinus measure between both vectors.
		///  It returns the semantic resemblance between both subGMLtrees as a result.
		/// </summary>
		/// <param name="QueryTree"> Subtree query nodes.</param>
		/// <param name="LevelQuery">Level of subtree query.</param>
		/// <param name="DataTree"> Subtree data nodes.</param>
		/// <param name="LevelDataTree">Level of subtree data.</param>
		/// <param name="TemplateQuerying">If Template Querying is chosen.</param>
		/// <param name="listBox1">Show the process through the listbox.</param>
		/// <returns></returns>
		public static double SemanticResemblanceBetweenSubTrees_GML(string[][] QueryTree,int LevelQuery,string[][] DataTree,int LevelDataTree,bool TemplateQuerying,System.Windows.Forms.ListBox listBox1)
		{
			//Vector1 and 2 express the occurences in both files.
			double[] vector1;
			double[] vector2;

			ArrayList VSDimension = new ArrayList();
			int dimCountTemplate=0;

			listBox1.Items.Clear();
				
			VSDimension.Add(QueryTree[0]);
			
			// building the vector space for query nodes
			for(int i=1;i<QueryTree.Length;i++)
			{
				bool dimExists;
				dimExists=false;
								
				foreach( object elem in VSDimension)
				{
					
					System.Boolean equal;
					object CmpNode;
					CmpNode=elem;
					equal = true;
					
					if ((QueryTree[i][4]!=((string[])CmpNode)[4]) && QueryTree[i][4].Remove(0,2) != ((string[])CmpNode)[4])
						equal = false;
					else if( ClassGMLQueryProcessing.QueryNodeSatisfaction(QueryTree[i][0],((string[])CmpNode)[0]) != true )
						equal = false;

					if(equal==true)
					{
						dimExists=true;
						break;
					}

				}

				if(dimExists==false)
				{
					VSDimension.Add(QueryTree[i]);
					System.Console.WriteLine(" -------------- Dimension added "+ QueryTree[i][0] + " -- "+ QueryTree[i][4]);
				}

			}
			dimCountTemplate = VSDimension.Count;

			// building the vector space a datatree nodes 
			for(int i=0;i<DataTree.Length;i++)
			{
				bool dimExists;
				dimExists=false;
								
				foreach( object elem in VSDimension)
				{
					
					System.Boolean equal;
					object CmpNode;
					CmpNode=elem;
					equal = true;
					
					if ( ((string[])CmpNode)[4] != DataTree[i][4] && ((string[])CmpNode)[4].Remove(0,2) != DataTree[i][4])
						equal = false;
					else if(ClassGMLQueryProcessing.QueryNodeSatisfaction(((string[])CmpNode)[0],DataTree[i][0]) != true )
						equal=false;
					
					System.Console.WriteLine("checkpoint");
					if(equal==true)
					{
						dimExists = true;
						break;
					}
					

				}
				System.Console.WriteLine("checkpoint2");
				if(dimExists==false)
				{
					VSDimension.Add(DataTree[i]);
					System.Console.WriteLine("----------------Dimension added "+ DataTree[i][0] + " -- "+ DataTree[i][4]);
				}			


			}

			// vectors initilazed with the space dimension size
			vector1 = new double[VSDimension.Count];
			vector2 = new double[VSDimension.Count];
			
			// for all vector dimensions
			for(int i=0;i<VSDimension.Count;i++)
			{
				vector1[i] = 0;
				vector2[i] = 0;					
				
				// if a query node appearing  in vector dimension found at index i
				for(int indv=0;indv < QueryTree.Length;indv++)
				{
					System.Boolean equal;
								
					equal = true;
					if ( QueryTree[indv][4]!=((string[])VSDimension[i])[4] && QueryTree[indv][4].Remove(0,2) != ((string[])VSDimension[i])[4])
						equal = false;
					else if( ClassGMLQueryProcessing.QueryNodeSatisfaction(QueryTree[indv][0],((string[])VSDimension[i])[0]) != true )
						equal = false;

					if(equal==true)
					{
						double calcul;
						calcul = LevelQuery + System.Convert.ToDouble(QueryTree[indv][1]);
						vector1[i]+=(1.0/(1+calcul));
					}
				}
				for(int indv=0;indv<DataTree.Length;indv++)
				{
					System.Boolean equal;
					equal = true;
					if (((string[])VSDimension[i])[4]!=DataTree[indv][4] && ((string[])VSDimension[i])[4].Remove(0,2) != DataTree[indv][4])
						equal = false;
					else if( ClassGMLQueryProcessing.QueryNodeSatisfaction(((string[])VSDimension[i])[0],DataTree[indv][0]) != true )
						equal = false;

					if(equal==true)
					{
						double calcul;
						calcul = LevelDataTree + System.Convert.ToDouble(DataTree[indv][1]);
						vector2[i]+=(1.0/(1+calcul));
					}
				}
			}
			
			double[] TemplateVector1 = new double[VSDimension.Count];
			double[] TemplateVector2 = new double[VSDimension.Count];

			//Calculating the semantic weight in case of empty element.
			for(int i=0;i<VSDimension.Count;i++)
			{
				if(vector1[i] == 0)
					TemplateVector1[i]= WeightOfNodeInVector_GML((string[]) VSDimension[i],VSDimension,vector1,false);
				else
					TemplateVector1[i] = vector1[i];

				if(vector2[i] == 0)
					TemplateVector2[i]= WeightOfNodeInVector_GML((string[]) VSDimension[i],VSDimension,vector2,true);
				else
					TemplateVector2[i] = vector2[i];

				
			}
			
			int VectorDim;
			if(TemplateQuerying == true )
				{
					VectorDim = VSDimension.Count;
				}
			else
				{
					VectorDim = dimCountTemplate;
				}

			listBox1.Items.Add(" Similarity between GML sub-tree vectors:");
			listBox1.Items.Add("");			
			string spaces = "                            ";
			string Vector1 = "   Vector1:         ";
			string Vector2 = "   Vector2:         ";

			for(int i=0;i< VectorDim;i++)
			{
				// Labels follow dimension order, so entry i here names column i of the vector rows
				// added below.
				listBox1.Items.Add("n "+ i +" = (" + ClassReadingGML.queryNodeOperators(((string[])VSDimension[i])[0]) + ", " + ((string[])VSDimension[i])[4] + ")" );
				

				string result;
				result = "n"+ i;
				if ( i < 10)
					spaces = spaces + result.PadRight(37,' ');
				else if(i < 100)
					spaces = spaces + result.PadRight(36,' ');
				else
					spaces = spaces + result.PadRight(35,' ');

				Vector1 = Vector1 + TemplateVector1[i].ToString("0.0000").PadRight(34,' ');
				Vector2 = Vector2 + TemplateVector2[i].ToString("0.0000").PadRight(34,' ');

				System.Console.WriteLine(" SemVector1: " + TemplateVector1[i].ToString("0.0000")+ " SemVector2: " + TemplateVector2[i].ToString("0.0000")+ "   -   " + ((string[])VSDimension[i])[0] + ", " + ((string[])VSDimension[i])[4]);
			}

			listBox1.Items.Add("");
			listBox1.Items.Add(spaces);
			listBox1.Items.Add(Vector1);
			listBox1.Items.Add(Vector2);

			//Calculating the semantic resemblance using the distance calcul.
			double sumOfProduct = 0;
			double somArray1SQ = 0;
			double somArray2SQ = 0;
			double nonEmptyVecresult;
			
			if (VectorDim == 1)
			{
				nonEmptyVecresult=1.0 - Math.Abs(TemplateVector1[0]-TemplateVector2[0]) / (TemplateVector1[0] +  TemplateVector2[0]);
				System.Console.WriteLine("Sem-RBS " + nonEmptyVecresult + "   having single dimension vectors");

				listBox1.Items.Add("");
				listBox1.Items.Add(" Sem-RBS= " + System.Math.Round(nonEmptyVecresult,4));
			}
			else
			{

				for(int i=0;i<VectorDim;i++)
				{
					
					if( vector1[i] > 0 && vector2[i]>0)
					{
						sumOfProduct += 2*(TemplateVector1[i] * TemplateVector2[i]);
						somArray1SQ += 2*(Math.Pow(TemplateVector1[i],2));
						somArray2SQ +=2*( Math.Pow(TemplateVector2[i],2));
						
					}					
					else
					{
						sumOfProduct += TemplateVector1[i] * TemplateVector2[i];
						somArray1SQ += Math.Pow(TemplateVector1[i],2);
						somArray2SQ += Math.Pow(TemplateVector2[i],2);
					}
				}

				if( somArray1SQ == 0 || somArray2SQ == 0)
					nonEmptyVecresult = 0;
				else
					nonEmptyVecresult = sumOfProduct / System.Math.Sqrt(somArray1SQ * somArray2SQ);

				System.Console.WriteLine("Sem-RBS " + nonEmptyVecresult + " Produit scalaire: " + sumOfProduct + 
					"module1: " + somArray1SQ + " module2: " + somArray2SQ + "denominateur " + 
					System.Math.Sqrt(somArray1SQ * somArray2SQ));
				
				listBox1.Items.Add("");
				listBox1.Items.Add(" Sem-RBS= " + System.Math.Round(nonEmptyVecresult,4) + "        having      Scalar Product=" + System.Math.Round(sumOfProduct,4) + "   -   First Module= " + System.Math.Round(System.Math.Sqrt(somArray1SQ),4) + "   -   Second Module= " + System.Math.Round(System.Math.Sqrt(somArray2SQ),4) );
			}


			

			return nonEmptyVecresult;

		}
		
		
		#endregion
		
	}
}
