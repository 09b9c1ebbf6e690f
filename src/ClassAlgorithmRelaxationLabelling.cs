/*
 * Matches the elements of two DTDs by relaxation labelling. Each DTD is read into rows of ten
 * string columns and ordered, with an ancestor path built for each row. It is then split into
 * one-level subtrees that fill each row's attributes, children and brothers lists; this
 * preprocessing recursion shares the static DTDTree, compteur, SubTreeRootDepth and
 * ModifiedFLSubTrees fields. Every cross pair of elements gets a weighted initial confidence, and
 * every pair of pairs gets a compatibility coefficient from the edges and paths between them. The
 * confidences are updated from those coefficients until they settle or an iteration cap is
 * reached, then one-to-one matches are picked greedily and reported.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using System.IO;
namespace XMLSimilarity
{
	/// <summary>
	///                      ClassAlgorithmRelaxationLabelling
	/// Used to implement RelaxationLabelling algorithm to compare DTDs based on the 
	/// the similarity vectors between nodes
	/// </summary>
	public class ClassAlgorithmRelaxationLabelling
	{
        /// <summary>
        /// Rebuilt by every call to Attributes_Children_Brothers_Identification and returned from
        /// it. Each recursive preprocessing call replaces it, so callers work from the reference
        /// they were handed, not from this field.
        /// </summary>
        static ArrayList ModifiedFLSubTrees;
        /// <summary>
        /// Output rows of preprocessing. DTDPreProcessing sizes it to the input length, and
        /// AddElementToDTDTree fills it at index compteur.
        /// </summary>
        static string[][]DTDTree;
        /// <summary>
        /// Next free row in DTDTree. AddElementToDTDTree writes there without moving it; its
        /// callers advance it afterwards.
        /// </summary>
        static int compteur;
        /// <summary>
        /// Depth given to the root of the subtree being processed. Rows of one-row child subtrees
        /// are written at this value plus one, and each recursive DTDPreProcessingCore call raises
        /// it by one for its duration.
        /// </summary>
        static int SubTreeRootDepth;
        public static bool RLError = false;
        /// <summary>
        /// Number of update passes run by the last RelaxationLabelling call; it stays 0 when
        /// MaxIteration is 0.
        /// </summary>
        public static int Iteration;
     
        public ClassAlgorithmRelaxationLabelling()
        {
		}

        
        /// <summary>
        /// This function performs several operations on the input files.
        /// First, it converts the Command Line or Graph-Based DTD to a tree, then is applys
        /// DTDTreeOrderingWithoutPlusOperatorElimination function on the resulting tree
        /// Second, it calls DTDPreProcessing function for elementcid (descendant, ancestors, attributes,
        /// siblings) identification
        /// </summary>
        public static string[][] ReadingDTDDocument_ForDTDComparison_RelaxationLabelling(string FileName, string Chemin)
        {
            // The ordering step needs the raw rows from ClassDTD, and preprocessing needs the
            // ordered rows with their path column filled, so these two calls must stay in this
            // order.
            ArrayList x=new ArrayList(ClassDTD.ReadingDTDDocument_ForDTDComparison_Core(FileName,Chemin));
            string[][] TreeComparedNodes = DTDTreeOrderingWithoutPlusOperatorElimination_ForDTDComparison(x);
            
            Console.WriteLine("Identifying attributes, children and brothers for RelaxationLabelling approach");
            string[][] DTD = DTDPreProcessing(TreeComparedNodes);
            Console.WriteLine("");

            // The ten columns printed here are the layout every comparison method indexes. Column
            // 6 is an ancestor path such as reg(And),Org1(Seq), and columns 7, 8 and 9 are comma
            // lists that end in a comma.
            for (int i = 0; i < DTD.Length; i++)
                Console.WriteLine("jElement '" + DTD[i][0] + "' Depth " + DTD[i][1] + " param " + DTD[i][2] + " datatype " + DTD[i][3] + " ACVector " + DTD[i][4] + " Ordering score " + DTD[i][5] + " -- Path " + DTD[i][6] + " -- Attributes " + DTD[i][7] + " -- Children " + DTD[i][8] + " -- Brothers " + DTD[i][9]);
            return DTD;
        }


        ///***************************************************************************
        ///        DTDTreeOrderingWithoutPlusOperatorElimination_ForDTDComparison
        /// Used to convert a Depth-first order list of nodes to breadth-first order list.
        /// For example a-d-f-c is transformed to a-c-f-d
        /// Thsi function also prepares a simple string vector for each node representing the path between the source node
        /// snd the node. For example reg(Org1,Domaine,nm_Dom1,m_Dom2) for the node 'm_Dom2'
        /// ****************************************************************************
        ///
        static string[][] DTDTreeOrderingWithoutPlusOperatorElimination_ForDTDComparison(ArrayList DTDTree)
        {

            string[][] DTDTreeNew;
            ArrayList Vect = new ArrayList();

            // Working copy with eight columns: 0 to 2 and 4 as read; 3 with null replaced by an
            // empty string; 5 trimmed as below; 6 a copies-left counter starting at "1"; and 7 the
            // input's column 6, compared as an occurrence number. Column 2 is matched against the
            // current parent's name.
            string[][] DTDTree1 = new string[DTDTree.Count][];
            ArrayList DTDPreProcessingresults_RL = new ArrayList();
            for (int i = 0; i < DTDTree.Count;i++)
            {
                DTDTree1[i] = new string[8];
                
                DTDTree1[i][0] = ((string[])DTDTree[i])[0];
                DTDTree1[i][1] = ((string[])DTDTree[i])[1];
                DTDTree1[i][2] = ((string[])DTDTree[i])[2];
                if (((string[])DTDTree[i])[3] == null)
                    DTDTree1[i][3] = "";
                else
                    DTDTree1[i][3] = ((string[])DTDTree[i])[3];
                DTDTree1[i][4] = ((string[])DTDTree[i])[4];
               
                // A value such as "ab," loses its final character and becomes "ab"; a
                // one-character value is kept as is.
                if (((string[])DTDTree[i])[5].Length > 1)
                    DTDTree1[i][5] = ((string[])DTDTree[i])[5].Remove(((string[])DTDTree[i])[5].Length - 1, 1);
                else
                    DTDTree1[i][5] = ((string[])DTDTree[i])[5];
                DTDTree1[i][6] = "1";
                DTDTree1[i][7] = ((string[])DTDTree[i])[6];
            }
            //**********************************************
            string root1 = "";
            // Scan state: depth is the depth the children of root1 must have, occ is the
            // occurrence number of the current root, and ancestor1 is a stack of "parent(type)"
            // strings from which each path is built. root1 starts empty, so the first rows
            // accepted are those with an empty parent column.
            int depth = 0;
            int occ = 0;
            ArrayList ancestor1 = new ArrayList();
            int x = 0;
            int startIndex = 0;
            // n is reset to 2 on each descent. A first climb only lowers it, while the second and
            // later consecutive climbs move startIndex to the row that matched.
            int n = 2;
            string xmlBTsim;
            object ooo;
            string et;
            string et1;
           
            // Per-row count of scans in which the row matched parent and depth but not its
            // occurrence. A row whose column 7 is 2 is passed over in its first two matching scans
            // and emitted in the third.
            int[] LaIndicator = new int[DTDTree1.Length];
            // Each pass scans forward from startIndex for children of root1 and switches to a
            // composite child's children as soon as that child is emitted, then climbs one level.
            // The loop ends when the root is back at the first row's name or no parent row can be
            // found.
            do
            {
                for (x = startIndex; x < DTDTree1.Length; x++) 
                {
                   
                    Console.WriteLine("racine = " + root1 + " depth " + depth + " / " + DTDTree1[x][0] + " " + DTDTree1[x][1] + " " + DTDTree1[x][2] + " occ " + DTDTree1[x][7] + " occ " + LaIndicator[x]);
                    // A row qualifies when its parent column equals root1, its copies-left counter
                    // is still positive and its depth is the one expected under root1.
                    if (DTDTree1[x][2] == root1 && Convert.ToInt32(DTDTree1[x][6].ToString()) > 0 && Convert.ToInt32(DTDTree1[x][1]) == depth)
                    {
                        
                        if (Convert.ToInt32(DTDTree1[x][7]) == (LaIndicator[x]))
                        {
                             Console.WriteLine(" second loop " + DTDTree1[x][0]);
                             DTDPreProcessingresults_RL.Add(DTDTree1[x]);

                             // The path is every non-empty ancestor entry, then root1 with
                             // _PCDATA, _EMPTY and _ANY removed, then this row's own type in
                             // parentheses. The first stack entry belongs to the top element's
                             // empty parent, so nothing is joined with fewer than two entries, and
                             // the top element itself gets an empty path.
                             xmlBTsim = "";
                             if (ancestor1.Count > 1)
                              {
                                  foreach (object oo in ancestor1)
                                  {
                                      ooo = oo;
                                      if (ooo.ToString() != "")
                                          xmlBTsim = xmlBTsim + ooo.ToString().Replace("_PCDATA", "").Replace("_EMPTY", "").Replace("_ANY", "") + ",";
                                  }
                              }
                              et = "";
                              et1 = "";
                              // This row's edge type is Att for names ending in _Att. Otherwise it
                              // is the first run of letters in the last comma entry of column 5,
                              // or And when column 5 is empty. For "Seq1,Or2" the last entry is
                              // Or2 and the type is Or.
                              if (DTDTree1[x][0].EndsWith("_Att"))
                                  et = "Att";
                              else if (DTDTree1[x][5] != "")
                                

                                  {
                                      if (DTDTree1[x][5].IndexOf(",") == -1)
                                          et1 = DTDTree1[x][5];
                                      else
                                          et1 = DTDTree1[x][5].Remove(0, DTDTree1[x][5].LastIndexOf(",") + 1);
                                      Regex regex1 = new Regex("[a-zA-Z]+");

                                      Match matche1 = regex1.Match(et1);
                                      et = matche1.Value;
                                      
                                  }
                               else
                                  et = "And";
                               et = "(" + et + ")";
                               // With ancestors "" and "reg(And)", root1 Org1 and this row typed
                               // Seq, the path is "reg(And),Org1(Seq),". Vect gets one entry per
                               // emitted row in the same order, and the final copy relies on that
                               // by index.
                               xmlBTsim = (root1 == ""?  "": (xmlBTsim + root1.Replace("_PCDATA", "").Replace("_EMPTY", "").Replace("_ANY", "") + et + ","));
                               Vect.Add(xmlBTsim);
                              // The counter drops from 1 to 0, so this row cannot qualify again in
                              // a later scan.
                              DTDTree1[x][6] = Convert.ToString(Convert.ToInt32(DTDTree1[x][6].ToString()) - 1);
                               
                              // A non-empty column 4 marks a leaf, which is emitted again only
                              // while its counter stays positive. An empty column 4 marks a
                              // composite element, which becomes the new root.
                              if (DTDTree1[x][4] != "")
                              {
                                  while (Convert.ToInt32(DTDTree1[x][6].ToString()) > 0)
                                  {
                                       DTDPreProcessingresults_RL.Add(DTDTree1[x]);

                                       xmlBTsim = "";
                                       if (ancestor1.Count > 1)
                                       {
                                         foreach (object oo in ancestor1)
                                         {
                                             ooo = oo;
                                             if (ooo.ToString() != "")
                                                 xmlBTsim = xmlBTsim + ooo.ToString().Replace("_PCDATA", "").Replace("_EMPTY", "").Replace("_ANY", "") + ",";
                                         }
                                       }

                                       et = "";
                                       et1 = "";
                                       if (DTDTree1[x][0].EndsWith("_Att"))
                                            et = "Att";
                                       else
                                       if (DTDTree1[x][5] != "")
                                        {
                                            if (DTDTree1[x][5].IndexOf(",") == -1)
                                                et1 = DTDTree1[x][5];
                                            else
                                                et1 = DTDTree1[x][5].Remove(0, DTDTree1[x][5].LastIndexOf(",") + 1);
                                            Regex regex1 = new Regex("[a-zA-Z]+");
                                            Match matche1 = regex1.Match(et1);
                                            et = matche1.Value;
                                        
                                        }
                                       else
                                            et = "And";
                                       et = "(" + et + ")";
                                       xmlBTsim = (root1 == "" ? "" : (xmlBTsim + root1.Replace("_PCDATA", "").Replace("_EMPTY", "").Replace("_ANY", "") + et + ","));
                                       Vect.Add(xmlBTsim);
                                       DTDTree1[x][6] = Convert.ToString(Convert.ToInt32(DTDTree1[x][6].ToString()) - 1);
                                  }
                              }
                               else
                               {
                                // Descend: later rows in this same scan are matched as children of
                                // this element, one level deeper.
                                root1 = DTDTree1[x][0];
                                depth = (Convert.ToInt32(DTDTree1[x][1]) + 1);
                                occ = Convert.ToInt32(DTDTree1[x][7]);
                                
                                  et1 = "";
                                  et = "";
                                  Console.WriteLine("ACCCCCCCCCCC " + DTDTree1[x][5]);

                                // The new root's own type is computed the same way and pushed with
                                // its parent's name as "parent(type)". The top element's parent is
                                // empty, so it pushes an empty string, which path building skips.
                                if (DTDTree1[x][0].EndsWith("_Att"))
                                    et = "Att";
                                else if (DTDTree1[x][5] != "")

                                {
                                    if (DTDTree1[x][5].IndexOf(",") == -1)
                                        et1 = DTDTree1[x][5];
                                    else
                                        et1 = DTDTree1[x][5].Remove(0, DTDTree1[x][5].LastIndexOf(",") + 1);
                                    Regex regex1 = new Regex("[a-zA-Z]+");
                                    Match matche1 = regex1.Match(et1);
                                    et = matche1.Value;
                                }
                                else
                                    et = "And";
                                if(DTDTree1[x][2] != "")
                                    ancestor1.Add(DTDTree1[x][2] + "(" + et + ")");

                                else
                                    ancestor1.Add(DTDTree1[x][2]);

                                // Rescans after climbing back start from this row, until a later
                                // climb moves startIndex.
                                startIndex = x;
                                n = 2;

                                Console.Write("Ancestors: ");
                                for (int a = 0; a < ancestor1.Count; a++)
                                {
                                    Console.Write(ancestor1[a] + ", ");
                                }
                                Console.Write("i= " + x + " n= " + (ancestor1.Count - 1));
                                Console.WriteLine();
                                Console.WriteLine("racine " + root1 + " depth " + depth + "Occ " + occ);
                               }
                                    Console.WriteLine("sortie");


                               }
                        else 
                        {
                            // Parent and depth match but the occurrence does not yet, so this scan
                            // is counted and the row can qualify on a later one.
                            LaIndicator[x]++;
                        }
                    }
                }
                
                Console.Write("Ancestors: ");
                for (int a = 0; a < ancestor1.Count; a++)
                {
                    Console.Write(ancestor1[a] + ", ");
                }
                Console.Write(" n= " + (ancestor1.Count - 1));
                Console.WriteLine();
                // Climb: find the row for the current root one level up, with the same occurrence,
                // whose parent is the name part of the last ancestor entry. The regex keeps only
                // the leading name characters, so "reg(And)" gives "reg".
                if (root1 != DTDTree1[0][0])
                {
                    bool rootFound = false;
                    for (x = 0; x < DTDTree1.Length; x++)
                    {
                        Regex regex_ancestor = new Regex("[a-zA-Z0-9_\\-]+");
                        Match matche_ancestor;
                        if (ancestor1.Count >= 1)
                            matche_ancestor = regex_ancestor.Match(ancestor1[ancestor1.Count - 1].ToString());
                        else
                            matche_ancestor = regex_ancestor.Match("");
                        
                        if (DTDTree1[x][0] == root1 && Convert.ToInt32(DTDTree1[x][1]) == depth - 1 && Convert.ToInt32(DTDTree1[x][7]) == occ && DTDTree1[x][2] == matche_ancestor.Value)
                        {
                            
                            Console.WriteLine("RacineOcc " + occ + " racine " + root1 + " ancestor " + DTDTree1[x][2]);
                            // root1 becomes that row's parent, depth becomes that row's depth, and
                            // the matching ancestor entry is popped.
                            root1 = DTDTree1[x][2];
                            depth = Convert.ToInt32(DTDTree1[x][1]);
                            ancestor1.RemoveAt(ancestor1.Count - 1);
                            if (--n <= 0)
                                startIndex = x;
                            
                            Console.Write("Ancestors: ");
                            for (int a = 0; a < ancestor1.Count; a++)
                            {
                                Console.Write(ancestor1[a] + ", ");
                            }
                            Console.Write("i= " + x + " n= " + (ancestor1.Count - 1));
                            Console.WriteLine();
                            // Looks backward, excluding row 0, for a row named root1 at depth
                            // minus one whose column 2 equals the last ancestor entry as stored,
                            // and takes its occurrence as occ. If none matches, occ keeps its
                            // value.
                            for (int o = x; o > 0; o--)
                            {
                                if (DTDTree1[o][0] == root1 && Convert.ToInt32(DTDTree1[o][1]) == depth - 1 && DTDTree1[o][2] == ancestor1[ancestor1.Count - 1].ToString())
                                {
                                    occ = Convert.ToInt32(DTDTree1[o][7]);
                                    break;
                                }
                            }
                            rootFound = true;
                            break;
                            
                        }
                    }
                    // No parent row was found, so the scan cannot climb further and stops.
                    if (!rootFound)
                        break;
                }
                else
                    break;
                   
                
            } while (true);

            //**********************************************
            DTDTreeNew = new string[DTDPreProcessingresults_RL.Count][];

            // Builds the ten-column output: 0 name; 1 depth; 2 the input's column 3 (param); 3 the
            // datatype, or Composite when it is empty; 4 the trimmed column 5; 5 an ordering score
            // fixed at "0"; 6 the path; and 7 to 9 left empty for preprocessing to fill.
            for (int i = 0; i < DTDPreProcessingresults_RL.Count; i++)
            {

                Console.WriteLine(i + "// " + ((string[])DTDPreProcessingresults_RL[i])[0] + " " + ((string[])DTDPreProcessingresults_RL[i])[1] + " " + ((string[])DTDPreProcessingresults_RL[i])[3]);
                DTDTreeNew[i] = new string[10];
                DTDTreeNew[i][0] = ((string[])DTDPreProcessingresults_RL[i])[0];
                DTDTreeNew[i][1] = ((string[])DTDPreProcessingresults_RL[i])[1];
                // Depths of all emitted rows are added to ClassDTD.AveDepth, which is divided by
                // the row count after the loop. The sum is added to whatever value the field
                // already holds.
                ClassDTD.AveDepth = ClassDTD.AveDepth + Convert.ToDouble(DTDTreeNew[i][1]);

                DTDTreeNew[i][2] = ((string[])DTDPreProcessingresults_RL[i])[3];
                if (((string[])DTDPreProcessingresults_RL[i])[4] == "")
                    DTDTreeNew[i][3] = "Composite";
                else
                {
                    DTDTreeNew[i][3] = ((string[])DTDPreProcessingresults_RL[i])[4];
                    // Any datatype other than #PCDATA, ANY or EMPTY is counted in
                    // ClassDTD.NbAttributes; Composite rows never reach this branch.
                    if (DTDTreeNew[i][3] != "#PCDATA" && DTDTreeNew[i][3] != "ANY" && DTDTreeNew[i][3] != "EMPTY")
                        ClassDTD.NbAttributes = ClassDTD.NbAttributes + 1;
                }

                DTDTreeNew[i][4] = ((string[])DTDPreProcessingresults_RL[i])[5];
                DTDTreeNew[i][5] = "0";
                DTDTreeNew[i][6] = Vect[i].ToString();
                DTDTreeNew[i][7] = "";
                DTDTreeNew[i][8] = "";
                DTDTreeNew[i][9] = "";
            }

            ClassDTD.AveDepth = ClassDTD.AveDepth / DTDTreeNew.Length;
            return DTDTreeNew;
        }



   
        /// <summary>
        /// Resets the row counter and root depth before the recursion so an earlier call cannot
        /// shift the indexes. DTDTree has one slot per input row, and the recursion must not write
        /// more rows than that.
        /// </summary>
        static string[][] DTDPreProcessing(string[][] DTD)
        {
           
            DTDTree= new string[DTD.Length][];
            
            compteur = 0;
            SubTreeRootDepth = 0;
          
            DTDPreProcessingCore(DTD);
            
            return DTDTree;
        }
        /// <summary>
        /// Splits the rows into one-level subtrees, with the root at index 0 and its child subtrees
        /// after it, and fills their attribute, children and brothers lists. It writes the root at
        /// SubTreeRootDepth, writes each one-row child one level deeper and recurses into each
        /// larger child. Rows therefore come out in pre-order, with column 1 recomputed from
        /// nesting rather than copied.
        /// </summary>
        static void DTDPreProcessingCore(string[][] DTD)
        {


            ArrayList FLSubTrees = ClassSubTrees.OneLevelSubTreeIdentification_CompactDTD_RelaxationLabelling(DTD);
            FLSubTrees = Attributes_Children_Brothers_Identification(FLSubTrees);
            
            AddElementToDTDTree(((SubTreeObject)FLSubTrees[0]).SubTree[0], SubTreeRootDepth);
            Console.WriteLine("jooooooooooooo Ord" + DTDTree[compteur][0] + " " + DTDTree[compteur][1] + " " + DTDTree[compteur][2] + " " + DTDTree[compteur][3] + " " + DTDTree[compteur][4] + " " + DTDTree[compteur][5] + " path: " + DTDTree[compteur][6] + " attributes: " + DTDTree[compteur][7] + "  children: " + DTDTree[compteur][8] + "  brothers: " + DTDTree[compteur][9]);
            compteur++;
            int lastSubTreeIndex = FLSubTrees.Count-1;
            for (int i = 1; i <= lastSubTreeIndex; i++)
            {
                if (((SubTreeObject)FLSubTrees[i]).SubTree.Length == 1)
                {

                    AddElementToDTDTree(((SubTreeObject)FLSubTrees[i]).SubTree[0], SubTreeRootDepth + 1);
                    Console.WriteLine("joOooOooOoo111oo  " + DTDTree[compteur][0] + " " + DTDTree[compteur][1] + " " + DTDTree[compteur][2] + " " + DTDTree[compteur][3] + " " + DTDTree[compteur][4] + " " + DTDTree[compteur][5] + "  path: " + DTDTree[compteur][6] + " attributes: " + DTDTree[compteur][7] + " children: " + DTDTree[compteur][8] + " brothers: " + DTDTree[compteur][9]);
                    compteur++;
                }
                else
                {

                    // The increment and the matching decrement must surround the call so that
                    // siblings after this subtree are written at the right depth.
                    SubTreeRootDepth++;
                    DTDPreProcessingCore(((SubTreeObject)FLSubTrees[i]).SubTree);
                    SubTreeRootDepth--;

                }
            }
               
        }


        /*
         * the Attributes, Children, Brothers Identification function. It derives from the marked graph,
         * sets of attributes, chidren and brothers for each node. for example for the node 'm_Dom2' in Example
         * 2.2-1 the children vector will be ('org1','Domaine','nm_Dom1').
         * the veecor Brothers contains all the node in the document not in the order of their apparition. For example
         * it will be the same for all the nodes in the document
         * 
         */
        static ArrayList Attributes_Children_Brothers_Identification(ArrayList FLSbTrees)
        {

            // Removes the parent at index 0 from the given list and rebuilds every child subtree
            // with ten columns. Child names ending in _Att are collected without the suffix into
            // the parent's attribute list. All other child names, minus _ANY, _EMPTY or _PCDATA,
            // form a list that becomes the parent's children column and, minus each child's own
            // name, that child's brothers column. The parent is put back at index 0 of the
            // returned list.
            SubTreeObject RootNode = (SubTreeObject)FLSbTrees[0];
            Console.Write("Root ");
            for (int i = 0; i < RootNode.SubTree[0].Length; i++)
            {
                Console.Write(RootNode.SubTree[0][i] + " -- " + i + " -- ");
            }
            Console.WriteLine("");
            string attributes = "";
            string brothers = "";
            FLSbTrees.RemoveAt(0);
            ModifiedFLSubTrees = new ArrayList();
            foreach (object o in FLSbTrees)
            {
                object oo = o;
                // Suffixes are also stripped in the source subtree, so later reads of
                // SubTree[0][0] see the bare name.
                if (((SubTreeObject)oo).SubTree[0][0].EndsWith("_Att"))
                {
                    attributes = attributes + ((SubTreeObject)oo).SubTree[0][0].Remove(((SubTreeObject)oo).SubTree[0][0].LastIndexOf("_Att"), 4) + ",";
                    ((SubTreeObject)oo).SubTree[0][0] = ((SubTreeObject)oo).SubTree[0][0].Remove(((SubTreeObject)oo).SubTree[0][0].LastIndexOf("_Att"), 4);
                }
                else if (((SubTreeObject)oo).SubTree[0][0].EndsWith("_ANY"))
                {
                    brothers = brothers + ((SubTreeObject)oo).SubTree[0][0].Remove(((SubTreeObject)oo).SubTree[0][0].LastIndexOf("_ANY"), 4) + ",";
                    ((SubTreeObject)oo).SubTree[0][0] = ((SubTreeObject)oo).SubTree[0][0].Remove(((SubTreeObject)oo).SubTree[0][0].LastIndexOf("_ANY"), 4);

                }
                else if (((SubTreeObject)oo).SubTree[0][0].EndsWith("_EMPTY"))
                {
                    brothers = brothers + ((SubTreeObject)oo).SubTree[0][0].Remove(((SubTreeObject)oo).SubTree[0][0].LastIndexOf("_EMPTY"), 6) + ",";
                    ((SubTreeObject)oo).SubTree[0][0] = ((SubTreeObject)oo).SubTree[0][0].Remove(((SubTreeObject)oo).SubTree[0][0].LastIndexOf("_EMPTY"), 6);

                }

                else if (((SubTreeObject)oo).SubTree[0][0].EndsWith("_PCDATA"))
                {
                    brothers = brothers + ((SubTreeObject)oo).SubTree[0][0].Remove(((SubTreeObject)oo).SubTree[0][0].LastIndexOf("_PCDATA"), 7) + ",";
                    ((SubTreeObject)oo).SubTree[0][0] = ((SubTreeObject)oo).SubTree[0][0].Remove(((SubTreeObject)oo).SubTree[0][0].LastIndexOf("_PCDATA"), 7);
                    

                }
                else
                {
                    brothers = brothers + ((SubTreeObject)oo).SubTree[0][0] + ",";
                }



                string[][] ModifiedSubTree = new string[((SubTreeObject)oo).SubTree.Length][];
                for (int i = 0; i < ModifiedSubTree.Length; i++)
                {
                    ModifiedSubTree[i] = new string[10];

                    ModifiedSubTree[i][0] = ((SubTreeObject)oo).SubTree[i][0];
                    ModifiedSubTree[i][1] = ((SubTreeObject)oo).SubTree[i][1];
                    ModifiedSubTree[i][2] = ((SubTreeObject)oo).SubTree[i][2];
                    ModifiedSubTree[i][3] = ((SubTreeObject)oo).SubTree[i][3];
                    // Keeps only the non-digit runs of column 4 and writes the result back to the
                    // source row: "And1,Seq2" yields "And" and ",Seq", giving "And,Seq". The
                    // target starts as null, which string concatenation treats as empty.
                    if (((SubTreeObject)oo).SubTree[i][4] != "")
                    {
                        Regex regex = new Regex("[^0-9]+");

                        MatchCollection matches = regex.Matches(((SubTreeObject)oo).SubTree[i][4]);

                        for (int n = 0; n < matches.Count; n++)
                        {

                            ModifiedSubTree[i][4] = ModifiedSubTree[i][4] + matches[n].Value;
                        }
                        ((SubTreeObject)oo).SubTree[i][4] = ModifiedSubTree[i][4];
                    }
                    else
                        ModifiedSubTree[i][4] = "";
                    ModifiedSubTree[i][5] = ((SubTreeObject)oo).SubTree[i][5];
                    ModifiedSubTree[i][6] = ((SubTreeObject)oo).SubTree[i][6];
                    ModifiedSubTree[i][7] = "";
                    ModifiedSubTree[i][8] = "";
                    ModifiedSubTree[i][9] = "";
                }
                SubTreeObject ff = new SubTreeObject(((SubTreeObject)oo).level, ModifiedSubTree, ((SubTreeObject)oo).cost, ((SubTreeObject)oo).nature, ((SubTreeObject)oo).SelfIndex, ((SubTreeObject)oo).MostSimilarSubtreeIndexes);

                ModifiedFLSubTrees.Add(ff);

            }
            // Brothers are filled only when there are at least two child names; removing the first
            // entry from "a," leaves an empty string and skips the block.
            if (brothers != "")
            {
                if (brothers.Remove(0, (brothers.IndexOf(",") + 1)) != "")
                {
                    foreach (object o in ModifiedFLSubTrees)
                    {
                        object oo = o;
                        // A column 3 of one of these four values marks an element rather than an
                        // attribute. Its own name is cut out of the list: for "a,b,c," and child
                        // b, ",b," is found at index 2 of ",a,b,c,", which is where "b," starts in
                        // the list, leaving "a,c,".
                        if (((SubTreeObject)oo).SubTree[0][3] == "#PCDATA" || ((SubTreeObject)oo).SubTree[0][3] == "ANY" || ((SubTreeObject)oo).SubTree[0][3] == "EMPTY" || ((SubTreeObject)oo).SubTree[0][3] == "Composite")
                        {
                            ((SubTreeObject)oo).SubTree[0][9] = brothers.Remove(("," + brothers).IndexOf("," + ((SubTreeObject)oo).SubTree[0][0] + ","), ((SubTreeObject)oo).SubTree[0][0].Length + 1);
                            Console.WriteLine(((SubTreeObject)oo).SubTree[0][0] + "     ----  brothers ----  " + ((SubTreeObject)oo).SubTree[0][9]);
                        }
                    }
                }
            }
            
            // The root row keeps columns 0 to 6 and 9 and receives the attribute list in column 7
            // and the child names in column 8, both ending in a comma.
            string[][] ModifiedSubTree1 = new string[1][];
            ModifiedSubTree1[0] = new string[10];
            for (int i = 0; i < 7; i++)
            {
                ModifiedSubTree1[0][i] = RootNode.SubTree[0][i];
            }
            ModifiedSubTree1[0][7] = attributes;
            ModifiedSubTree1[0][8] = brothers;
            ModifiedSubTree1[0][9] = RootNode.SubTree[0][9];
            Console.WriteLine(" -..--. " + RootNode.SubTree[0][0]);
            SubTreeObject ff1 = new SubTreeObject(RootNode.level, ModifiedSubTree1, RootNode.cost, RootNode.nature, RootNode.SelfIndex, RootNode.MostSimilarSubtreeIndexes);
            ModifiedFLSubTrees.Insert(0, ff1);

            return ModifiedFLSubTrees;

        }





        /*
       * AddElementToDTDTree
       * Used to create the list of all elements in a document.
       * 
       */
        static void AddElementToDTDTree(string[] Element, int depth)
        {
            
            // Writes at compteur without advancing it, so every caller increments compteur right
            // after. An _ANY, _EMPTY or _PCDATA suffix is removed and sets column 3 to ANY, EMPTY
            // or #PCDATA, while _Att and unsuffixed names keep the element's own column 3. Column
            // 1 takes the depth argument, not the stored depth.
            DTDTree[compteur] = new string[10];

            if (Element[0].EndsWith("_Att"))
            {
                DTDTree[compteur][0] = Element[0].Remove(Element[0].LastIndexOf("_Att"), 4);
                DTDTree[compteur][3] = Element[3];
            }
            else if (Element[0].EndsWith("_ANY"))
            {
                DTDTree[compteur][0] = Element[0].Remove(Element[0].LastIndexOf("_ANY"), 4);
                DTDTree[compteur][3] = "ANY";

            }
            else if (Element[0].EndsWith("_EMPTY"))
            {
                DTDTree[compteur][0] = Element[0].Remove(Element[0].LastIndexOf("_EMPTY"), 6);
                DTDTree[compteur][3] = "EMPTY";

            }

            else if (Element[0].EndsWith("_PCDATA"))
            {
                DTDTree[compteur][0] = Element[0].Remove(Element[0].LastIndexOf("_PCDATA"), 7);
                DTDTree[compteur][3] = "#PCDATA";

            }
            else
            {
                DTDTree[compteur][0] = Element[0];
                DTDTree[compteur][3] = Element[3];

            }



            DTDTree[compteur][1] = depth.ToString();
            DTDTree[compteur][2] = Element[2];
            DTDTree[compteur][4] = Element[4];
            DTDTree[compteur][5] = Element[5];
            DTDTree[compteur][6] = Element[6];
            DTDTree[compteur][7] = Element[7];
            DTDTree[compteur][8] = Element[8];
            DTDTree[compteur][9] = Element[9];


            Console.WriteLine(" veriffffffffff " + DTDTree[compteur][0] + " ...... " + DTDTree[compteur][9]);

        }
        
        
        

		/// <summary>
		///                        ElementSim function
		/// Used to calculate similarity vector for an element. This is vector is calculated by directly comparing 
		/// the data stored in two elements. It has to deal with attribute, atomic and composite elements
		/// </summary>
		private static double ElementSim(string[] Element1, string[] Element2, double[] Weights)
		{
			
			
			// Weighted sum of five scores, each between 0 and 1: names, last ancestor path entries
			// (column 6), and the attribute, children and brothers lists (columns 7, 8 and 9).
			// Weights must have at least five entries. Example: weights of 0.2 each with scores 1,
			// 0, 0.5, 1 and 1 give 0.7.
			string Label1=Element1[0];
			string Ancestors1=Element1[6];
			string Attributes1=Element1[7];
			string Children1=Element1[8];
			string Brothers1=Element1[9];

			string Label2=Element2[0];
			string Ancestors2=Element2[6];
			string Attributes2=Element2[7];
			string Children2=Element2[8];
			string Brothers2=Element2[9];


			//calculer name similarity 
			
			double Sim=Weights[0] * NameSim(Label1,Label2) + Weights[1] * ParentSim(Ancestors1,Ancestors2)+ Weights[2] * Attributes_Children_Brothers_Sim(Attributes1,Attributes2)+Weights[3] * Attributes_Children_Brothers_Sim(Children1,Children2) + Weights[4] * Attributes_Children_Brothers_Sim(Brothers1,Brothers2);
            return Sim;
			
		}

        




        /// <summary>
        ///                        NameSim function
        /// Used to compare the name of two elements compared. The global idea is to split both component
        /// names to set of components and try to find common component.
        /// </summary>
        static double NameSim(string Label1, string Label2)
        {
            // Identical labels score 1. Otherwise only containment counts: a label found inside
            // the other sets one diff flag, giving 1/(1+0.5), about 0.667, as for "Dom" against
            // "Domaine". Labels sharing only part of a word score 0. An empty label is found
            // inside any string, so it scores about 0.667 against a non-empty one.
            short common = 0;
            short diff1 = 0;
            short diff2 = 0;
            double similarity;
            if (Label1 != Label2)
            {
                if (Label1.IndexOf(Label2) != -1)
                    diff1 = 1;
                if (Label2.IndexOf(Label1) != -1)
                    diff2 = 1;
                if (diff1 == 1 || diff2 == 1)
                    common = 1;
                if (common == 0)
                    similarity = 0.0;
                else
                    similarity = ((double)(common)) / ((double)(common + 0.5 * diff1 + 0.5 * diff2));
            }
            else
                similarity = 1.0;
            return similarity;
        }

        /// <summary>
        ///                        Attributes_Children_Brothers_Sim function
        /// Used to find similarity between children, attributes and brother lists.
        /// </summary>
        static double Attributes_Children_Brothers_Sim(string s1, string s2)
        {
           

            // Treats both comma lists as multisets and pairs equal entries greedily, restarting
            // the scan after each match so removals skip nothing. The score is common / (common +
            // 0.5*unmatched1 + 0.5*unmatched2). A trailing comma adds an empty entry that matches
            // the other list's, so "a,b," against "b,c," gives 2 common and 1 unmatched on each
            // side, which is 2/3.
            ArrayList S_s1 = GenerateVector(s1);
            ArrayList S_s2 = GenerateVector(s2);



            double common = 0.0;
            double diff1 = 0.0;
            double diff2 = 0.0;

            
            bool matched = true;
            while (matched)
            {
                matched = false;
                for (int i = 0; i < S_s1.Count && !matched; i++)
                {
                    for (int j = 0; j < S_s2.Count; j++)
                    {
                        if (S_s1[i].ToString() == S_s2[j].ToString())
                        {
                            common++;
                            S_s1.RemoveAt(i);
                            S_s2.RemoveAt(j);
                            matched = true;
                            break;
                        }
                    }
                }
            }
            diff1 = S_s1.Count;
            diff2 = S_s2.Count;
            double similarity;
            // Two empty lists count as identical. One empty list against "a," scores 0, since the
            // other side's two entries stay unmatched.
            if (common == 0.0 && diff1 == 0.0 && diff2 == 0.0)
                similarity = 1.0;
            else
                similarity = (common) / (common + 0.5 * diff1 + 0.5 * diff2);

            return similarity;

        }
        /// <summary>
        ///                        ParentSim restriction
        /// This function calculates the similarity between the ancestor of two nodes.
        /// The more the ancestors are similar the more the nodes are similar.
        /// </summary>

        static double ParentSim(string Path1, string Path2)
        {
            // Compares only the last entry of each path after dropping a trailing comma, so
            // "reg(And),Org1(Seq)," yields "Org1(Seq)". The entry includes its type, so the same
            // parent reached through a different type scores 0. Two empty paths score 1, and the
            // result is always 0 or 1.
            string ch1 = "";
            string ch2 = "";
            if (Path1 != "")
            {
                if (Path1.EndsWith(","))
                    Path1 = Path1.Remove(Path1.Length - 1, 1);
                ch1 = Path1.Remove(0, (Path1.LastIndexOf(",") + 1));
            }
            if (Path2 != "")
            {
                if (Path2.EndsWith(","))
                    Path2 = Path2.Remove(Path2.Length - 1, 1);
                ch2 = Path2.Remove(0, (Path2.LastIndexOf(",") + 1));
            }
            if (ch1 == ch2)
                return 1;
            else
                return 0;
        }

        /// <summary>
        ///                        GenerateVector function
        /// This function generates vector for string (used to generate vectors for component splited names)
        /// </summary>
        public static ArrayList GenerateVector(string Chaine)
        {
            // Splits on commas with no trimming, so "a,b," gives three items, the last one empty.
            // An empty string gives an empty list rather than one empty item.
            ArrayList a = new ArrayList();
            if (Chaine != "")
            {
                string s = Chaine;

                string[] strArr = s.Split(',');
                for (int i = 0; i < strArr.Length; i++)
                    a.Add(strArr[i]);
            }
            return a;
        }
        
        
        
        /// <summary>
        ///                        Edge function
        /// Used to verify if there is an edge between two nodes in a DTD tree
        /// </summary>

        private static bool Edge(string[] Element1, string[] Element2)
		{
			// An edge exists when Element2's name is a whole entry of Element1's children (8) or
			// attributes (7) list.
			if ((","+Element1[8]).IndexOf(","+Element2[0]+",")!=-1 || (","+Element1[7]).IndexOf(","+Element2[0]+",")!=-1)
				return true;
			
				return false;
		}
        /// <summary>
        ///                        Path function
        /// Used to verify if there is a path between two elements
        /// </summary>
		private static bool Path(string[] Element1, string[]Element2)
		{
			// Element1 is on Element2's path when its name followed by "(" is a whole entry of
			// Element2's column 6.
			if ((","+Element2[6]).IndexOf(","+Element1[0]+"(")!=-1)
				return true;
			return false;
		}

        /// <summary>
        ///                        PathDepth function
        /// Used to calculate the depth/length of a path
        /// </summary>
		private static double PathDepth(string[] Element1, string[] Element2)
		{
			// Cuts Element2's path just after Element1's name and counts the "(type)" groups left,
			// which are the entries from Element1 to the end. For "reg(And),Org1(Seq),Dom(And),"
			// and Element1 Org1, the match is at index 9, removing 13 characters leaves
			// "(Seq),Dom(And),", and the depth is 2. Without a path it returns 0.
			double PathDepth=0;

			if (Path(Element1,Element2))
			{
				string Chaine= Element2[6].Remove(0,(","+Element2[6]).IndexOf(","+Element1[0]+"(") + Element1[0].Length);
				Regex regex = new Regex("\\([a-zA-Z-0-9_\\-]+\\)");
				MatchCollection matches = regex.Matches(Chaine);
				PathDepth=matches.Count;
					
			}
			return PathDepth;
		}



        /// <summary>
        ///                        EdgeType function
        /// Used to get the edge type between two elements
        /// </summary>
		private static string EdgeType(string[] Element1, string[] Element2)
		{
			// Returns an empty string unless Element2 is a child or attribute of Element1. An
			// Element2 whose column 3 is not one of the four element kinds gives Att. Otherwise
			// the type is the first letters of the last entry of column 4, or And when column 4 is
			// empty. The trimmed column 4 is written back into Element2, so later calls see only
			// that last entry.
			string Type="";
		
			if (Edge(Element1,Element2))
			{
				if (Element2[3] != "#PCDATA" && Element2[3] != "ANY" && Element2[3] != "EMPTY" && Element2[3] != "Composite")
					Type = "Att";
				else if (Element2[4] != "")
				{
					if (Element2[4].IndexOf(",") != -1)
						Element2[4] = Element2[4].Remove(0, Element2[4].LastIndexOf(",") + 1);
					Regex regex1 = new Regex("[a-zA-Z]+");

					Match matche1 = regex1.Match(Element2[4]);
					Type = matche1.Value;
						
				}
				else
					Type = "And";
					
			}
			return Type;
		}
        /// <summary>
        ///                        PathType function
        /// Used to get the path type between two elements
        /// </summary>
		private static string PathType(string[] Element1, string[] Element2)
		{
			// Collects the "(type)" groups from Element1's entry to the end of Element2's path. If
			// they are all the same, that type is returned without parentheses, so
			// "(Seq),Dom(Seq)," gives Seq; mixed types give an empty string. With no groups it
			// falls back to the edge type, and with no path it returns an empty string.
			string Type="";
			string PathType="";
			if (Path(Element1,Element2))
			{
				PathType = Element2[6].Remove(0,(","+Element2[6]).IndexOf(","+Element1[0]+"(") + Element1[0].Length);
				Regex regex = new Regex("\\([a-zA-Z-0-9_\\-]+\\)");
				MatchCollection matches = regex.Matches(PathType);
				if (matches.Count > 0)
				{
					Type=matches[0].Value;
					bool pp=true;
					for (int i=1; i<matches.Count; i++)
					{
						if (Type!=matches[i].Value)
						{
							pp=false;
							break;
						}
					}
					if (pp==false)
						Type = "";
					else 
						Type=Type.Remove(Type.Length-1,1).Remove(0,1);
				}
				else
					Type=EdgeType(Element1,Element2);
			}
			return Type;
		}
        /// <summary>
        ///                        TypeSimilarity function
        /// Used to compare between two edge types
        /// </summary>
		private static double TypeSimilarity(string Type1, string Type2)
		{
			// Gives 1 when the types are equal and not both empty, or when one is And and the
			// other Att. It gives 0 otherwise, including when both are empty.
			double SimType=0;
			if ((Type1 != "") || (Type2 != ""))
			{ 
				if (Type1==Type2)
					SimType=1;
				else if ((Type1=="And" && Type2=="Att") || (Type1=="Att" && Type2=="And"))
					SimType=1;
			}
			return SimType;
		}
        /// <summary>
        ///                        ElementEquality function
        /// Used to compare two element. Returns true if the two elements are similar
        /// </summary>
		private static bool ElementEquality(string[] Element1, string[] Element2)
		{
			// Compares all ten columns by string value, so two distinct rows with identical
			// contents also count as equal. Both rows need at least ten columns.
			bool equality=true;
			for (int i=0; i<10; i++)
			{
				if (Element1[i] != Element2[i])
				{
					equality=false;
					break;
				}
			}
			return equality;
		}


		/// <summary>
		///             Initial degrees of confidence identification
		/// </summary>
		public static double[,] InitialDegreesOfConfidence(string[][] DTD1, string[][] DTD2, double[] SimWeights)
		{
			
			// Entry i, j holds the ElementSim of DTD1 element i and DTD2 element j;
			// RelaxationLabelling starts from this matrix and updates it.
			Console.WriteLine("\nP_Matrix");
			double[,] p_matrix = new double[DTD1.Length,  DTD2.Length];
			for (int i=0; i<DTD1.Length;i++)
			{
				Console.WriteLine(DTD1[i][0]+":    ");
				for (int j=0; j<DTD2.Length; j++)
				{
					p_matrix[i,j]=ElementSim(DTD1[i],DTD2[j],SimWeights);
					Console.Write(DTD2[j][0] + DTD2[j][1] + " "  +p_matrix[i,j] + "    ");
				}
				Console.WriteLine("");
			}
			return p_matrix;
		}

		/// <summary>
		///             Contextual compatibility coeficients identification
		/// </summary>
		public static double[][][][] ContextualCompatibilityCoeficients(string[][] DTD1, string[][] DTD2, double[] BasicCompatibilityCoeficients)
		{
			

			// Coefficients are read by position: 0 for pairs linked by edges of the same type, 1
			// for edges of compatible types (And with Att), and 2 for every other case.
			double r_ab=BasicCompatibilityCoeficients[0];
			double r_a_eb=BasicCompatibilityCoeficients[1];
			double r_ecd=BasicCompatibilityCoeficients[2];

			// In the update, r_matrix[i][k][j][l] weights how much the confidence of pairing k
			// with l adds to pairing i with j. Its size is n1*n1*n2*n2, so 20 and 30 elements
			// already need 360,000 doubles.
			double[][][][] r_matrix=new double[DTD1.Length][][][];
			for (int a=0; a<DTD1.Length; a++)
			{
				r_matrix[a]=new double[DTD1.Length][][];
				for (int b=0; b<DTD1.Length; b++)
				{
					r_matrix[a][b]=new double[DTD2.Length][];
					for (int c=0; c<DTD2.Length; c++)
					{
						r_matrix[a][b][c]=new double[DTD2.Length];
						for (int d=0; d<DTD2.Length; d++)
						{
							// Cases are tried in order and the first that holds wins. Identical
							// rows on both sides get 1; then come direct edges of equal type,
							// direct edges of compatible type, and edge or path mixes of equal and
							// then of compatible type. The last two are divided by the sum of path
							// depths, so r_ab 0.8 with depths 2 and 1 gives 0.8/3, about 0.267.
							if (ElementEquality(DTD1[a],DTD1[b]) && ElementEquality(DTD2[c],DTD2[d]))
								r_matrix[a][b][c][d]=1;
							else if (Edge(DTD1[a],DTD1[b]) && Edge(DTD2[c],DTD2[d]) && EdgeType(DTD1[a],DTD1[b]) == EdgeType(DTD2[c],DTD2[d]))
								r_matrix[a][b][c][d] = r_ab;
							else if (Edge(DTD1[a],DTD1[b]) && Edge(DTD2[c],DTD2[d]) && (TypeSimilarity(EdgeType(DTD1[a],DTD1[b]),EdgeType(DTD2[c],DTD2[d]))==1) )
								r_matrix[a][b][c][d] = r_a_eb;
							else if ((Edge(DTD1[a],DTD1[b]) && Path(DTD2[c],DTD2[d]) && (EdgeType(DTD1[a],DTD1[b]) == PathType(DTD2[c],DTD2[d]))) || (Path(DTD1[a],DTD1[b]) && Edge(DTD2[c],DTD2[d]) && (PathType(DTD1[a],DTD1[b]) == EdgeType(DTD2[c],DTD2[d]))) || (Path(DTD1[a],DTD1[b]) && Path(DTD2[c],DTD2[d]) && (PathType(DTD1[a],DTD1[b]) == PathType(DTD2[c],DTD2[d]))))
							{
								double PathDepth1=PathDepth(DTD1[a],DTD1[b]);
								double PathDepth2=PathDepth(DTD2[c],DTD2[d]);
								
								r_matrix[a][b][c][d] =  (r_ab)/(PathDepth1 + PathDepth2);
							}
							else if ((Edge(DTD1[a],DTD1[b]) && Path(DTD2[c],DTD2[d]) && TypeSimilarity(EdgeType(DTD1[a],DTD1[b]),PathType(DTD2[c],DTD2[d]))==1) || (Path(DTD1[a],DTD1[b]) && Edge(DTD2[c],DTD2[d]) && TypeSimilarity(PathType(DTD1[a],DTD1[b]),EdgeType(DTD2[c],DTD2[d]))==1)|| (Path(DTD1[a],DTD1[b]) && Path(DTD2[c],DTD2[d]) && (TypeSimilarity(PathType(DTD1[a],DTD1[b]),PathType(DTD2[c],DTD2[d]))==1)))
							{
								double PathDepth1=PathDepth(DTD1[a],DTD1[b]);
								double PathDepth2=PathDepth(DTD2[c],DTD2[d]);
								
								r_matrix[a][b][c][d] =  (r_a_eb)/(PathDepth1 + PathDepth2);
							}
							else
								r_matrix[a][b][c][d] = r_ecd; 							
						}
					}
				}
			}

			// Prints every coefficient, which alone is n1*n1*n2*n2 console writes.
			for (int a=0; a<DTD1.Length; a++)
			{
				for (int b=0; b<DTD1.Length; b++)
				{
					Console.WriteLine("R[" +a + ", "  + b + "]   " + DTD1[a][0] + "  " + DTD1[b][0]);
					for (int c=0; c<DTD2.Length; c++)
					{
						for (int d=0; d<DTD2.Length; d++)
						{
							Console.Write( DTD2[c][0] + "--" + DTD2[d][0] + "--r[" + c + ", " + d + "]= " + r_matrix[a][b][c][d] + "     ");
						}
						Console.WriteLine("");
					}
				}
			}
			
			return r_matrix;
		}

		/// <summary>
		///            RelaxationLabelling implementation
		/// </summary>
		public static void RelaxationLabelling(string[][] DTD1, string[][] DTD2, double[] BasicComatibilityCoeficients, double Threshold, double[] SimWeights, int MaxIteration, ListBox listBox1)
		{
			
			
			
			// Updates the confidences until no entry moves by Threshold or more, or until
			// MaxIteration+1 passes have run, because the loop test lets Iteration equal
			// MaxIteration. MaxIteration 0 skips updating and matches on the initial confidences.
			// Matches are then picked greedily, and each one at or above Threshold is added to
			// listBox1.
			double[][][][] r_matrix= ContextualCompatibilityCoeficients(DTD1,DTD2,BasicComatibilityCoeficients);
	
			
			Iteration = 0;
			bool convergence=false;

			double[,] p_matrix= InitialDegreesOfConfidence(DTD1,DTD2,SimWeights);


			if (MaxIteration != 0)
			{
				while (convergence==false && Iteration <= MaxIteration)
				{
					

					// A fresh matrix per pass keeps the update simultaneous: every new value comes
					// from the previous pass's p_matrix, which is overwritten only in the
					// convergence loop below.
					double[,] q_matrix=new double[DTD1.Length, DTD2.Length];
					double[,] p_matrix1= new double[DTD1.Length, DTD2.Length];
				
					Console.WriteLine("Q_Matrix");
					for (int i=0; i<DTD1.Length; i++)
					{

						Console.WriteLine(DTD1[i][0]);
						for(int j=0;j<DTD2.Length;j++)
						{
							// Support for pairing i with j is the sum, over every pair k and l, of
							// its confidence times r_matrix[i][k][j][l].
							q_matrix[i,j]=0;
							for (int k=0; k<DTD1.Length; k++)
								for (int l=0; l<DTD2.Length; l++)
									q_matrix[i,j] = q_matrix[i,j] + r_matrix[i][k][j][l]*p_matrix[k,l];


							Console.Write(DTD2[j][0] + " " + q_matrix[i,j] + "  ");
						}
						for(int j=0;j<DTD2.Length;j++)
						{
							// Each row is renormalised to sum to 1: p·q divided by the row's total
							// of p·q, so row products 0.3 and 0.1 give 0.75 and 0.25. When both
							// the entry's product and the row total are 0, the entry is set to 0
							// instead of computing 0/0.
							double somme = 0;
							for (int l=0; l<DTD2.Length;l++)
							{	
								somme = somme + p_matrix[i,l]*q_matrix[i,l];
							}
							if (p_matrix[i,j]*q_matrix[i,j] == 0 && somme == 0)
								p_matrix1[i,j] = 0;
							else
								p_matrix1[i,j]=(p_matrix[i,j]*q_matrix[i,j])/somme;
						}
						Console.WriteLine("");
					}


					Console.WriteLine("\n RelaxationLabelling, Iteration: " + Iteration);
					convergence=true;
					for (int i=0; i<DTD1.Length; i++)
					{

						Console.WriteLine(DTD1[i][0]);
						for(int j=0;j<DTD2.Length;j++)
						{
							// Convergence is declared only when every entry moves by less than
							// Threshold, and the loop stops after that pass. The same Threshold
							// also decides which matches are listed below.
							if (Math.Abs(p_matrix1[i,j]-p_matrix[i,j]) < Threshold)
							{
								Console.Write("  herrrreee " + p_matrix[i,j] + "--" + p_matrix1[i,j] + " ");
							}
							else
								convergence=false;
							Console.Write(DTD2[j][0]+ "--" + p_matrix1[i,j] + "   ");
							// p_matrix takes the new value only after the difference test for that
							// entry, so the test compares against the previous pass.
							p_matrix[i,j]=p_matrix1[i,j];
						}
						Console.WriteLine("");
					}
					Console.WriteLine("Iteration " + Iteration);

					Iteration=Iteration + 1;

				}
			}

			ArrayList XClustreMapping = new ArrayList();
		


			// Greedy one-to-one selection takes the largest remaining confidence, the first in
			// row-major order on ties, then marks its row and column -1 so neither element is used
			// again. Selection continues until no entry is left, so a pick below Threshold still
			// uses up its two elements. maxi starts at -1, so zero confidences are still picked.
			while (true)
				{
					double maxi = -1;
					int maxii = -1;
					int maxij = -1;
				

					for(int i=0;i<DTD1.Length;i++)
					{
						for(int j=0;j<DTD2.Length;j++)
						{if (p_matrix[i,j]!=-1)
						 {
							if (p_matrix[i,j]>maxi)
							{
								
								
									maxi = p_matrix[i,j];
								
								maxii = i;
								maxij =j;
								
							}
							}
						}
					}
					if (maxii==-1 || maxij ==-1)
						break;
					for(int j=0; j<DTD2.Length;j++)
					{
						p_matrix[maxii,j] =-1;
					}

					for (int j=0; j<DTD1.Length; j++)
					{    
						p_matrix[j,maxij]=-1;
					}

					// Each path is shown without its "(type)" groups: "reg(And),Org1(Seq),"
					// becomes "reg,Org1,", giving a label such as "Dom (reg,Org1,)".
					if (maxi >= Threshold)
					{
						string et1 = DTD1[maxii][6];
						Regex regex1 = new Regex("\\([(a-zA-Z-0-9_\\-]+\\)");
						MatchCollection matches1 = regex1.Matches(et1);
						for (int i=0; i<matches1.Count; i++)//suppression Occ dans chaine
						{
							et1=et1.Replace(matches1[i].Value, "");
						}
						string et2 = DTD2[maxij][6];
						matches1 = regex1.Matches(et2);
						for (int i=0; i<matches1.Count; i++)//suppression Occ dans chaine
						{
							et2=et2.Replace(matches1[i].Value, "");
						}
						string SourceNode = DTD1[maxii][0] + " (" + et1 + ")";
						string targetNode = DTD2[maxij][0] + " (" + et2 + ")";
						XClustMappingObject dd = new XClustMappingObject(SourceNode,targetNode, maxi);
						XClustreMapping.Add(dd);
						// The score is rounded to six decimals for display only; the mapping
						// object keeps the full value.
						listBox1.Items.Add("  '"+dd.Source+ "' --- '" + dd.Destination + "' --- with confidence degree = " + Math.Round(dd.SimilarityScore,6));

					}
				
				}
		}


		/// <summary>
		///            RelaxationLabelling implementation
		/// </summary>
		public static void  RelaxationLabelling(string[][] DTD1, string[][] DTD2, double[] BasicComatibilityCoeficients, double Threshold,  double[] SimWeights, int MaxIteration)
		{
			// Same computation and greedy selection as the overload that takes a ListBox, but it
			// adds no display lines; matches at or above Threshold are only collected into a local
			// list. The two overloads repeat the same steps, so a change to the update or
			// selection in one needs the same change in the other.
			double[][][][] r_matrix= ContextualCompatibilityCoeficients(DTD1,DTD2,BasicComatibilityCoeficients);
			
			Iteration = 0;
			bool convergence=false;

			double[,] p_matrix= InitialDegreesOfConfidence(DTD1,DTD2,SimWeights);


			if (MaxIteration != 0)
			{
				while (convergence==false && Iteration <= MaxIteration)
				{
					

					double[,] q_matrix=new double[DTD1.Length, DTD2.Length];
					double[,] p_matrix1= new double[DTD1.Length, DTD2.Length];
				
					Console.WriteLine("Q_Matrix");
					for (int i=0; i<DTD1.Length; i++)
					{

						Console.WriteLine(DTD1[i][0]);
						for(int j=0;j<DTD2.Length;j++)
						{
							q_matrix[i,j]=0;
							for (int k=0; k<DTD1.Length; k++)
								for (int l=0; l<DTD2.Length; l++)
									q_matrix[i,j] = q_matrix[i,j] + r_matrix[i][k][j][l]*p_matrix[k,l];


							Console.Write(DTD2[j][0] + " " + q_matrix[i,j] + "  ");
						}
						for(int j=0;j<DTD2.Length;j++)
						{
							double somme = 0;
							for (int l=0; l<DTD2.Length;l++)
							{	
								somme = somme + p_matrix[i,l]*q_matrix[i,l];
							}
							if (p_matrix[i,j]*q_matrix[i,j] == 0 && somme == 0)
								p_matrix1[i,j] = 0;
							else
								p_matrix1[i,j]=(p_matrix[i,j]*q_matrix[i,j])/somme;
						}
						Console.WriteLine("");
					}


					Console.WriteLine("\n RelaxationLabelling, Iteration: " + Iteration);
					convergence=true;
					for (int i=0; i<DTD1.Length; i++)
					{

						Console.WriteLine(DTD1[i][0]);
						for(int j=0;j<DTD2.Length;j++)
						{
							if (Math.Abs(p_matrix1[i,j]-p_matrix[i,j]) < Threshold)
							{
								Console.Write("  herrrreee " + p_matrix[i,j] + "--" + p_matrix1[i,j] + " ");
							}
							else
								convergence=false;
							Console.Write(DTD2[j][0]+ "--" + p_matrix1[i,j] + "   ");
							p_matrix[i,j]=p_matrix1[i,j];
						}
						Console.WriteLine("");
					}
					Console.WriteLine("Iteration " + Iteration);

					Iteration=Iteration + 1;

				}
			}

			ArrayList XClustreMapping = new ArrayList();
		


			// As in the other overload, each pick retires its row and column, and selection runs
			// until every row or every column is used.
			while (true)
				{
					double maxi = -1;
					int maxii = -1;
					int maxij = -1;
				

					for(int i=0;i<DTD1.Length;i++)
					{
						for(int j=0;j<DTD2.Length;j++)
						{if (p_matrix[i,j]!=-1)
							{
								if (p_matrix[i,j]>maxi)
								{
								
									
										maxi = p_matrix[i,j];
									
									maxii = i;
									maxij =j;
								
								}
							}
						}
					}
					if (maxii==-1 || maxij ==-1)
						break;
					for(int j=0; j<DTD2.Length;j++)
					{
						p_matrix[maxii,j] =-1;
					}

					for (int j=0; j<DTD1.Length; j++)
					{    
						p_matrix[j,maxij]=-1;
					}

					if (maxi >= Threshold)
					{
						string et1 = DTD1[maxii][6];
						Regex regex1 = new Regex("\\([(a-zA-Z-0-9_\\-]+\\)");
						MatchCollection matches1 = regex1.Matches(et1);
						for (int i=0; i<matches1.Count; i++)//suppression Occ dans chaine
						{
							et1=et1.Replace(matches1[i].Value, "");
						}
						string et2 = DTD2[maxij][6];
						matches1 = regex1.Matches(et2);
						for (int i=0; i<matches1.Count; i++)//suppression Occ dans chaine
						{
							et2=et2.Replace(matches1[i].Value, "");
						}
						string SourceNode = DTD1[maxii][0] + " (" + et1 + ")";
						string targetNode = DTD2[maxij][0] + " (" + et2 + ")";
						XClustMappingObject dd = new XClustMappingObject(SourceNode,targetNode, maxi);
						XClustreMapping.Add(dd);
						

					}
					
				}
		}

        
      
        /// <summary>
        ///                        BuildDTDTree function
        /// Used to display the DTD tree
        /// </summary>

        public static void BuildDTDTree(string[][] doc, TreeView treeView)
		{
			// Rows must be in pre-order with depths in column 1. Each row after the first is
			// attached under the nearest earlier row with a smaller depth, and a row with no such
			// row gets no node. Attribute rows, whose column 3 is not #PCDATA, ANY, EMPTY or
			// Composite, use image index 1, and elements use 0; every label shows column 4 in
			// angle brackets.
			TreeNode[] AbsTreeNodes = new TreeNode[doc.Length];
			AbsTreeNodes[0] = new TreeNode(doc[0][0] + "  <" + doc[0][4] + ">", 0, 0);
			treeView.Nodes.Add(AbsTreeNodes[0]);
			for (int i=1; i<doc.Length; i++)
			{
				for (int j=(i - 1); j >= 0; j--) 
				{
					if (Convert.ToInt32(doc[j][1]) < Convert.ToInt32(doc[i][1]))
					{
						if (doc[i][3] != "#PCDATA" && doc[i][3] != "ANY" && doc[i][3] != "EMPTY" && doc[i][3] != "Composite")
							AbsTreeNodes[i] = new TreeNode(doc[i][0]+" <"+doc[i][4] + "> ", 1, 1);
						else
							AbsTreeNodes[i] = new TreeNode(doc[i][0]+" <"+doc[i][4] + ">", 0, 0);
						AbsTreeNodes[j].Nodes.Add(AbsTreeNodes[i]);
						break;
					}
				}
				Console.WriteLine(doc[i][0]);
			}
			treeView.ExpandAll();

		}

	}
}
