/*
 * Builds a flat, depth-annotated table from a DTD and scores how alike two such tables are.
 * Reading runs in three stages. First, the reader's rows are walked depth first into preorder,
 * with an ancestor path for each row. Next, the table is regrouped one level at a time through
 * ClassSubTrees, rewritten by operator rules and written into static buffers. Last, each row's
 * child list, path and leaf paths get cardinalities. Comparison fills a matrix of element
 * similarities, each a weighted mix of path-context, immediate-descendant and leaf-context scores,
 * and reduces it by greedy best-first pairing normalized by the larger side; the same pairing is
 * reused for paths and leaf paths. The simplification stage shares static fields reset by
 * DTDSimplification, so its calls must not interleave.
 */
namespace XMLSimilarity
{
using System;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Forms;
    /// <summary>
    /// All members are static. A DTD goes through ReadingDTDDocument_ForDTDComparison_XClust, and
    /// two such results go to XClustDTDComparisonAlgorithm. The comparison reads nine columns per
    /// row: name, depth, param, datatype, AC vector, score, path, child list and leaf paths.
    /// </summary>
    public class ClassAlgorithmXClust
    {
     
        
        #region XClust DTD Simplification
	/// <summary>
	/// Output buffer of the simplification. DTDSimplification sizes it to the input row count, and
	/// AddElementToDTDTree fills it in preorder at slot compteur. Any slot not reached stays null.
	/// </summary>
	static string[][] DTDTree;
        /// <summary>
        /// Next free slot in DTDTree. AddElementToDTDTree writes at it without moving it, and its
        /// callers advance it afterwards, which is why the console prints read DTDTree[compteur]
        /// before the increment.
        /// </summary>
        static int compteur;
        /// <summary>
        /// Depth given to the root of the subtree being simplified. DTDSimplificationCore raises it
        /// around each recursive call, so depths start at 0 for the DTD root whatever depths the
        /// input carried.
        /// </summary>
        static int SubTreeRootDepth;
        /// <summary>
        /// Holds the table passed to the latest DTDSimplification call.
        /// </summary>
        static string[][] InputDTDTree;
        /// <summary>
        /// Rewritten copies of the child subtrees of the level being transformed.
        /// DTDTransformationRules rebuilds the list, and DTDTransformationRulesCore updates entry i
        /// in step with entry i of FLSbTrees, so both lists must keep the same order until the root
        /// is inserted at index 0.
        /// </summary>
        static ArrayList ModifiedFLSubTrees;

        /// <summary>
        /// Reads the named DTD through ClassDTD and passes it through ordering, simplification and
        /// leaf-path identification, printing the intermediate tables to the console. The result
        /// has nine columns per element, as XClustDTDComparisonAlgorithm expects.
        /// </summary>
        public static string[][] ReadingDTDDocument_ForDTDComparison_XClust(string FileName, string Chemin)
        {
            // The core reader's rows are string arrays with at least seven columns. Wrapping them
            // in an ArrayList gives the ordering step its input type.
            ArrayList NotSimplifiedDTDTree = new ArrayList(ClassDTD.ReadingDTDDocument_ForDTDComparison_Core(FileName, Chemin)); 
            
            // Yields eight columns per row: name, depth, param, datatype (or "Composite"), AC
            // vector, a "0" placeholder, ancestor path and output index.
            string[][] OrderedSimplifiedDTDTree = DTDTreeOrderingWithoutPlusOperatorElimination_ForDTDComparison(NotSimplifiedDTDTree);

            Console.WriteLine("XClust simplification");
            Console.WriteLine("");
            for (int j = 0 ; j < OrderedSimplifiedDTDTree.Length; j++)
            {
                Console.WriteLine("jElement '"+OrderedSimplifiedDTDTree[j][0]+"' Depth "+OrderedSimplifiedDTDTree[j][1]+" param "+OrderedSimplifiedDTDTree[j][2] +" datatype "+OrderedSimplifiedDTDTree[j][3]+" ACVector "+OrderedSimplifiedDTDTree[j][4]+" Ordering score "+OrderedSimplifiedDTDTree[j][5]+" -- Path "+OrderedSimplifiedDTDTree[j][6]);
            }
            
            // DTD Simplification + directional view
            string[][] SimplifiedDTDTree = DTDSimplification(OrderedSimplifiedDTDTree);
             // Identification des Leaf Nodes (e.x. elements qui n'ont pas des descendants)

            string[][] SimplifiedDTDTreeEndNodes = LeafNodeIdentification(SimplifiedDTDTree);

            Console.WriteLine("");

            // The table printed here has had child params folded into column 7 and ancestor params
            // into column 6. Column 8 now lists, for each element, the '|'-prefixed paths down to
            // the leaves below it.
            for (int j = 0; j < SimplifiedDTDTreeEndNodes.Length; j++)
            {
                Console.WriteLine("jElement '" + SimplifiedDTDTreeEndNodes[j][0] + "' Depth " + SimplifiedDTDTreeEndNodes[j][1] + " param " + SimplifiedDTDTreeEndNodes[j][2] + " datatype " + SimplifiedDTDTreeEndNodes[j][3] + " ACVector " + SimplifiedDTDTreeEndNodes[j][4] + " Ordering score " + SimplifiedDTDTreeEndNodes[j][5] + " -- Path " + SimplifiedDTDTreeEndNodes[j][6] + " -- ImmediateDescendents " + SimplifiedDTDTreeEndNodes[j][7] + " -- LeafPaths " + SimplifiedDTDTreeEndNodes[j][8]);
            }
            



            // Rows are in preorder with depths counted from 0 at the DTD root.
            return SimplifiedDTDTreeEndNodes;
        }

        // eliminating + operator
        // removing the Seq and Ch operators    
        public static string[][] DTDTreeOrderingWithoutPlusOperatorElimination_ForDTDComparison(ArrayList DTDTree)
    {
            // Collects one ancestor path string per emitted row, appended in step with
            // ClearedDTDTree, so entry i of both describes the same output row.
            ArrayList path = new ArrayList();

            // Each input row is copied into eight columns: 0 name, 1 depth, 2 parent name, 3
            // param, 4 datatype, 5 AC vector without its final character (when longer than one), 6
            // remaining-instance counter, 7 occurrence number from the reader's column 6.
            string[][] CleanedDTD = new string[DTDTree.Count][];
            
            // Receives the rows in emission order, which becomes the preorder of the output table.
            ArrayList ClearedDTDTree = new ArrayList();

            //Eliminate plus operator 
            for (int i = 0; i < DTDTree.Count; i++) //tableau de longueur egale a  aux nombre d elements
            {
                CleanedDTD[i] = new string[8];
                CleanedDTD[i][0] = ((string[])(DTDTree[i]))[0];
                CleanedDTD[i][1] = ((string[])(DTDTree[i]))[1];
                CleanedDTD[i][2] = ((string[])(DTDTree[i]))[2];
                // A null param is stored as "" so the later checks against "" treat it as absent.
                if(((string[])(DTDTree[i]))[3] == null)
                    CleanedDTD[i][3] = "";
                else
                    CleanedDTD[i][3] = ((string[])(DTDTree[i]))[3];
                
                CleanedDTD[i][4] = ((string[])(DTDTree[i]))[4];              
                
                //ordering score
                if(((string[])(DTDTree[i]))[5].Length > 1)
                    CleanedDTD[i][5] = ((string[])(DTDTree[i]))[5].Remove(((string[])(DTDTree[i]))[5].Length - 1, 1);                
                else
                    CleanedDTD[i][5] = ((string[])(DTDTree[i]))[5];
                
                CleanedDTD[i][6] = "1"; //to know how many instances of the node I have
                //add descendent occurrence previously generated
                CleanedDTD[i][7] = ((string[])(DTDTree[i]))[6];
                
                
           
            }
            // RacineCourrante is the parent whose children are being emitted; "" selects the rows
            // without a parent, i.e. the document root. DepthCurrent is the depth those children
            // must have. occ is the occurrence number of the current parent, used to find its row
            // again when climbing back.
            string RacineCourrante="";
            int DepthCurrent=0;
            int occ = 0;
            // Ancestors is a stack of parent names: each descent pushes the parent of the new
            // current parent and each climb pops one, so the top is always compared against column
            // 2 when climbing.
            ArrayList Ancestors = new ArrayList();// Ancestors arrayList
       // saveI is the index each rescan starts from. n counts climbs since the last descent and
       // lets saveI move on a climb only once it reaches zero, i.e. from the second consecutive
       // climb on.
       int saveI=0, n=2;
            // compteure[i] counts how often row i matched parent and depth but was skipped because
            // its occurrence number differed from the count. For example, a row with occurrence 2
            // is skipped on its first two matches and emitted on the third.
            int[] compteure = new int[CleanedDTD.Length];

            // Each pass scans forward from saveI and emits matching rows. When the scan ends with
            // a parent other than the first row's name, the climb step moves one level up and sets
            // restart so scanning resumes. The loop ends when a pass finishes back at the first
            // row's name or when no climb target is found.
            bool restart = true;
            while (restart)
            {
                restart = false;
            //for all elements in dtd
            for (int i = saveI; i < CleanedDTD.Length;i++)
                {
            Console.WriteLine("racine = " + RacineCourrante + " depth " + DepthCurrent + " / " + CleanedDTD[i][0] + " " + CleanedDTD[i][1] + " " + CleanedDTD[i][2] + " occ " + CleanedDTD[i][7] + " occ "+compteure[i]);
                    //if the depth is the required depth and we are looking for element having a param and the depth is the depth we are actually
                    if ((CleanedDTD[i][2] == RacineCourrante) && (Convert.ToInt32(CleanedDTD[i][6].ToString()) > 0)&& (Convert.ToInt32(CleanedDTD[i][1]) == DepthCurrent))
            {//... and the next occurence has the same depth as the occurence between the root and the searched element
                        // The row belongs to the current parent at the current depth and still has
                        // an instance left. It is emitted only when its occurrence number equals
                        // its skip count; otherwise the else branch raises that count, so a later
                        // pass can take it.
                        if (Convert.ToInt32(CleanedDTD[i][7]) == compteure[i])
                        {
                            Console.WriteLine(" second loop " + CleanedDTD[i][0]);
                                // The row array itself is stored, not a copy, so the counter
                                // changes made just below are visible through ClearedDTDTree as
                                // well.
                                ClearedDTDTree.Add(CleanedDTD[i]);
                                String Str = "";
                                // Ancestor names enter the path only when at least two are
                                // stacked, since the first stacked entry is the document root's
                                // empty parent. Empty entries are skipped, and the _PCDATA, _EMPTY
                                // and _ANY suffixes are stripped so the path holds bare names.
                                if (Ancestors.Count > 1)
                                {
                                    foreach (var x in Ancestors)
                                    {
                                        if (x.ToString() != "")
                                            Str = Str + x.ToString().Replace("_PCDATA", "").Replace("_EMPTY", "").Replace("_ANY", "") + ",";

                                    }
                                }
                                // For the document root the path stays empty. Otherwise the
                                // current parent closes it: for example, ancestors ["", "book"]
                                // and parent "chapter" give "book,chapter,".
                                Str = (RacineCourrante != "") ? Str + RacineCourrante.Replace("_PCDATA", "").Replace("_EMPTY", "").Replace("_ANY", "") + "," : "";



                                path.Add(Str);

                                // Using up the instance keeps the row from matching again in a
                                // later pass.
                                CleanedDTD[i][6] = Convert.ToString(Convert.ToInt32(CleanedDTD[i][6].ToString()) - 1);
                                // A non-empty datatype marks a leaf, which is emitted without
                                // changing the traversal. An empty one marks a composite element,
                                // which becomes the current parent so its children are emitted
                                // next.
                                if (CleanedDTD[i][4] != "")
                                {
                                    // Repeats the emission with the same path for as long as the
                                    // instance counter stays positive.
                                    while (Convert.ToInt32(CleanedDTD[i][6].ToString()) > 0)
                                    {
                                        ClearedDTDTree.Add(CleanedDTD[i]);
                                         Str = "";
                                        if (Ancestors.Count > 1)
                                        {
                                            foreach (var x in Ancestors)
                                            {
                                                if (x.ToString() != "")
                                                    Str = Str + x.ToString().Replace("_PCDATA", "").Replace("_EMPTY", "").Replace("_ANY", "") + ",";

                                            }
                                        }
                                        Str = (RacineCourrante != "") ? Str + RacineCourrante.Replace("_PCDATA", "").Replace("_EMPTY", "").Replace("_ANY", "") + "," : "";


                                        path.Add(Str);

                                        CleanedDTD[i][6] = Convert.ToString(Convert.ToInt32(CleanedDTD[i][6].ToString()) - 1);
                                    }
                                    
                                }
                                else
                                {
                                    // Descends: children sit one level deeper, and occ records
                                    // which instance of this element they belong to.
                                    RacineCourrante = CleanedDTD[i][0];
                                    DepthCurrent = Convert.ToInt32(CleanedDTD[i][1]) + 1;
                                    occ = Convert.ToInt32(CleanedDTD[i][7]);
                                    Ancestors.Add(CleanedDTD[i][2]);
                                    // Scanning goes on forward from here within the same pass, so
                                    // children are expected to follow their parent in the input
                                    // order.
                                    saveI = i;
                                    n = 2;
                                    Console.Write("Ancestors: ");
                                    for (int cc = 0; cc < Ancestors.Count; cc++)
                                    {
                                        Console.Write(Ancestors[cc] + ", ");
                                    }
                                    System.Console.Write("i= "+i+" n= "+(Ancestors.Count-1));
                                    Console.WriteLine();
                                    System.Console.WriteLine("racine " + RacineCourrante + " depth " + DepthCurrent + "Occ " + occ);
                       
                                }
                                Console.WriteLine("sortie");
}
                        else
                            compteure[i]++;
                    }

                }
                Console.Write("Ancestors: ");
                for (int cc = 0; cc < Ancestors.Count; cc++)
                    {
                        Console.Write(Ancestors[cc] + ", ");
                    }
                    System.Console.Write(" n= " + (Ancestors.Count - 1));
                    Console.WriteLine();
                    // Climb step. The current parent's row is found by matching its name, the
                    // level above DepthCurrent, occurrence occ and the top of Ancestors as its
                    // parent; that row's own parent then becomes current.
                    if (RacineCourrante != CleanedDTD[0][0])
                    {
                        for (int i = 0; i < CleanedDTD.Length; i++)
                        {
                            // All four conditions are needed because the same element name can
                            // occur under several parents and several times under one parent.
                            if (CleanedDTD[i][0] == RacineCourrante && Convert.ToInt32(CleanedDTD[i][1]) == DepthCurrent - 1 && Convert.ToInt32(CleanedDTD[i][7]) == occ && CleanedDTD[i][2] == Ancestors[Ancestors.Count - 1].ToString())
                            {

                                Console.WriteLine("RacineOcc " + occ + " racine " + RacineCourrante + " ancestor " + CleanedDTD[i][2]);
                                // The new parent's children sit at the found row's depth, one
                                // level above where the scan just worked.
                                RacineCourrante = CleanedDTD[i][2];
                                DepthCurrent = Convert.ToInt32(CleanedDTD[i][1]);
                                // The popped name is the new current parent itself, so the stack
                                // top is again the new parent's own parent.
                                Ancestors.RemoveAt(Ancestors.Count - 1);
                                n--;
                                if(n<=0)
                                saveI = i;
                                
                                Console.Write("Ancestors: ");
                                for (int cc = 0; cc < Ancestors.Count; cc++)
                                {
                                    Console.Write(Ancestors[cc] + ", ");
                                }
                                System.Console.Write("i= " + i + " n= " + (Ancestors.Count - 1));
                                Console.WriteLine();


                                // go down to check the correct occ of the new racine ... son occurrence depend toujour de son ancetre
                                for (int j = i; j > 0; j--)
                                {
                                    // Scanning backwards from the found row, the nearest row
                                    // naming the new parent one level above, with the stack top as
                                    // its parent, supplies the occurrence number the next climb
                                    // needs.
                                    if (CleanedDTD[j][0] == RacineCourrante && Convert.ToInt32(CleanedDTD[j][1]) == DepthCurrent - 1 && CleanedDTD[j][2] == Ancestors[Ancestors.Count - 1].ToString())
                                    {
                                        occ = Convert.ToInt32(CleanedDTD[j][7]);

                                        break;
                                    }
                                         
                                }
                                // Only one climb happens per pass; the outer while then rescans
                                // from saveI with the new parent.
                                restart = true;
                                break;
                            }

                        }
                    }
            }

                    // Builds the eight-column output: name, depth, param, datatype (or "Composite"
                    // when empty), AC vector, a "0" placeholder, the ancestor path built above and
                    // the output index.
                    string[][] NoCleanedDTD = new string[ClearedDTDTree.Count][];
                    ArrayList Path = new ArrayList();
                    for (int i = 0; i < ClearedDTDTree.Count; i++)
                    {
                        Console.WriteLine(i + "// " + ((string[])(ClearedDTDTree[i]))[0] + " " + ((string[])(ClearedDTDTree[i]))[1] + " " + ((string[])(ClearedDTDTree[i]))[3]);



                        NoCleanedDTD[i] = new string[8];
                        NoCleanedDTD[i][0] = ((string[])(ClearedDTDTree[i]))[0];
                        NoCleanedDTD[i][1] = ((string[])(ClearedDTDTree[i]))[1];
                        // Depths are added to the shared ClassDTD.AveDepth on top of what it
                        // already holds and are turned into an average after the loop.
                        ClassDTD.AveDepth += Convert.ToDouble(NoCleanedDTD[i][1]);
                        NoCleanedDTD[i][2] = ((string[])(ClearedDTDTree[i]))[3];

                        if (((string[])(ClearedDTDTree[i]))[4] == "")
                            NoCleanedDTD[i][3] = "Composite";
                        else
                        {
                            NoCleanedDTD[i][3] = ((string[])(ClearedDTDTree[i]))[4];
                            // Every row whose datatype is present but is none of the three DTD
                            // content keywords adds one to the shared ClassDTD.NbAttributes.
                            if (NoCleanedDTD[i][3] != "#PCDATA" && NoCleanedDTD[i][3] != "ANY" && NoCleanedDTD[i][3] != "EMPTY")
                                ClassDTD.NbAttributes++;
                        }
                        NoCleanedDTD[i][4] = ((string[])(ClearedDTDTree[i]))[5];
                        NoCleanedDTD[i][5] = "0";
                        // Index i is valid here because path and ClearedDTDTree were appended
                        // together.
                        NoCleanedDTD[i][6] = path[i].ToString();
                        NoCleanedDTD[i][7] = i.ToString();
                    }
                    ClassDTD.AveDepth = ClassDTD.AveDepth / NoCleanedDTD.Length;

                    return NoCleanedDTD;
        }

        
        // Simplification des matrices
        private static string[][] DTDSimplification(string[][] DTD)
        {
            // Resets the shared state before the recursive pass. DTDTree gets one slot per input
            // row and is returned as DTDSimplificationCore left it.
            DTDTree = new string[DTD.Length][];
            compteur = 0;
            InputDTDTree = DTD;
            SubTreeRootDepth = 0;


            DTDSimplificationCore(DTD);

            return DTDTree;

        }

        /// <summary>
        /// Simplifies one subtree. It splits the subtree into its root and one-level child subtrees
        /// and rewrites them with DTDTransformationRules. Then it writes the root at
        /// SubTreeRootDepth and each leaf child one level deeper, and recurses into composite
        /// children, giving a preorder table.
        /// </summary>
        private static void DTDSimplificationCore(string[][] DTD)
        {

            // Extraction des sous arbres a un niveau
            ArrayList FLSbTrees = ClassSubTrees.OneLevelSubTreeIdentification_CompactDTD(DTD);

            // After this call, entry 0 is the root, carrying its child name list in column 7.
            // Entries from 1 on are the rewritten child subtrees in their original order.
            FLSbTrees = DTDTransformationRules(FLSbTrees);

            // Ajout de l'element racine de l'ensemble des autres sous arbres a l'arbre de dtd simplifie
            ClassAlgorithmXClust.AddElementToDTDTree(((SubTreeObject)FLSbTrees[0]).SubTree[0], ClassAlgorithmXClust.SubTreeRootDepth);
            Console.WriteLine("jooooooooooooo Ord" + DTDTree[compteur][0] + " " + DTDTree[compteur][1] + " " + DTDTree[compteur][2] + " " + DTDTree[compteur][3] + " " + DTDTree[compteur][4] + " " + DTDTree[compteur][5]);
            compteur++;
            // Ajout des elements au premier niveau de dtd simplifie
            for (int i = 1; i <= FLSbTrees.Count-1; i++)
            {
                
                if (((SubTreeObject)FLSbTrees[i]).SubTree.Length == 1) // True si le sous arbre est une feuille
                {
                    ClassAlgorithmXClust.AddElementToDTDTree(((SubTreeObject)FLSbTrees[i]).SubTree[0], ClassAlgorithmXClust.SubTreeRootDepth + 1);
                 Console.WriteLine("joOooOooOoo111oo  " + DTDTree[compteur][0] + " " + DTDTree[compteur][1] + " " + DTDTree[compteur][2] + " " + DTDTree[compteur][3] + " " + DTDTree[compteur][4] + " " + DTDTree[compteur][5]);
                    compteur++;
                }
                else
                {
                    // Depth is raised before and lowered after the recursion, so later siblings of
                    // a composite child still get SubTreeRootDepth + 1.
                    ClassAlgorithmXClust.SubTreeRootDepth++;
                    DTDSimplificationCore(((SubTreeObject)FLSbTrees[i]).SubTree);
                    ClassAlgorithmXClust.SubTreeRootDepth--;
                }
            }


        }

        /// <summary>
        /// Separates the root from its child subtrees and records the child names. Each child
        /// subtree is copied with digits stripped from its AC vectors, the operator rules run on
        /// the originals, and the root is returned followed by the copies.
        /// </summary>
        private static ArrayList DTDTransformationRules(ArrayList FLSbTrees)
        {

            SubTreeObject RootNode = (SubTreeObject)FLSbTrees[0];
            string cc = "";
            // With the root removed, index i of FLSbTrees and of ModifiedFLSubTrees refer to the
            // same child throughout the rules.
            FLSbTrees.RemoveAt(0); // Removing the ascendents of the subtree from the actual subtree analysis

            ModifiedFLSubTrees = new ArrayList();
            // cc becomes the comma-terminated list of child names, each with a trailing _Att,
            // _ANY, _EMPTY or _PCDATA removed. For example, children title_PCDATA and id_Att give
            // "title,id,".
            foreach (SubTreeObject FLSbTree in FLSbTrees)
            {
                if (FLSbTree.SubTree[0][0].EndsWith("_Att"))
                    cc = cc + FLSbTree.SubTree[0][0].Remove((FLSbTree.SubTree[0][0].LastIndexOf("_Att")), 4) + ",";
                else if (FLSbTree.SubTree[0][0].EndsWith("_ANY"))
                    cc = cc + FLSbTree.SubTree[0][0].Remove((FLSbTree.SubTree[0][0].LastIndexOf("_ANY")), 4) + ",";
                else if (FLSbTree.SubTree[0][0].EndsWith("_EMPTY"))
                    cc = cc + FLSbTree.SubTree[0][0].Remove((FLSbTree.SubTree[0][0].LastIndexOf("_EMPTY")), 6) + ",";
                else if (FLSbTree.SubTree[0][0].EndsWith("_PCDATA"))
                    cc = cc + FLSbTree.SubTree[0][0].Remove((FLSbTree.SubTree[0][0].LastIndexOf("_PCDATA")), 7) + ",";
                else
                cc = cc + FLSbTree.SubTree[0][0] + ",";
               
                string[][] ModifiedSubTrees = new string[FLSbTree.SubTree.Length][];
                
                 for (int i = 0; i < ModifiedSubTrees.Length; i++)
                    {
                        ModifiedSubTrees[i] = new string[8];
                        ModifiedSubTrees[i][0] = FLSbTree.SubTree[i][0]; // element name
                        ModifiedSubTrees[i][1] = FLSbTree.SubTree[i][1]; // element depth
                        ModifiedSubTrees[i][2] = FLSbTree.SubTree[i][2]; // parameter
                        ModifiedSubTrees[i][3] = FLSbTree.SubTree[i][3]; // data type
                        
                        if(FLSbTree.SubTree[i][4] != "")
                        {
                          // Keeps only the non-digit runs of the AC vector; for example "Or1,And2"
                          // becomes "Or,And". The result is also written back to the original
                          // subtree, so the rules below parse the stripped form.
                          System.Text.RegularExpressions.Regex RegExprOperators = new System.Text.RegularExpressions.Regex("[^0-9]+");
                          System.Text.RegularExpressions.MatchCollection MC = RegExprOperators.Matches(FLSbTree.SubTree[i][4]);
                          for (int f = 0; f < MC.Count; f++)
                          {
                              ModifiedSubTrees[i][4] = ModifiedSubTrees[i][4] + MC[f].Value;
                              
                          }
                         
                            FLSbTree.SubTree[i][4] = ModifiedSubTrees[i][4];
                        }
                        else
                    {
                            ModifiedSubTrees[i][4] = "";
                    }
                        ModifiedSubTrees[i][5] = FLSbTree.SubTree[i][5];
                        ModifiedSubTrees[i][6] = FLSbTree.SubTree[i][6];
                        // Column 7 starts empty. It stays empty for leaf children, which is what
                        // LeafNodeIdentification uses to recognize a leaf, and is filled only when
                        // a subtree is processed as a root.
                        ModifiedSubTrees[i][7] = "";
                    }
                    // With the copy's root vector cleared, each rule pass can append one "And," to
                    // it.
                    ModifiedSubTrees[0][4] = ""; // severe effect upon the cost calculation other nodes have already a "," to separate the elements in the actual subtree -- here we are adding another 
                    SubTreeObject ModifiedSbTree = new SubTreeObject(FLSbTree.level, ModifiedSubTrees, FLSbTree.cost, FLSbTree.nature, FLSbTree.SelfIndex, FLSbTree.MostSimilarSubtreeIndexes);
                    ModifiedFLSubTrees.Add(ModifiedSbTree);


            }

            // Must run before the root is inserted at index 0, since the rules index
            // ModifiedFLSubTrees in step with FLSbTrees.
            DTDTransformationRulesCore(FLSbTrees);
            // The returned root keeps columns 0 to 6 of the original and carries cc as its child
            // list in column 7.
            string[][] RootNode2 = new string[1][];
                    RootNode2[0] = new string[8];
                    for (int j = 0; j < 7; j++)
                        RootNode2[0][j] = RootNode.SubTree[0][j];
                    RootNode2[0][7] = cc;
            SubTreeObject ModifiedRootNode = new SubTreeObject(RootNode.level, RootNode2, RootNode.cost, RootNode.nature, RootNode.SelfIndex, RootNode.MostSimilarSubtreeIndexes);
                ModifiedFLSubTrees.Insert(0, ModifiedRootNode);
            return ModifiedFLSubTrees;
        }

        /// <summary>
        /// Applies one rule per pass and recurses. Each pass replaces the head component of every
        /// child's root AC vector by "And". The starred variants fold their mark into the next
        /// component's cardinality, or, when there is no next component, into the copy's param,
        /// through testCC. The head is then cut off the original and "And," is appended to the
        /// copy.
        /// </summary>
        private static void DTDTransformationRulesCore(ArrayList FLSbTrees)
        {
            string RootOperator = "";
            foreach (SubTreeObject ModifiedFLSubTree in FLSbTrees)
            {
            
                // The operator comes from the first child whose vector is non-empty, up to its
                // first comma, and the break keeps it; that one rule is then applied to every
                // child.
                if (ModifiedFLSubTree.SubTree[0][4] != "")
            {
                    if (ModifiedFLSubTree.SubTree[0][4].IndexOf(",") != -1)
                    RootOperator = ModifiedFLSubTree.SubTree[0][4].Substring(0, ModifiedFLSubTree.SubTree[0][4].IndexOf(","));
        else
                        RootOperator = ModifiedFLSubTree.SubTree[0][4];
                Console.WriteLine("debut " + ModifiedFLSubTree.SubTree[0][0] + " " + ModifiedFLSubTree.SubTree[0][4]);
                break;
            }
            }

            // An empty operator means no child has components left, which ends the recursion.
            if (RootOperator != "")
            {
            Console.WriteLine("Joe2");
            // The Or and And branches leave cardinalities as they are and only move the head
            // component from the original to the copy.
            if (RootOperator == "Or") // Rule 1
            {
                    Console.WriteLine("Rule1 - Or operator");
                        for (int i = 0; i < FLSbTrees.Count; i++) // Or n elements
                        {

                            // GenerateACVector returns component rows whose columns 0 and 1 are
                            // joined back into text below. A child with no rows is left untouched.
                            string[][] AC = ClassMatchers.GenerateACVector(((SubTreeObject)FLSbTrees[i]).SubTree[0][4]);

                            if (AC.Length > 0)
                            {
                                AC[0][0] = "And";
                                AC[0][1] = "";

                                String Temp = "";
                                for (int j = 0; j < AC.Length; j++)
                                {
                                    // Rebuilds the vector with "And" in front. For example, rows
                                    // (Or,*) and (And,+) become "And,And+".
                                    Temp = Temp + AC[j][0].Trim() + AC[j][1].Trim() + ",";
                                }
                                Temp = Temp.Remove(Temp.Length - 1, 1);



                                Console.WriteLine("AC " + Temp);
                                // Dropping four characters removes exactly the leading "And,", so
                                // each pass shortens the original by one component, and a single
                                // component leaves it empty. Temp.Substring(0, 3) is always "And",
                                // so the copy gains "And," on each pass.
                                if (AC.Length > 1)
                                    ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = Temp.Remove(0, 4);
                                else
                                    ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = "";

                                // ajout au sousarbre modifie
                                ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] = ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] + Temp.Substring(0, 3) + ",";



                            }
                            
                        }
                    }
            else if (RootOperator == "Or*")// Rule2
            {
                    // Folds a "*" into the cardinality of the next component, or, with none, into
                    // the copy's param. testCC then collapses the pair; for example, "+" followed
                    // by "*" gives "*".
                    Console.WriteLine("Rule2 -- Or* operator");
                        for (int i = 0; i < FLSbTrees.Count; i++) // Or* n elements
                        {

                            string[][] AC = ClassMatchers.GenerateACVector(((SubTreeObject)FLSbTrees[i]).SubTree[0][4]);

                            if (AC.Length > 0)
                            {

                                AC[0][0] = "And";
                                AC[0][1] = "";

                                if (AC.Length > 1)
                                {
                                    string temp = AC[1][1] + "*";
                                    AC[1][1] = testCC(temp);
                                }
                                else
                                {
                                    // With a single component, the mark goes onto the copy's
                                    // param: param "?" becomes "?*" and then "*".
                                    string temp = ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][2] + "*";
                                    ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][2] = testCC(temp);
                                }


                                String Temp = "";
                                for (int j = 0; j < AC.Length; j++)
                                {
                                    Temp = Temp + AC[j][0].Trim() + AC[j][1].Trim() + ",";
                                }
                                Temp = Temp.Remove(Temp.Length - 1, 1);


                             
                                Console.WriteLine("AC " + Temp);
                                if (AC.Length > 1)
                                    ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = Temp.Remove(0, 4);
                               else
                                    ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = "";
                                
                                    ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] = ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] + Temp.Substring(0, 3) + ",";
                                
                            }

                        }
            }
            else if (RootOperator == "Or+") // Rule3
                    {
                        // Same as the Or* branch with "+": "+" stays "+", while "?" or "*" becomes
                        // "*".
                        Console.WriteLine("Rule3 -- Or+ operator");
                        for (int i = 0; i < FLSbTrees.Count; i++) // Or+ n elements
                        {
                            string[][] AC = ClassMatchers.GenerateACVector(((SubTreeObject)FLSbTrees[i]).SubTree[0][4]);

                            if (AC.Length > 0)
                {
                                AC[0][0] = "And";
                                AC[0][1] = "";

                                if (AC.Length > 1)
                    {
                                    string temp = AC[1][1] + "+";
                                    AC[1][1] = testCC(temp);

                    }
                else
                {
                                    string temp = ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][2] + "+";
                                    ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][2] = testCC(temp);

                }

                                String Temp = "";
                                for (int j = 0; j < AC.Length; j++)
                                {
                                    Temp = Temp + AC[j][0].Trim() + AC[j][1].Trim() + ",";
                                }
                                Temp = Temp.Remove(Temp.Length - 1, 1);




                                Console.WriteLine("AC " + Temp);
                                
                                if (AC.Length > 1)
                                    ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = Temp.Remove(0, 4);
                                else
                                    ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = "";

                                ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] = ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] + Temp.Substring(0, 3) + ",";




                            }
                        }
                    }
            else if (RootOperator == "Or?")// Rule4
                    {
                        // Same as the Or* branch with "?": "?" stays "?", while "+" or "*" becomes
                        // "*".
                        Console.WriteLine("Rule4 -- Or? operator");
                        for (int i = 0; i < FLSbTrees.Count; i++) // Or? n elements
                        {
                            string[][] AC = ClassMatchers.GenerateACVector(((SubTreeObject)FLSbTrees[i]).SubTree[0][4]);

                            if (AC.Length > 0)
                {
                                AC[0][0] = "And";
                                AC[0][1] = "";

                                if (AC.Length > 1)
                        {
                                    string temp = AC[1][1] + "?";
                                    AC[1][1] = testCC(temp);

                        }
                else
                {
                                    string temp = ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][2] + "?";
                                    ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][2] = testCC(temp);

                                }
                                
                                String Temp = "";
                                for (int j = 0; j < AC.Length; j++)
                                {
                                    Temp = Temp + AC[j][0].Trim() + AC[j][1].Trim() + ",";
                                }
                                Temp = Temp.Remove(Temp.Length - 1, 1);
                                Console.WriteLine("AC " + Temp);
                                if (AC.Length > 1)
                                    ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = Temp.Remove(0, 4);
                                else
                                    ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = "";

                                ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] = ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] + Temp.Substring(0, 3) + ",";
                            }
                        }
            }

            else if (RootOperator == "And*") // Rule5
                    {
                        // Same handling as the Or* branch: the "*" mark goes to the next component
                        // or to the copy's param.
                        Console.WriteLine("Rule5 -- And* operator");
                        for (int i = 0; i < FLSbTrees.Count; i++) // And* n elements
                        {

                            string[][] AC = ClassMatchers.GenerateACVector(((SubTreeObject)FLSbTrees[i]).SubTree[0][4]);

                            if (AC.Length > 0)
                            {

                                AC[0][0] = "And";
                                AC[0][1] = "";

                                if (AC.Length > 1)
                    {
                                    string temp = AC[1][1] + "*";
                                    AC[1][1] = testCC(temp);

                                }
                                else
                    {
                                    string temp = ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][2] + "*";
                                    ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][2] = testCC(temp);

                                }
                                
                                String Temp = "";
                                for (int j = 0; j < AC.Length; j++)
                                {
                                    Temp = Temp + AC[j][0].Trim() + AC[j][1].Trim() + ",";
                                }
                                Temp = Temp.Remove(Temp.Length - 1, 1);
                                Console.WriteLine("AC " + Temp);
                                if (AC.Length > 1)
                                    ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = Temp.Remove(0, 4);
                                else
                                    ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = "";

                                ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] = ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] + Temp.Substring(0, 3) + ",";

                            }
                        }
                    }
            else if (RootOperator == "And+")// Rule6
            {
                        // Same handling as the Or+ branch, folding "+" into the next component or
                        // into the copy's param.
                        Console.WriteLine("Rule6 -- And+ operator");
                        for (int i = 0; i < FLSbTrees.Count; i++) // And+ n elements
                        {
                            string[][] AC = ClassMatchers.GenerateACVector(((SubTreeObject)FLSbTrees[i]).SubTree[0][4]);

                            if (AC.Length > 0)
                {
                               
                                AC[0][0] = "And";
                                AC[0][1] = "";

                                if (AC.Length > 1)
                    {
                                    string temp = AC[1][1] + "+";
                                    AC[1][1] = testCC(temp);

                                }
                    else
                    {
                                    string temp = ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][2] + "+";
                                    ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][2] = testCC(temp);
                                }
                                
                                String Temp = "";
                                for (int j = 0; j < AC.Length; j++)
                                {
                                    Temp = Temp + AC[j][0].Trim() + AC[j][1].Trim() + ",";
                                }
                                Temp = Temp.Remove(Temp.Length - 1, 1);
                                Console.WriteLine("AC " + Temp);

                                if (AC.Length > 1)
                                    ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = Temp.Remove(0, 4);
                                else
                                    ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = "";

                                ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] = ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] + Temp.Substring(0, 3) + ",";



                            }
                        }
                    }
            else if (RootOperator == "And?")// Rule7
            {
                        // Same handling as the Or? branch, folding "?" into the next component or
                        // into the copy's param.
                        Console.WriteLine("Rule7 -- And? operator");
                        for (int i = 0; i < FLSbTrees.Count; i++) // And?(?) n elements
                        {

                            string[][] AC = ClassMatchers.GenerateACVector(((SubTreeObject)FLSbTrees[i]).SubTree[0][4]);

                            if (AC.Length > 0)
                            {

                                AC[0][0] = "And";
                                AC[0][1] = "";

                                if (AC.Length > 1)
                    {
                                    string temp = AC[1][1] + "?";
                                    AC[1][1] = testCC(temp);

                                }
                                else
                    {
                                    string temp = ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][2] + "?";
                                    ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][2] = testCC(temp);

                                }
                                
                                String Temp = "";
                                for (int j = 0; j < AC.Length; j++)
                                {
                                    Temp = Temp + AC[j][0].Trim() + AC[j][1].Trim() + ",";
                                }
                                Temp = Temp.Remove(Temp.Length - 1, 1);
                                Console.WriteLine("AC " + Temp);
                                if (AC.Length > 1)
                                    ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = Temp.Remove(0, 4);
                                else
                                    ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = "";

                                ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] = ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] + Temp.Substring(0, 3) + ",";
                            }
                        }
                    }
            else if (RootOperator == "And") // Rule8
                    {
                        // Like the Or branch, this moves the head component without touching any
                        // cardinality.
                        Console.WriteLine("Default case -- And operator"); // default
                        for (int i = 0; i < FLSbTrees.Count; i++) // And n elements
                        {

                            string[][] AC = ClassMatchers.GenerateACVector(((SubTreeObject)FLSbTrees[i]).SubTree[0][4]);

                            if (AC.Length > 0)
                            {
                                // removing operator
                                AC[0][0] = "And";
                                AC[0][1] = "";

                                String Temp = "";
                                for (int j = 0; j < AC.Length; j++)
                                {
                                    Temp = Temp + AC[j][0].Trim() + AC[j][1].Trim() + ",";
                                }
                                Temp = Temp.Remove(Temp.Length - 1, 1);
                                
                                    Console.WriteLine("AC " + Temp);

                                    if (AC.Length > 1)
                                        ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = Temp.Remove(0, 4);
                                    else
                                        ((SubTreeObject)FLSbTrees[i]).SubTree[0][4] = "";

                                ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] = ((SubTreeObject)ModifiedFLSubTrees[i]).SubTree[0][4] + Temp.Substring(0, 3) + ",";

                            }
                        }

             }

        // Each recursion consumes the next component of every child's vector.
        DTDTransformationRulesCore(FLSbTrees);

        }
        }
        /// <summary>
        /// Merges two stacked cardinality marks into one: any pair containing "*", or mixing "?"
        /// with "+", gives "*"; "??" gives "?" and "++" gives "+". Any other string, such as a
        /// single mark, is returned unchanged.
        /// </summary>
        private static string testCC(string CC)
        {

            switch (CC) // Verification format AC (indentification du type)
            {
                case "+*":
                    CC = "*";
                    break;
                case "*+":
                    CC = "*";
                    break;
                case "?*":
                    CC = "*";
                    break;
                case "*?":
                    CC = "*";
                    break;
                case "+?":
                    CC = "*";
                    break;
                case "?+":
                    CC = "*";
                    break;
                case "??":
                    CC = "?";
                    break;
                case "++":
                    CC = "+";
                    break;
                case "**":
                    CC = "*";
                    break;
            }

            return CC;
        }

        /// <summary>
        /// Writes one simplified row into DTDTree at compteur without advancing it. The name loses
        /// its type suffix, and the suffix sets the datatype to ANY, EMPTY or #PCDATA; _Att and
        /// unsuffixed names keep the element's own datatype. The AC vector becomes just "And" when
        /// every parsed component is And and is otherwise kept; when GenerateACVector returns no
        /// rows, column 4 stays null.
        /// </summary>
        private static void AddElementToDTDTree(string[] Element, int depth)
        {
            DTDTree[compteur] = new string[8];

            if (Element[0].EndsWith("_Att"))
            {
                DTDTree[compteur][0] = Element[0].Remove((Element[0].LastIndexOf("_Att")), 4);
                DTDTree[compteur][3] = Element[3];
            }
            else if (Element[0].EndsWith("_ANY"))
            {
                DTDTree[compteur][0] = Element[0].Remove((Element[0].LastIndexOf("_ANY")), 4);
                DTDTree[compteur][3] = "ANY";

            }
            else if (Element[0].EndsWith("_EMPTY"))
            {
                DTDTree[compteur][0] = Element[0].Remove((Element[0].LastIndexOf("_EMPTY")), 6);
                DTDTree[compteur][3] = "EMPTY";
            }
            else if (Element[0].EndsWith("_PCDATA"))
            {
                DTDTree[compteur][0] = Element[0].Remove((Element[0].LastIndexOf("_PCDATA")), 7);
                DTDTree[compteur][3] = "#PCDATA";
            }
            else
            {
                DTDTree[compteur][0] = Element[0];
                DTDTree[compteur][3] = Element[3];
            }



            DTDTree[compteur][1] = depth.ToString();

            DTDTree[compteur][2] = Element[2];


            // A trailing comma, as left by the rules' appended "And," entries, is removed before
            // parsing. For example, "And,And," is parsed as "And,And" and stored as "And" if both
            // components parse as And.
            if (Element[4].EndsWith(","))
                {
                    string[][] ACTemp = ClassMatchers.GenerateACVector(Element[4].Remove((Element[4].Length - 1), 1));
                    if (ACTemp.Length > 0)
                    {
                        bool allElements = true;
                        for (int i = 0; i < ACTemp.Length; i++)
                        {
                            if (ACTemp[i][0] != "And")
                            {
                                allElements = false;
                            }
                        }

                        if (allElements)
                        {
                            DTDTree[compteur][4] = "And";
                        }
                        else
                        {
                            DTDTree[compteur][4] = Element[4].Remove((Element[4].Length - 1), 1);
                        }

                    }

                }
                else
                {
                    string[][] ACTemp = ClassMatchers.GenerateACVector(Element[4]);
                    if (ACTemp.Length > 0)
                    {
                        bool allElements = true;
                        for (int i = 0; i < ACTemp.Length; i++)
                        {
                            if (ACTemp[i][0] != "And")
                            {
                                allElements = false;
                            }
                        }

                        if (allElements)
                        {
                            DTDTree[compteur][4] = "And";
                        }
                        else
                        {
                            DTDTree[compteur][4] = Element[4];
                        }

                    }
                }

            // Score, path and child list are copied unchanged. Column 7 holds the cc list for
            // subtree roots and "" for leaves.
            DTDTree[compteur][5] = Element[5];

            DTDTree[compteur][6] = Element[6];

            DTDTree[compteur][7] = Element[7];
        }
        #endregion

        #region XClust.smm code

        // returns the MGCA of two AC vectors
        private static string MGCA(string ACVector1, string ACVector2) //ACVector1 == ascending ordered set of cardinality component characters from XML element
        {
            // Adding a simbol at the end of the ACVector
            ACVector1 = ACVector1 + ",";
            // Returns the shared leading component of two AC vectors. With a comma appended to
            // both, the shorter one is walked; any mismatching character clears TestUnionSequence
            // for good. The result is the common text before the first position where both have a
            // comma, or "" if something differed before it. For example, "And*,Or" and "And*,And"
            // give "And*", and "Or" and "And" give "".
            ACVector2 = ACVector2 + ",";

            string FirstACIdentification = "";
            bool FirstACIden1 = false; // Indicate if the iterator arrived at the end on the first AC vector
            bool FirstACIden2 = false; // Indicate if the iterator arrived at the end on the second AC vector
            bool TestUnionSequence = true; //who is who

            // The branch only chooses which vector bounds the loop, so indexing the other stays in
            // range; on equal lengths the first vector is walked.
            if (ACVector1.Length > ACVector2.Length)
            {
                 for (int i = 0; i < ACVector2.Length; i++)
                {
                    if (!(ACVector1[i] == ACVector2[i] && ACVector1[i] != ',' && ACVector2[i] != ',' && (FirstACIden1 == false || FirstACIden2 == false)))
                    {
                        if (ACVector1[i] != ACVector2[i])
                            TestUnionSequence = false;

                        if (ACVector1[i] == ',') // Indicate that the go up to the end of the first Av
                            FirstACIden1 = true;
                        if (ACVector2[i] == ',') // Indicate that the go up to the end of the second Av
                            FirstACIden2 = true;

                        if (FirstACIden1 == true && FirstACIden2 == true && TestUnionSequence == true)
                        {
                            //Actual MGCA
                            FirstACIdentification = ACVector2.Substring(0, i);

                            break;

                        }
                    }
                }
                System.Console.WriteLine("Sortie2: " + FirstACIdentification);
            }
            else
            {
                  for (int i = 0; i < ACVector1.Length; i++)
                {
                    System.Console.Write(ACVector1[i]);
                    if (!(ACVector1[i] == ACVector2[i] && ACVector1[i] != ',' && ACVector2[i] != ',' && (FirstACIden1 == false || FirstACIden2 == false)))
                    {
                        if (ACVector1[i] != ACVector2[i])
                            TestUnionSequence = false;

                        if (ACVector1[i] == ',') // Indicate that the go up to the end of the first Av
                        {
                            FirstACIden1 = true;
                            System.Console.WriteLine("FirstACIden1 true");
                        }
                        if (ACVector2[i] == ',') // Indicate that the go up to the end of the second Av
                        {
                            FirstACIden2 = true;
                            System.Console.WriteLine("FirstACIden2 true");
                        }

                        if (FirstACIden1 == true && FirstACIden2 == true && TestUnionSequence == true)
                        {
                            System.Console.WriteLine("i " + i);

                            //Actual MGCA
                            FirstACIdentification = ACVector1.Substring(0, i);

                            break;

                        }
                    }
                }
                System.Console.WriteLine("Sortie1: " + FirstACIdentification);
            }
            return FirstACIdentification;
        }
        
        /// <summary>
        /// Single forward pass over the preorder table, returning nine-column copies. Each row's
        /// child list receives its children's params, each path receives its open ancestors'
        /// params, and each leaf appends its path from every open ancestor, prefixed by "|", to
        /// that ancestor's column 8. Columns 6 and 7 of the input rows are modified in place.
        /// </summary>
        private static string[][] LeafNodeIdentification(string[][] DTDTree)
        {
           
            string[][] DTDTreewithEndNodes = new string[DTDTree.Length][];

            string[] xxx = new string[DTDTree.Length];
            // xxxd[k] marks row k as still open, i.e. possibly an ancestor of later rows. A leaf
            // closes itself, and a return to a shallower depth closes every earlier row at or
            // below that depth.
            bool[] xxxd = new bool[DTDTree.Length];
            // i holds the depth of the previous row, so a return to a shallower level can be
            // detected.
            for (int i = 0, elem = 0; elem < DTDTree.Length; elem++)
            {
                xxxd[elem] = true;
                if (DTDTree[elem][7] != "")
                {
                    Console.WriteLine("ggg   " + DTDTree[elem][0]);
                // Children are the following rows exactly one level deeper, up to the first row
                // not deeper than this one. Each child named in the list gets its param inserted
                // after its name; for example, list "a,b," and child b with param "*" give
                // "a,b*,".
                for (int j = elem + 1; j < DTDTree.Length; j++)
                {
                    if (Convert.ToInt32(DTDTree[j][1]) >= Convert.ToInt32(DTDTree[elem][1]) + 1) 
                    {
                        if (Convert.ToInt32(DTDTree[j][1]) == Convert.ToInt32(DTDTree[elem][1]) + 1 && (("," + DTDTree[elem][7]).IndexOf("," + DTDTree[j][0] + ",") != -1))
                        {
                            // The name is searched in the list with a comma prefixed, so the match
                            // position there is exactly where the name starts in the list itself.
                            // Adding the name length lands just after the name.
                            DTDTree[elem][7] = DTDTree[elem][7].Insert((("," + DTDTree[elem][7]).IndexOf("," + DTDTree[j][0] + ",") + (DTDTree[j][0].Length)), DTDTree[j][2]);
                           Console.WriteLine(" jjjjj  " + DTDTree[j][0] + DTDTree[j][2]);
                        }
                    }
                    else
                        break;
                }
                }
                if (DTDTree[elem][6] != "")
                {
                    Console.WriteLine("Element "+DTDTree[elem][0]+" path "+DTDTree[elem][6]);
                for (int anc = 0; anc < elem; anc++)
                {
                    // Ancestor params are inserted into the path the same way, but only for
                    // earlier, shallower, still-open rows named in it. For example, path
                    // "root,sec," with open ancestor sec of param "+" becomes "root,sec+,".
                    if (Convert.ToInt32(DTDTree[anc][1]) < Convert.ToInt32(DTDTree[elem][1]) && (("," + DTDTree[elem][6]).IndexOf("," + DTDTree[anc][0] + ",") != -1) && xxxd[anc])
                    {
                        
                        if (DTDTree[anc][2] != "")
                        {
                            DTDTree[elem][6] = DTDTree[elem][6].Insert((("," + DTDTree[elem][6]).IndexOf("," + DTDTree[anc][0] + ",") + (DTDTree[anc][0].Length)), DTDTree[anc][2]);
                            Console.WriteLine("New path "+DTDTree[elem][6]);
                        }
                    }
                }
                }
              
                // Going deeper or staying level only records the depth. Going shallower closes
                // every earlier row at the new depth or deeper, since their subtrees have ended.
                if (Convert.ToInt32(DTDTree[elem][1]) >= i)
                    i = Convert.ToInt32(DTDTree[elem][1]);
                else
                {
                    i = Convert.ToInt32(DTDTree[elem][1]);
                    
                    for (int j = 0; j < elem; j++)
                        if (Convert.ToInt32(DTDTree[j][1]) >= i && xxxd[j])
                        {
                            xxxd[j] = false;
                        }
                }
           
                    // The output row copies all eight columns after the insertions above and
                    // starts column 8 empty.
                    DTDTreewithEndNodes[elem] = new string[9];

                    for (int j = 0; j < 8; j++)
                        DTDTreewithEndNodes[elem][j] = DTDTree[elem][j];

                    DTDTreewithEndNodes[elem][8] = "";

                    // An empty child list marks a leaf.
                    if (DTDTree[elem][7] == "")
                    {
                        System.Console.WriteLine("LeafNode " + DTDTree[elem][0]);

                        xxxd[elem] = false;
                        
                        for (int i2 = 0; i2 < elem; i2++)
                        {
                            string y = DTDTree[i2][2] == null ? "" : DTDTree[i2][2];
                            // For each open earlier row whose name and param appear in the leaf's
                            // path, the path from that row on, plus the leaf's name and param, is
                            // appended to its column 8. For example, leaf title with param "?" and
                            // path "root,sec+," gives "|sec+,title?," to sec and
                            // "|root,sec+,title?," to root.
                            if ((DTDTree[elem][6].IndexOf(DTDTree[i2][0] + DTDTree[i2][2] +",") != -1) && xxxd[i2]) //since marked only the ascendents of the element
                            {
                                string j2;
                                // The four branches build the same string, since appending an
                                // empty param adds nothing.
                                if ((DTDTree[elem][2] != "") && (DTDTree[i2][2] != ""))
                                    j2 = DTDTree[elem][6].Substring(("," + DTDTree[elem][6]).IndexOf("," + DTDTree[i2][0] + DTDTree[i2][2] + ","), DTDTree[elem][6].Length - ("," + DTDTree[elem][6]).IndexOf("," + DTDTree[i2][0] + DTDTree[i2][2] +",")) + DTDTree[elem][0] +DTDTree[elem][2] +",";
                                else if ((DTDTree[elem][2] != "") && (DTDTree[i2][2] == ""))
                                    j2 = DTDTree[elem][6].Substring(("," + DTDTree[elem][6]).IndexOf("," + DTDTree[i2][0] + ","), DTDTree[elem][6].Length - ("," + DTDTree[elem][6]).IndexOf("," + DTDTree[i2][0] + ",")) + DTDTree[elem][0] + DTDTree[elem][2] +",";
                                else if ((DTDTree[elem][2] == "") && (DTDTree[i2][2] != ""))
                                    j2 = DTDTree[elem][6].Substring(("," + DTDTree[elem][6]).IndexOf("," + DTDTree[i2][0] + DTDTree[i2][2] + ","), DTDTree[elem][6].Length - ("," + DTDTree[elem][6]).IndexOf("," + DTDTree[i2][0] + DTDTree[i2][2] + ",")) + DTDTree[elem][0] + ",";
                                else
                                    j2 = DTDTree[elem][6].Substring(("," + DTDTree[elem][6]).IndexOf("," + DTDTree[i2][0] + ","), DTDTree[elem][6].Length - ("," + DTDTree[elem][6]).IndexOf("," + DTDTree[i2][0] + ",")) + DTDTree[elem][0] + ",";

                                // Writing to an earlier output row works because ancestors precede
                                // their descendants in the table, so their rows already exist.
                                DTDTreewithEndNodes[i2][8] = DTDTreewithEndNodes[i2][8] + "|" + j2;
                            }
                        }
                    }
                    
                

            }

            return DTDTreewithEndNodes;
           
        }

        /// <summary>
        /// Splits a comma-separated path into [name, cardinality] pairs. Each token is a name
        /// followed by optional ?, +, *, ! or : marks, and only the first mark is kept, or a space
        /// when there is none, so Convert.ToChar always receives one character. For example,
        /// "root,sec+,title?," gives (root, " "), (sec, +) and (title, ?).
        /// </summary>
        private static string[][] GeneratePath(string Path)
        {
            System.Text.RegularExpressions.Regex RegExprPath = new System.Text.RegularExpressions.Regex("[a-zA-Z-0-9_\\-]+\\??\\+?\\*?\\!?\\:?");
            System.Text.RegularExpressions.MatchCollection MC = RegExprPath.Matches(Path);
            string[][] DTDPath = new string[MC.Count][];

            System.Text.RegularExpressions.Regex RegExprElement = new System.Text.RegularExpressions.Regex("[a-zA-Z0-9_\\-]+");
            System.Text.RegularExpressions.Regex RegExprParam = new System.Text.RegularExpressions.Regex("[^a-zA-Z0-9_\\-]");
            for (int i = 0; i < MC.Count; i++)
            {
                DTDPath[i] = new string[2];
                System.Text.RegularExpressions.Match Match = RegExprElement.Match(MC[i].Value);
                System.Text.RegularExpressions.Match Match2 = RegExprParam.Match(MC[i].Value);
                DTDPath[i][0] = Match.Value;
                DTDPath[i][1] = (Match2.Value == "") ? " " : Match2.Value;

            }
            return (DTDPath);
        }
        #endregion

        #region XClust generic code
        /// <summary>
        /// Scores two simplified tables by filling the element similarity matrix and greedily
        /// pairing its highest remaining cells. It returns the sum of the accepted scores divided
        /// by the larger table size.
        /// </summary>
        public static double XClustDTDComparisonAlgorithm(string[][] DTD1, string[][] DTD2, double Threshold, double[] Weights)
        {
            // source Matrix
            double[,] SourceMatrix = new double[DTD1.Length, DTD2.Length];
            ArrayList XClustMappings = new ArrayList();
            System.Console.WriteLine("");
            for (int i = 0; i < DTD1.Length; i++)
            {
                System.Console.WriteLine(DTD1[i][0] + DTD1[i][1] + ":    ");
                for (int j = 0; j < DTD2.Length; j++)
                {
                    System.Console.WriteLine("j");
                    // Every pair is scored, so the work grows with the product of the two table
                    // sizes times the per-pair path matching.
                    SourceMatrix[i, j] = ElementSimilarity(DTD1[i], DTD2[j], Threshold, Weights);
                    System.Console.WriteLine("jj");
                    
                    System.Console.Write(DTD2[j][0] + DTD2[j][1] + " " + SourceMatrix[i, j] + "    ");
                    
                }
                System.Console.WriteLine("");
                              
            }
            double MaxSimilarityScore;
            int Source1;
            int Source2;
            
            // Each round takes the highest cell not yet set to -1, the first in row-major order on
            // ties, and then blanks its row and column so each element is paired at most once. The
            // loop ends when every cell is -1.
            while (true)
            {
                MaxSimilarityScore = -1;
                Source1 = -1;
                Source2 = -1;
                // MapeoPaths
                for (int i = 0; i < DTD1.Length; i++)
                    for (int j = 0; j < DTD2.Length; j++)
                        if ((SourceMatrix[i, j] != -1) && (SourceMatrix[i, j] > MaxSimilarityScore))
                        {
                            MaxSimilarityScore = SourceMatrix[i, j];
                            Source1 = i;
                            Source2 = j;
                        }
                //si ya no hay mas connecciones
                if (Source1 == -1 || Source2 == -1)
                    break;
                for (int i = 0; i < DTD2.Length; i++)
                    SourceMatrix[Source1, i] = -1; //ja estao ligado
                for (int i = 0; i < DTD1.Length; i++)
                    SourceMatrix[i, Source2] = -1;
                
                // A pair below Threshold still uses up its row and column but adds nothing to the
                // sum.
                if (MaxSimilarityScore >= Threshold)
                {
                    string eName1 = DTD1[Source1][0] + DTD1[Source1][2];
                    string eName2 = DTD2[Source2][0] + DTD2[Source2][2];
                    XClustMappingObject Mapping = new XClustMappingObject(eName1, eName2, MaxSimilarityScore);
                    XClustMappings.Add(Mapping);
                }
            }

            double MaxSim = 0;
            System.Console.WriteLine("Mappings ");
            foreach (XClustMappingObject Mapping in XClustMappings)
            {
                MaxSim = MaxSim + Mapping.SimilarityScore;
                System.Console.WriteLine(Mapping.Source + " --- " + Mapping.Destination + "---" + Mapping.SimilarityScore);
            }
            
            // Normalizing by the larger table lowers the score for unpaired elements. For example,
            // sizes 3 and 4 with accepted scores 0.9 and 0.8 give 1.7 / 4 = 0.425.
            double Similarity = MaxSim / (Math.Max(DTD1.Length,DTD2.Length));
            System.Console.WriteLine("XClust Similarity= " + Similarity);
                       


            return Similarity;

        }


        /// <summary>
        /// Same matching and normalization as the overload above, but mappings are labelled by name
        /// and ancestor path and are also listed in listBox1.
        /// </summary>
        public static double XClustDTDComparisonAlgorithm(string[][] DTD1, string[][] DTD2, double Threshold, double[] Weights, ListBox listBox1)
        {
            // source Matrix
            double[,] SourceMatrix = new double[DTD1.Length, DTD2.Length];
            ArrayList XClustMappings = new ArrayList();
            System.Console.WriteLine("");
            for (int i = 0; i < DTD1.Length; i++)
            {
                System.Console.WriteLine(DTD1[i][0] + DTD1[i][1] + ":    ");
                for (int j = 0; j < DTD2.Length; j++)
                {
                    SourceMatrix[i, j] = ElementSimilarity(DTD1[i], DTD2[j], Threshold, Weights);
                    System.Console.Write(DTD2[j][0] + DTD2[j][1] + " " + SourceMatrix[i, j] + "    ");
                }
                System.Console.WriteLine("");

            }
            double MaxSimilarityScore;
            int Source1;
            int Source2;

            while (true)
            {
                MaxSimilarityScore = -1;
                Source1 = -1;
                Source2 = -1;
                // MapeoPaths
                for (int i = 0; i < DTD1.Length; i++)
                    for (int j = 0; j < DTD2.Length; j++)
                        if ((SourceMatrix[i, j] != -1) && (SourceMatrix[i, j] > MaxSimilarityScore))
                        {
                            MaxSimilarityScore = SourceMatrix[i, j];
                            Source1 = i;
                            Source2 = j;
                        }
                //si ya no hay mas connecciones
                if (Source1 == -1 || Source2 == -1)
                    break;
                for (int i = 0; i < DTD2.Length; i++)
                    SourceMatrix[Source1, i] = -1; //ja estao ligado
                for (int i = 0; i < DTD1.Length; i++)
                    SourceMatrix[i, Source2] = -1;

                if (MaxSimilarityScore >= Threshold)
                {
                    string eName1 = DTD1[Source1][0] + " (" + DTD1[Source1][6] + ")";
                    string eName2 = DTD2[Source2][0] + " (" + DTD2[Source2][6] + ")";
                    XClustMappingObject Mapping = new XClustMappingObject(eName1, eName2, MaxSimilarityScore);
                    XClustMappings.Add(Mapping);
                }
            }

            double MaxSim = 0;
            System.Console.WriteLine("Mappings ");
            foreach (XClustMappingObject Mapping in XClustMappings)
            {
                MaxSim = MaxSim + Mapping.SimilarityScore;
               // The score shown in the list is rounded to six decimals; the sum uses the
               // unrounded value.
               listBox1.Items.Add("  '" + Mapping.Source + "' --- '" + Mapping.Destination + "' --- with similarity score = " + Math.Round(Mapping.SimilarityScore, 6));
                System.Console.WriteLine(Mapping.Source + " --- " + Mapping.Destination + "---" + Mapping.SimilarityScore);
            }

          

            double Similarity = MaxSim / (Math.Max(DTD1.Length, DTD2.Length));
            System.Console.WriteLine("SClust Similarity= " + Similarity);



            return Similarity;

        }

        /// <summary>
        /// Weights are read by position: 0 semantic, 1 immediate descendants, 2 leaf context, 3
        /// ontology and 4 constraint, the last two being passed on to BasicSim. A zero weight skips
        /// its computation. For example, weights 0.4, 0.3 and 0.3 with scores 0.5, 1.0 and 0.8 give
        /// 0.2 + 0.3 + 0.24 = 0.74.
        /// </summary>
        private static double ElementSimilarity(string[] Element1, string[] Element2, double Threshold, double[] Weights) // weights == wo;Wp;We;WA;WC
        {
            double WeightSemanticSim = Weights[0];
            double WeightImmediateDescendentsSim = Weights[1];
            double WeightLeadNodeSim = Weights[2];
            double WeightOntologySim = Weights[3];
            double WeightConstraintSim = Weights[4];

            double SemanticSim = (WeightSemanticSim == 0.0) ? 0.0 : SemanticSimilarity(Element1, Element2, Threshold, WeightOntologySim, WeightConstraintSim);
            double ImmediateDescendentsSim = (WeightImmediateDescendentsSim == 0.0) ? 0.0 : ImmediateDescendentsSimilarity(Element1, Element2, Threshold, WeightOntologySim, WeightConstraintSim);
            double LeafNodeSim = (WeightLeadNodeSim == 0.0) ? 0.0 : LeafContextSimilarity(Element1, Element2, Threshold, WeightOntologySim, WeightConstraintSim);
            double ElementSim = WeightSemanticSim * SemanticSim + WeightImmediateDescendentsSim * ImmediateDescendentsSim + WeightLeadNodeSim * LeafNodeSim;
            System.Console.WriteLine("ElementSim= " + ElementSim);
            return ElementSim;
        }
        /// <summary>
        /// Compares the full paths ending in each element by path matching and scales the result by
        /// the label similarity of the two elements, so a zero in either factor gives zero.
        /// </summary>
        private static double SemanticSimilarity(string[] Element1, string[] Element2, double Threshold, double WeightOntologySim, double WeightConstraintSim)
        {
            // Appending name, param and a comma makes the element the last token. For example,
            // path "root,sec+," and element title with param "?" give "root,sec+,title?,".
            string Path1 = Element1[6] + Element1[0] + Element1[2] + ",";
            string Path2 = Element2[6] + Element2[0] + Element2[2] + ",";

            string[][] DTDPath1 = GeneratePath(Path1);
            string[][] DTDPath2 = GeneratePath(Path2);

            double PathContext = PathContextCoeficient(DTDPath1, DTDPath2, Threshold, WeightOntologySim, WeightConstraintSim);
            // The param must be empty or a single character, since Convert.ToChar accepts only
            // one-character strings; an empty param becomes a space.
            char Label1_CC = (Element1[2] == "") ? ' ' : Convert.ToChar(Element1[2]);
            char Label2_CC = (Element2[2] == "") ? ' ' : Convert.ToChar(Element2[2]);
            double BasicSimi = BasicSim(Element1[0], Label1_CC, Element2[0], Label2_CC, WeightOntologySim, WeightConstraintSim);
            double SemanticSimi = PathContext * BasicSimi;
            System.Console.WriteLine("BasicSim= " + BasicSimi);
            System.Console.WriteLine("SemanticSim= " + SemanticSimi);
            return SemanticSimi;
        }
        /// <summary>
        /// Weighted sum of the name match (ontology) and the cardinality match from ClassMatchers,
        /// skipping either one when its weight is zero.
        /// </summary>
        private static double BasicSim(string w1, char cc1, string w2, char cc2, double WeightOntologySim, double WeightConstraintSim)
        {
            double OntologySimi = (WeightOntologySim == 0.0) ? 0.0 : ClassMatchers.OntologySimMatcher(w1, w2);
            double ConstraintsSimi = (WeightConstraintSim == 0.0) ? 0.0 : ClassMatchers.CCMatcher(cc1, cc2);
            double BasicSimi = WeightOntologySim * OntologySimi + WeightConstraintSim * ConstraintsSimi;
            return BasicSimi;
        }
        /// <summary>
        /// Same greedy pairing as the DTD comparison, applied to path tokens scored by BasicSim, so
        /// token order plays no part. The sum of the accepted scores is divided by the longer path.
        /// </summary>
        private static double PathContextCoeficient(string[][] Path1, string[][] Path2, double Threshold, double WeightOntologySim, double WeightConstraintSim)
        {
            double[,] SourceMatrix = new double[Path1.Length, Path2.Length];
            ArrayList XClustPathMappings = new ArrayList();
            System.Console.WriteLine("");
            for (int i = 0; i < Path1.Length; i++)
            {
                System.Console.WriteLine(Path1[i][0] + Path1[i][1] + ":    ");
                for (int j = 0; j < Path2.Length; j++)
                {
                    SourceMatrix[i, j] = BasicSim(Path1[i][0], Convert.ToChar(Path1[i][1]), Path2[j][0], Convert.ToChar(Path2[j][1]), WeightOntologySim, WeightConstraintSim);
                    System.Console.Write(Path2[j][0] + Path2[j][1] + " " + SourceMatrix[i, j] + "    ");
                }
                System.Console.WriteLine("");

            }
            double MaxSimilarityScore;
            int Source1;
            int Source2;

            while (true)
            {
                MaxSimilarityScore = -1;
                Source1 = -1;
                Source2 = -1;
                // MapeoPaths
                for (int i = 0; i < Path1.Length; i++)
                    for (int j = 0; j < Path2.Length; j++)
                        if ((SourceMatrix[i, j] != -1) && (SourceMatrix[i, j] > MaxSimilarityScore))
                        {
                            MaxSimilarityScore = SourceMatrix[i, j];
                            Source1 = i;
                            Source2 = j;
                        }
                //si ya no hay mas connecciones
                if (Source1 == -1 || Source2 == -1)
                    break;
                for (int i = 0; i < Path2.Length; i++)
                    SourceMatrix[Source1, i] = -1; //ja estao ligado
                for (int i = 0; i < Path1.Length; i++)
                    SourceMatrix[i, Source2] = -1;

                // Token pairs below the same Threshold used for elements are left out of the sum.
                if (MaxSimilarityScore >= Threshold)
                {
                    XClustMappingObject Mapping = new XClustMappingObject(Path1[Source1][0] + Path1[Source1][1], Path2[Source2][0] + Path2[Source2][1], MaxSimilarityScore);
                    XClustPathMappings.Add(Mapping);
                }
            }

            double MaxSim = 0;
            foreach (XClustMappingObject Mapping in XClustPathMappings)
            {
                MaxSim = MaxSim + Mapping.SimilarityScore;
                System.Console.WriteLine(Mapping.Source + " --- " + Mapping.Destination + "---" + Mapping.SimilarityScore);
            }
            double PathSimilarity = MaxSim / (Math.Max(Path1.Length, Path2.Length));
            System.Console.WriteLine("PathSimilarity= " + PathSimilarity);

            return PathSimilarity;
        }
        /// <summary>
        /// Parses both child lists. Two elements without children count as identical (1.0), one
        /// with and one without as 0.0, and otherwise the children are matched as sets through
        /// PathContextCoeficient.
        /// </summary>
        private static double ImmediateDescendentsSimilarity(string[] Element1, string[] Element2, double Threshold, double WeightOntologySim, double WeightConstraintSim)
        {

            string[][] ImmediateDescendent1 = GeneratePath(Element1[7]);
            string[][] ImmediateDescendent2 = GeneratePath(Element2[7]);
            double ImmediateDescendentsSim;
            if (ImmediateDescendent1.Length == 0 && ImmediateDescendent2.Length == 0) //if it doesn't have any immediate descendant it means that it doesn't have any children, they are equal leafs
                ImmediateDescendentsSim = 1.0;
            else if ((ImmediateDescendent1.Length == 0) || (ImmediateDescendent2.Length == 0))
                ImmediateDescendentsSim = 0.0;
            else
                ImmediateDescendentsSim = PathContextCoeficient(ImmediateDescendent1, ImmediateDescendent2, Threshold, WeightOntologySim, WeightConstraintSim);

            System.Console.WriteLine("ImmediateDescendentsSim (" + Element1[0] + ", " + Element2[0] + ")= " + ImmediateDescendentsSim);
            return ImmediateDescendentsSim;
        }
        /// <summary>
        /// Scores each leaf path under one element against each under the other as path-context
        /// similarity times the label similarity of the two last tokens, which are the leaves. It
        /// then pairs the paths greedily and divides the accepted sum by the larger path count;
        /// both sides without leaf paths give 1.0, one side without gives 0.0.
        /// </summary>
        private static double LeafContextSimilarity(string[] Element1, string[] Element2, double Threshold, double WeightOntologySim, double WeightConstraintSim)
        {
            ArrayList DTDLeafPath1 = new ArrayList();// procurar no elemento por '|' se o valor nao for vazio chamar generateleafpaths
            ArrayList DTDLeafPath2 = new ArrayList();

            // Column 8 is empty for elements with no leaf paths below them, which includes the
            // leaves themselves.
            if ((Element1[8] != ""))
            {DTDLeafPath1.AddRange(GenerateLeafPathVectors(Element1[8]));}
            
    
            System.Console.WriteLine("jElement '" + Element1[0] + "' Depth " + Element1[1] + " param " + Element1[2] + " datatype " + Element1[3] + " ACVector " + Element1[4] + " Ordering score " + Element1[5] + " -- Path " + Element1[6] + " -- ImmediateDescendents " + Element1[7]);

            if ((Element2[8] != ""))
            { DTDLeafPath2.AddRange(GenerateLeafPathVectors(Element2[8])); }

            double LeafContextSim;

            if (DTDLeafPath1.Count != 0 && DTDLeafPath2.Count != 0)
            {
                double[,] SourceMatrix = new double[DTDLeafPath1.Count, DTDLeafPath2.Count];
                for (int i = 0; i < DTDLeafPath1.Count; i++)
                {
                    for (int j = 0; j < DTDLeafPath2.Count; j++)
                    {
                        //A escala da força do componente related esta normalizada pelo max() do path dos DTDs, nao do dos leafs

                        double PathConstextCoefficientSim = PathContextCoeficient(((string[][])DTDLeafPath1[i]), ((string[][])DTDLeafPath2[j]), Threshold, WeightOntologySim, WeightConstraintSim);
                        Console.WriteLine("PCC " + PathConstextCoefficientSim);

                        // The last token of a leaf path is the leaf. GeneratePath supplies a
                        // space, never an empty string, for a missing mark, so the conversion
                        // always receives one character.
                        string Label1_Element = ((string[][])DTDLeafPath1[i])[((string[][])DTDLeafPath1[i]).Length - 1][0];
                        string Label1_CC = ((string[][])DTDLeafPath1[i])[((string[][])DTDLeafPath1[i]).Length - 1][1];
                        char Label1_char_CC = (Label1_CC == "") ? ' ' : Convert.ToChar(Label1_CC); // char

                        string Label2_Element = ((string[][])DTDLeafPath2[j])[((string[][])DTDLeafPath2[j]).Length - 1][0];
                        string Label2_CC = ((string[][])DTDLeafPath2[j])[((string[][])DTDLeafPath2[j]).Length - 1][1];
                        char Label2_char_CC = (Label2_CC == "") ? ' ' : Convert.ToChar(Label2_CC);// char

                        // The leaf labels are compared separately from the whole-path match, and
                        // the two scores are multiplied.
                        double BasicSimi = BasicSim(Label1_Element, Label1_char_CC, Label2_Element, Label2_char_CC, WeightOntologySim, WeightConstraintSim);

                        System.Console.WriteLine("BasicSim("+Label1_Element+Label1_char_CC+", "+Label2_Element+Label2_char_CC+")"+BasicSimi);


                        // comparar os leaf nodes

                        SourceMatrix[i, j] = PathConstextCoefficientSim * BasicSimi;
                    }
                }

                ArrayList XClustPathMappings = new ArrayList();


                double MaxSimilarityScore;
                int Source1;
                int Source2;
                // identifica as correspondencias entre paths (do mesmo nodo) -- maximum path related weighted bipartite graph
                while (true)
                {
                    MaxSimilarityScore = -1;
                    Source1 = -1;
                    Source2 = -1;
                    // MapeoPaths
                    for (int i = 0; i < DTDLeafPath1.Count; i++)
                        for (int j = 0; j < DTDLeafPath2.Count; j++)
                            if ((SourceMatrix[i, j] != -1) && (SourceMatrix[i, j] > MaxSimilarityScore))
                            {
                                MaxSimilarityScore = SourceMatrix[i, j];
                                Source1 = i;
                                Source2 = j;
                            }
                    //si ya no hay mas connecciones
                    if (Source1 == -1 || Source2 == -1)
                        break;
                    for (int i = 0; i < DTDLeafPath2.Count; i++)
                        SourceMatrix[Source1, i] = -1; //ja estao ligado
                    for (int i = 0; i < DTDLeafPath1.Count; i++)
                        SourceMatrix[i, Source2] = -1;
                    if (MaxSimilarityScore >= Threshold)
                    {
                        XClustMappingObject Mapping = new XClustMappingObject(((string[][])DTDLeafPath1[Source1])[((string[][])DTDLeafPath1[Source1]).Length - 1][0] + ((string[][])DTDLeafPath1[Source1])[((string[][])DTDLeafPath1[Source1]).Length - 1][1], ((string[][])DTDLeafPath2[Source2])[((string[][])DTDLeafPath2[Source2]).Length - 1][0] + ((string[][])DTDLeafPath2[Source2])[((string[][])DTDLeafPath2[Source2]).Length - 1][1], MaxSimilarityScore);
                        XClustPathMappings.Add(Mapping);
                    }
                }

                double MaxSim = 0;
                foreach (XClustMappingObject Mapping in XClustPathMappings)
                {
                    MaxSim = MaxSim + Mapping.SimilarityScore;
                    Console.WriteLine(Mapping.Source + " --- " + Mapping.Destination + "---" + Mapping.SimilarityScore);
                }
                // For example, 2 and 3 leaf paths with accepted scores 0.6 and 0.9 give 1.5 / 3 =
                // 0.5.
                LeafContextSim = MaxSim / (Math.Max(DTDLeafPath1.Count, DTDLeafPath2.Count));
            }
            else if (DTDLeafPath1.Count == 0 && DTDLeafPath2.Count == 0)
                    LeafContextSim = 1.00;      
            else
                    LeafContextSim = 0.00;
                
            Console.WriteLine("LeafContextSim= "+LeafContextSim);
            return LeafContextSim;
        }



        /// <summary>
        /// Splits column 8 into its leaf paths and turns each into GeneratePath pairs. For example,
        /// "|root,sec+,title?,|sec+,title?," yields two vectors of three and two pairs.
        /// </summary>
        private static ArrayList GenerateLeafPathVectors(string ConcatenatedLeafPaths)
        {
            Console.WriteLine(ConcatenatedLeafPaths);
            ArrayList DTDLeafPath = new ArrayList();
            // Runs of name characters, marks and commas are kept, so the '|' separators split the
            // text into one match per leaf path.
            System.Text.RegularExpressions.Regex RegularExpresion = new System.Text.RegularExpressions.Regex("[a-zA-Z-0-9_\\-\\+\\?\\*\\!\\:\\,]+");
            System.Text.RegularExpressions.MatchCollection MC = RegularExpresion.Matches(ConcatenatedLeafPaths);
            String[] arg1 = new String[MC.Count];
            Console.WriteLine("MC count " + MC.Count);
            for (int i = 0; i < MC.Count; i++)
            {
                arg1[i] = MC[i].Value;
                string[][] LeafPath = GeneratePath(arg1[i]);
                DTDLeafPath.Add(LeafPath);
            }
            return DTDLeafPath;
        }
        #endregion
    }
}
