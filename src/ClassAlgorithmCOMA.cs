/*
 * Turns a DTD into a flat, depth-first list of element rows and scores two such lists against each
 * other with a set of weighted matchers. Reading runs in a fixed order. Raw elements come from
 * ClassDTD and are ordered by ClassAlgorithmXClust. A recursive pass that writes into shared
 * static state then lays them out with their depth and direct children, and a last step adds
 * leaf-descendant lists and parameter-bearing paths. Comparison builds a matrix of element scores
 * from name, name-and-type, path, leaf and child matchers, picks best partners in one or both
 * directions, and divides summed scores or the match count by the total row count. The name, path,
 * leaf and child matchers repeat the same best-partner and intersection scheme on a smaller scale.
 */
using System;
using System.Collections.Generic;
using XMLSimilarity;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace XMLSimilarity
{
    /// <summary>
    /// Holds only static members; the four static fields are working state for one preprocessing
    /// run, so two runs must not overlap, for example on separate threads.
    /// </summary>
    public class ClassAlgorithmCOMA
    {
        /// <summary>
        /// Rows being built by the preprocessing pass, eight cells each. AddElementToDTDTree writes
        /// the row at index compteur, and DTDPreProcessing sizes the array to the ordered DTD's row
        /// count.
        /// </summary>
        static string[][] DTDTree;
        /// <summary>
        /// Index of the next free row in DTDTree. Each writer increments it right after adding a
        /// row, so rows appear in the order elements are visited.
        /// </summary>
        static int compteur;
        /// <summary>
        /// Depth given to the root of the subtree currently being laid out. It is raised before and
        /// lowered after each recursive call, so it returns to its old value, and direct leaf
        /// children are written one level deeper.
        /// </summary>
        static int SubTreeRootDepth;
        /// <summary>
        /// List built by the latest Add_Descendents call. Each call replaces it, so callers keep
        /// the returned reference instead of reading the field later, as DTDPreProcessingCore does
        /// before recursing.
        /// </summary>
        static ArrayList ModifiedFLSubTrees;

        /// <summary>
        /// Every member is static, so an instance carries no state.
        /// </summary>
        public ClassAlgorithmCOMA()
        {}

        /// <summary>
        /// Reads a DTD file and returns its nine-column rows: name, depth, parameter, data type, AC
        /// vector, ordering score, path, immediate descendants and leaves. Column 8 only exists
        /// after LeafNodeIdentification, and the matchers in this class read columns 6 to 8. Trees
        /// passed to COMAComparisonApproach must therefore come from this method or share its
        /// layout.
        /// </summary>
        public static string[][] ReadingDTDDocument_ForDTDComparison_COMA(string FileName, string Chemin)
        {
            // The core reader's result is copied into a new ArrayList before ordering.
            ArrayList rawVector = new ArrayList(ClassDTD.ReadingDTDDocument_ForDTDComparison_Core(FileName, Chemin));
            // Orders the raw elements into tree form; later steps read these rows by column index.
            string[][] DTD = ClassAlgorithmXClust.DTDTreeOrderingWithoutPlusOperatorElimination_ForDTDComparison(rawVector);

            // Lays the tree out depth-first with depths and immediate-descendant lists, resetting
            // and filling the static DTDTree.
            string[][] prepDTD = DTDPreProcessing(DTD);

            // Adds leaf lists and attaches parameters to paths and child lists. This step edits
            // the preprocessed rows in place as well as copying them.
            string[][] res = LeafNodeIdentification(prepDTD);

            Console.WriteLine("");
            for (int jElement = 0; jElement < res.Length; jElement++)
            {
                // Prints all nine cells, which every row returned by LeafNodeIdentification has.
                Console.WriteLine("jElement '" + res[jElement][0] + "' Depth " + res[jElement][1] + " param " + res[jElement][2] + " datatype " + res[jElement][3] + " ACVector " + res[jElement][4] + " Ordering score " + res[jElement][5] + " -- Path " + res[jElement][6] + " -- ImmediateDescendents " + res[jElement][7] + " -- Leaves " + res[jElement][8]);
            }

            return res;
        }

        /// <summary>
        /// Resets the shared state and runs the recursive pass once over the whole DTD. The output
        /// has as many rows as the ordered DTD, filled from index 0 upwards, so it is only complete
        /// if each input row is written exactly once.
        /// </summary>
        private static string[][] DTDPreProcessing(string[][] DTD)
        {
            DTDTree = new string[DTD.Length][];
            // Both counters must start at zero for each DTD, because the recursive pass only
            // increments compteur and only balances SubTreeRootDepth.
            compteur = 0;
            SubTreeRootDepth = 0;

            DTDPreProcessingCore(DTD);

            return DTDTree;
        }

        /// <summary>
        /// Writes one subtree's root and then its children in order, recursing into children that
        /// are subtrees themselves. The rows therefore come out depth-first, with each parent
        /// before its descendants. Example: a root with leaf child a and subtree b holding leaf c
        /// gives rows root (depth 0), a (1), b (1), c (2), provided the one-level split lists them
        /// in that order.
        /// </summary>
        private static void DTDPreProcessingCore(string[][] DTD)
        {
            // The first entry is taken as this subtree's root and the rest as its one-level
            // children.
            ArrayList FirstLevelSubTrees = ClassSubTrees.OneLevelSubTreeIdentification_CompactDTD(DTD);
            // Add_Descendents removes the root entry from the list it receives. It returns a
            // rebuilt list whose root row carries the child names in column 7. The local variable
            // keeps that list, which matters because the recursive calls below replace the static
            // field.
            FirstLevelSubTrees = Add_Descendents(FirstLevelSubTrees);

            // The root is written at the current subtree depth.
            AddElementToDTDTree(((SubTreeObject)FirstLevelSubTrees[0]).SubTree[0], SubTreeRootDepth);
            Console.WriteLine("jooooooooooooo Ord" + DTDTree[compteur][0] + " " + DTDTree[compteur][1] + " " + DTDTree[compteur][2] + " " + DTDTree[compteur][3] + " " + DTDTree[compteur][4] + " " + DTDTree[compteur][5]);
            // compteur is advanced after each write, so the next row goes into a fresh slot.
            compteur++;

            int j;
            // Index 0 is the root just written, so children start at 1.
            for (j = 1; j <= FirstLevelSubTrees.Count - 1; j++)
            {
                // Its copy from Add_Descendents has an empty column 7, which later marks the row
                // as a leaf.
                if (((SubTreeObject)FirstLevelSubTrees[j]).SubTree.Length == 1)//this subtree is a leaf
                {
                    AddElementToDTDTree(((SubTreeObject)FirstLevelSubTrees[j]).SubTree[0], SubTreeRootDepth + 1);
                    Console.WriteLine("joOooOooOoo111oo  " + DTDTree[compteur][0] + " " + DTDTree[compteur][1] + " " + DTDTree[compteur][2] + " " + DTDTree[compteur][3] + " " + DTDTree[compteur][4] + " " + DTDTree[compteur][5]);
                    compteur++;
                }
                else
                {
                    // The depth is raised for the nested root and restored afterwards, so later
                    // siblings are still written at SubTreeRootDepth + 1.
                    SubTreeRootDepth++;
                    DTDPreProcessingCore(((SubTreeObject)FirstLevelSubTrees[j]).SubTree);
                    SubTreeRootDepth--;
                }
            }
        }

        /// <summary>
        /// Rebuilds a one-level subtree list for layout. It removes the root entry from the
        /// caller's list and copies each remaining child subtree into eight-cell rows, with column
        /// 7 empty and digits dropped from column 4. The returned list starts with a one-row copy
        /// of the root that carries the comma-separated child names in column 7. Example: children
        /// title_PCDATA and author give column 7 "title,author,".
        /// </summary>
        private static ArrayList Add_Descendents(ArrayList FLSbTrees)
        {
            SubTreeObject SbTreeRoot = (SubTreeObject)FLSbTrees[0];
            string ImmediateDesc = "";
            // Removing index 0 changes the list passed in, and the loop below then sees only the
            // children.
            FLSbTrees.RemoveAt(0);

            SubTreeObject ft;
            ModifiedFLSubTrees = new ArrayList();
            foreach (object tmp in FLSbTrees)
            {
                ft = (SubTreeObject)tmp;
                // These suffix checks mirror those in AddElementToDTDTree, so names in column 7
                // equal the bare names later written to column 0 of the child rows.
                // LeafNodeIdentification and ChildrenMatcher rely on that equality.
                if (ft.SubTree[0][0].EndsWith("_Att"))
                {
                    ImmediateDesc += ft.SubTree[0][0].Remove(ft.SubTree[0][0].LastIndexOf("_Att"), "_Att".Length) + ",";
                }
                else if (ft.SubTree[0][0].EndsWith("_ANY"))
                {
                    ImmediateDesc += ft.SubTree[0][0].Remove(ft.SubTree[0][0].LastIndexOf("_ANY"), "_ANY".Length) + ",";
                }
                else if (ft.SubTree[0][0].EndsWith("_EMPTY"))
                {
                    ImmediateDesc += ft.SubTree[0][0].Remove(ft.SubTree[0][0].LastIndexOf("_EMPTY"), "_EMPTY".Length) + ",";
                }
                else if (ft.SubTree[0][0].EndsWith("_PCDATA"))
                {
                    ImmediateDesc += ft.SubTree[0][0].Remove(ft.SubTree[0][0].LastIndexOf("_PCDATA"), "_PCDATA".Length) + ",";
                }
                else
                {
                    // Names without a known suffix go into the list unchanged.
                    ImmediateDesc += ft.SubTree[0][0] + ",";
                }

                // Each child subtree is copied row by row. Column 7 is left empty here; only the
                // root copy below gets a child list.
                string[][] tmpSubTree = new string[ft.SubTree.Length][];

                for (int i = 0; i < tmpSubTree.Length; i++)
                {
                    tmpSubTree[i] = new string[8];
                    tmpSubTree[i][0] = ft.SubTree[i][0];
                    tmpSubTree[i][1] = ft.SubTree[i][1];
                    tmpSubTree[i][2] = ft.SubTree[i][2];
                    tmpSubTree[i][3] = ft.SubTree[i][3];
                    // An empty AC string stays empty; any other keeps only its non-digit runs.
                    if (ft.SubTree[i][4] != "")
                    {
                        // Matching runs of non-digits and joining them drops every digit, for
                        // example "And1,Or2," becomes "And,Or,". If the value holds only digits,
                        // nothing is appended and the cell stays null.
                        Regex rg = new Regex(@"[^0-9]+");
                        MatchCollection matches = rg.Matches(ft.SubTree[i][4]);

                        for (int t = 0; t < matches.Count; t++)
                        {
                            tmpSubTree[i][4] += matches[t].Value;
                        }

                        // The filtered value is also written back into the source subtree, so the
                        // caller's SubTreeObject rows change too.
                        ft.SubTree[i][4] = tmpSubTree[i][4];
                    }
                    else
                    {
                        tmpSubTree[i][4] = "";
                    }
                   
                    tmpSubTree[i][5] = ft.SubTree[i][5];
                    tmpSubTree[i][6] = ft.SubTree[i][6];
                    tmpSubTree[i][7] = "";
                }

                // Column 4 of each child subtree's own root row is cleared after filtering, so
                // that row is written with an empty AC string.
                tmpSubTree[0][4] = "";

                // The copy keeps the level, cost, nature, index and similar-subtree data of the
                // original subtree object.
                SubTreeObject tmpSubTreeObject = new SubTreeObject(ft.level, tmpSubTree, ft.cost, ft.nature, ft.SelfIndex, ft.MostSimilarSubtreeIndexes);
                ModifiedFLSubTrees.Add(tmpSubTreeObject);
            }

            // The root becomes a one-row subtree. Unlike its children, its column 4 keeps any
            // digits, and column 7 receives the child list.
            string[][] tmp1SubTree = new string[1][];
            tmp1SubTree[0] = new string[8];
            // Copies columns 0 to 6 only, so the source row needs at least seven cells.
            for (int r = 0; r < 7; r++)
            {
                tmp1SubTree[0][r] = SbTreeRoot.SubTree[0][r];
            }

            tmp1SubTree[0][7] = ImmediateDesc;
            SubTreeObject tmp1SubTreeObject = new SubTreeObject(SbTreeRoot.level, tmp1SubTree, SbTreeRoot.cost, SbTreeRoot.nature, SbTreeRoot.SelfIndex, SbTreeRoot.MostSimilarSubtreeIndexes);
            // The root copy goes back to index 0, where DTDPreProcessingCore reads it as the
            // subtree root.
            ModifiedFLSubTrees.Insert(0, tmp1SubTreeObject);

            // Each call creates a new list, so lists returned earlier are not changed by later
            // calls.
            return ModifiedFLSubTrees;
        }

        /// <summary>
        /// Writes one eight-cell row at index compteur and leaves the increment to the caller. A
        /// trailing _Att, _ANY, _EMPTY or _PCDATA suffix is removed from the name and decides
        /// column 3. _ANY, _EMPTY and _PCDATA give ANY, EMPTY and #PCDATA, while _Att and plain
        /// names keep the input's type. Column 4 becomes "And" when every AC vector entry is And;
        /// otherwise it is the input string without a trailing comma.
        /// </summary>
        private static void AddElementToDTDTree(string[] Element, int depth)
        {
            DTDTree[compteur] = new string[8];
            // Only a trailing suffix counts: "x_Att" becomes "x" with the input type, while
            // "x_Attr" matches none of the checks and keeps its full name.
            if (Element[0].EndsWith("_Att"))
            {
                DTDTree[compteur][0] = Element[0].Remove(Element[0].LastIndexOf("_Att"), "_Att".Length);
                DTDTree[compteur][3] = Element[3];
            }
            else if (Element[0].EndsWith("_ANY"))
            {
                DTDTree[compteur][0] = Element[0].Remove(Element[0].LastIndexOf("_ANY"), "_ANY".Length);
                DTDTree[compteur][3] = "ANY";
            }
            else if (Element[0].EndsWith("_EMPTY"))
            {
                DTDTree[compteur][0] = Element[0].Remove(Element[0].LastIndexOf("_EMPTY"), "_EMPTY".Length);
                 DTDTree[compteur][3] = "EMPTY";
            }
            else if (Element[0].EndsWith("_PCDATA"))
            {
                DTDTree[compteur][0] = Element[0].Remove(Element[0].LastIndexOf("_PCDATA"), "_PCDATA".Length);
                 DTDTree[compteur][3] = "#PCDATA";
            }
            else
            {
                DTDTree[compteur][0] = Element[0];
                DTDTree[compteur][3] = Element[3];
            }

            // Depth is stored as text, and LeafNodeIdentification converts it back with
            // Convert.ToInt32.
            DTDTree[compteur][1] = depth.ToString();
            DTDTree[compteur][2] = Element[2];

            // A trailing comma is removed both from the string passed to GenerateACVector and from
            // the stored value.
            if (Element[4].EndsWith(","))
            {
                string[][] VectorAC = ClassMatchers.GenerateACVector(Element[4].Remove(Element[4].Length - 1, 1));
                // If GenerateACVector returns no entries, column 4 is never assigned and stays
                // null.
                if (VectorAC.Length > 0)
                {
                    // allAND stays true only if every entry's first cell is "And"; the loop checks
                    // all entries without stopping early.
                    bool allAND = true;
                    for (int j = 0; j < VectorAC.Length; j++)
                    {
                        if (VectorAC[j][0] != "And")
                        {
                            allAND = false;
                        }
                    }

                    // A vector made only of And entries collapses to "And"; a single other entry
                    // keeps the full string minus its comma.
                    if (allAND)
                    {
                        DTDTree[compteur][4] = "And";
                    }
                    else
                    {
                        DTDTree[compteur][4] = Element[4].Remove(Element[4].Length - 1, 1);
                    }
                }
                
            }
            else
            {
                // Without a trailing comma, the string is passed and stored unchanged under the
                // same And rule.
                string[][] VectorAC = ClassMatchers.GenerateACVector(Element[4]);
                if (VectorAC.Length > 0)
                {
                    bool allAND = true;
                    for (int j = 0; j < VectorAC.Length; j++)
                    {
                        if (VectorAC[j][0] != "And")
                        {
                            allAND = false;
                        }
                    }

                    if (allAND)
                    {
                        DTDTree[compteur][4] = "And";
                    }
                    else
                    {
                        DTDTree[compteur][4] = Element[4];
                    }
                }
            }

            // Column 7 is non-empty only for rows written as subtree roots with at least one
            // child, and LeafNodeIdentification uses this to tell leaves from parents.
            DTDTree[compteur][5] = Element[5];
            DTDTree[compteur][6] = Element[6];

            DTDTree[compteur][7] = Element[7];
        }

        /// <summary>
        /// Makes one pass over the depth-first rows and returns nine-cell copies, with the extra
        /// column 8 listing leaf descendants for open ancestors. For each row it adds children's
        /// parameters to column 7, then ancestors' parameters to column 6. It then updates which
        /// earlier rows are still open, and for a leaf appends that leaf to every open ancestor on
        /// its path. Columns 6 and 7 are rewritten in the rows passed in, here the static DTDTree,
        /// before being copied.
        /// </summary>
        private static string[][] LeafNodeIdentification(string[][] DTDTree)
        {
            // Inside this method the parameter named DTDTree hides the static field of the same
            // name.
            string[][] res1 = new string[DTDTree.Length][];
            // IsParent[k] is true while row k's subtree has not ended, so it is still an open
            // ancestor. Leaves are closed as soon as they are visited.
            bool[] IsParent = new bool[DTDTree.Length];
            // i holds the previous row's depth and starts at 0, so the first row never counts as a
            // step back up.
            for (int i = 0, j = 0; j < DTDTree.Length; j++)
            {
                IsParent[j] = true;
                // Only rows with children get parameter markers in their child list.
                if (DTDTree[j][7] != "")
                {
                    Console.WriteLine("ggg   " + DTDTree[j][0]);
                    for (int k = j + 1; k < DTDTree.Length; k++)//expanding ImmDesc
                    {
                        if (Convert.ToInt32(DTDTree[k][1]) < Convert.ToInt32(DTDTree[j][1]) + 1)//if node is not child of current Elem then do not search more
                        {
                            break;
                        }
                        else if (Convert.ToInt32(DTDTree[k][1]) == Convert.ToInt32(DTDTree[j][1]) + 1)
                        {
                            // Only direct children, one level deeper, reach this test; deeper rows
                            // pass through the continue. The leading comma matches whole names
                            // only. The index found in "," + list equals the name's start in the
                            // list itself, so adding the name's length gives the spot just after
                            // it. Example: "title,author," with author's parameter "+" becomes
                            // "title,author+,". A second child with the same name then marks the
                            // next occurrence.
                            if (("," + DTDTree[j][7]).IndexOf("," + DTDTree[k][0] + ",") != -1)
                            {
                                DTDTree[j][7] = DTDTree[j][7].Insert(("," + DTDTree[j][7]).IndexOf("," + DTDTree[k][0] + ",") + DTDTree[k][0].Length, DTDTree[k][2]);
                                Console.WriteLine(" jjjjj  " + DTDTree[k][0] + DTDTree[k][2]);
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                }

                // Rewrites this row's path so that each open ancestor's name carries its
                // parameter, e.g. "root,book," becomes "root,book*," when book has "*". Only
                // shallower rows still marked IsParent are used, so a closed subtree whose name
                // also occurs in the path adds nothing. The parameter goes after the first
                // entry that is the whole name, so "ebook," is not taken for "book,".
                if (DTDTree[j][6] != "")
                {
                    Console.WriteLine("Element " + DTDTree[j][0] + " path " + DTDTree[j][6]);
                    for (int k = 0; k < j; k++)
                    {
                        if (Convert.ToInt32(DTDTree[k][1]) < Convert.ToInt32(DTDTree[j][1]))
                        {
                            if (("," + DTDTree[j][6]).IndexOf("," + DTDTree[k][0] + ",") != -1)//path uses only element labels
                            {
                                if (IsParent[k])
                                {
                                     if (DTDTree[k][2] != "")
                                     {
                                         DTDTree[j][6] = DTDTree[j][6].Insert(("," + DTDTree[j][6]).IndexOf("," + DTDTree[k][0] + ",") + DTDTree[k][0].Length, DTDTree[k][2]);
                                         Console.WriteLine("New path " + DTDTree[j][6]);
                                     }
                                }
                            }
                        }
                    }
                }

                // When depth drops, every earlier row at the new depth or deeper is closed,
                // because those subtrees have ended. Example: depths 0, 1, 2, 2, 1 close the rows
                // at depths 1 and 2 on reaching the last row, leaving only the root open. This
                // runs before the leaf step, so a leaf after a step back up is not added to the
                // finished sibling subtree.
                if (Convert.ToInt32(DTDTree[j][1]) < i)
                {
                    i = Convert.ToInt32(DTDTree[j][1]);
                    for (int k = 0; k < j; k++)
                    {
                        if (Convert.ToInt32(DTDTree[k][1]) >= i)
                        {                            
                            if (IsParent[k])
                            {
                                IsParent[k] = false;
                            }
                        }
                    }
                }
                else
                {
                    // Equal or greater depth leaves earlier rows as they are; the new depth is
                    // remembered for the next row.
                    i = Convert.ToInt32(DTDTree[j][1]);
                }

                // The copy is taken after columns 6 and 7 were rewritten above, so it carries the
                // parameters.
                res1[j] = new string[9];
                for (int k = 0; k < 8; k++)
                {
                    res1[j][k] = DTDTree[j][k];
                }

                res1[j][8] = "";//Leave Nodes Descendents of a Node
                if (DTDTree[j][7] == "")//if it does not have immediate descendent
                {
                    Console.WriteLine("LeafNode " + DTDTree[j][0]);
                    // A leaf is closed at once, so it never collects leaf entries and its own
                    // column 8 stays empty.
                    IsParent[j] = false;
                    for (int k = 0; k < j; k++)
                    {
                        // An earlier row qualifies if it is still open and its name, parameter and
                        // a comma appear in the leaf's path, which now carries parameters.
                        // Example: leaf title of type #PCDATA with path "lib,book*," adds
                        // "title(#PCDATA)," to the open rows lib and book.
                        if (DTDTree[j][6].IndexOf(DTDTree[k][0] + DTDTree[k][2] + ",") != -1 && IsParent[k])
                        {
                            string s;

                            // The four branches give only two results: the leaf's own parameter
                            // follows its name when it has one, whatever the ancestor's parameter
                            // is.
                            if (DTDTree[j][2] != "" && DTDTree[k][2] != "")
                            {
                                s = DTDTree[j][0] + DTDTree[j][2] + "(" + DTDTree[j][3] + "),";
                            }
                            else if (DTDTree[j][2] != "" && DTDTree[k][2] == "")
                            {
                                s = DTDTree[j][0] + DTDTree[j][2] + "(" + DTDTree[j][3] + "),";
                            }
                            else if (DTDTree[j][2] == "" && DTDTree[k][2] != "")
                            {
                                s = DTDTree[j][0] + "(" + DTDTree[j][3] + "),";
                            }
                            else
                            {
                                s = DTDTree[j][0] + "(" + DTDTree[j][3] + "),";
                            }

                            // Entries build up in visiting order, so an ancestor's column 8 lists
                            // its leaves depth-first.
                            res1[k][8] = res1[k][8] + s;
                        }
                    }
                }
            }

            return res1;
        }

        /// <summary>
        /// Splits a name into word tokens at capital letters. Consecutive single capitals join into
        /// one token, so "XMLSchema" gives XML and Schema. Text the capitalised runs do not cover
        /// goes first, so "bookTitle" gives book and Title. A name with no capital letter is
        /// returned whole, and the result always holds at least one entry, so callers can divide by
        /// its count.
        /// </summary>
        public static ArrayList Tokenization(string S)
        {
            // Each match is a capital letter followed by lower-case letters, digits, underscores
            // or hyphens.
            Regex rg = new Regex(@"[A-Z][a-z0-9_\-]*");

            MatchCollection matches = rg.Matches(S);

            ArrayList array = new ArrayList();
            if (matches.Count > 0)
            {
                string temp = matches[0].Value;
                string temp1 = temp;

                for (int j = 1; j < matches.Count; j++)
                {
                    // A match longer than one character starts a new token, and a lone capital is
                    // appended to the current one. A trailing single capital therefore joins the
                    // word before it, so "ParseX" stays one token.
                    if (matches[j].Value.Length != 1)
                    {
                        array.Add(temp);
                        temp = "";
                    }
                    temp += matches[j].Value;
                    temp1 += matches[j].Value;
                }

                if (temp != "")
                {
                    array.Add(temp);
                }

                // temp1 joins all matches, and if it differs from S, S with that joined text
                // removed goes first. The removal only works when the matches were contiguous in
                // S, so "Book.Title" gives "Book.Title", Book and Title.
                if (temp1 != S)
                {
                    array.Insert(0,S.Replace(temp1, ""));
                }
            }
            else
            {
                // With no capital letter at all, the whole string, even an empty one, is the
                // single token.
                array.Add(S);
            }

            for (int j = 0; j < array.Count; j++)
            {
                Console.WriteLine(j + "-" + array[j]);
            }
            return array;
        }

        /// <summary>
        /// Turns a comma-separated path into bare element names, dropping any ?, +, *, ! or :
        /// marker after a name. Example: "lib,book*,title," gives lib, book and title.
        /// </summary>
        private static string[] GeneratePath(string Path)
        {
            Regex rg = new Regex(@"[a-zA-Z-0-9_\-]+\??\+?\*?\!?\:?");
            MatchCollection matches = rg.Matches(Path);

            string[] newPath = new string[matches.Count];
            // The second pattern keeps only the name part of each match, leaving out the parameter
            // marker.
            Regex rg1 = new Regex(@"[a-zA-Z0-9_\-]+");
            for (int m = 0; m < matches.Count; m++)
            {
                Match mt1 = rg1.Match(matches[m].Value);
                newPath[m] = (mt1.Value);
            }            
            Console.WriteLine("Generate vector");
            for (int j = 0; j < newPath.Length; j++)
            {
                Console.Write(" (" + newPath[j] + ")");
            }

            return newPath;
        }

        /// <summary>
        /// Scores two row sets from ReadingDTDDocument_ForDTDComparison_COMA. Every row pair gets
        /// an element score, and rows are then mapped to their best partner. SmallLarge walks the
        /// smaller set, LargeSmall the larger, and any other direction keeps only pairs that are
        /// best for each other both ways. The result divides the summed mapped scores ("Ave") or
        /// the number of mapped entries by the total row count. Mappings here are keyed by element
        /// name only.
        /// </summary>
        public static double COMAComparisonApproach(string[][] DTDTree1, string[][] DTDTree2, string AggregationStrategy, string NameAggregationStrategy, string NameCombinationStrategy, string NameTypeAggregationStrategy, string MappingDirection, string CombinationStrategy, string NamePathCombinationStrategy, string LeavesCombinationStrategy, string ChildrenCombinationStrategy, double[] Weights, double[] NameWeights, double[] NameTypeWeights, int NGramTokenSize)
        {
            Console.WriteLine("COMA start");
            double overallSimilarity;

            // Holds every pairwise element score, so the work grows with the product of the row
            // counts, and each cell may compare children recursively.
            double[,] matrix = new double[DTDTree1.Length, DTDTree2.Length];
            for (int k = 0; k < DTDTree1.Length; k++)
            {
                for (int n = 0; n < DTDTree2.Length; n++)
                {
                    matrix[k, n] = COMAElementSimilarity(DTDTree1[k], DTDTree1, DTDTree2[n], DTDTree2, AggregationStrategy, NameAggregationStrategy, NameCombinationStrategy, NameTypeAggregationStrategy, NamePathCombinationStrategy, LeavesCombinationStrategy, ChildrenCombinationStrategy, Weights, NameWeights, NameTypeWeights, NGramTokenSize);
                }
            }
            
            ArrayList Mapping12 = new ArrayList();
            ArrayList Mapping21 = new ArrayList();
            ArrayList Mapping = new ArrayList();

            // MappingDirection is compared exactly, including case.
            if (MappingDirection == "SmallLarge")
            {
                Console.WriteLine("Match direction: SmallLarge");                
                // On equal sizes tree 1 is walked, because the test uses <=.
                if (DTDTree1.Length <= DTDTree2.Length)
                {
                    Console.WriteLine("Mapping12");
                    for (int k = 0; k < DTDTree1.Length; k++)
                    {
                        // max starts at -1 and only a strictly greater score replaces it, so on a
                        // tie the first partner in row order wins and a cell holding -1 is never
                        // chosen.
                        double max = -1; int maxIndex = -1;
                        for (int n = 0; n < DTDTree2.Length; n++)
                        {
                            if (matrix[k, n] != -1)
                            {
                                if (matrix[k, n] > max)
                                {
                                    max = matrix[k, n];
                                    maxIndex = n;
                                }
                            }
                        }

                        // A row is left unmapped only if none of its cells exceeded -1.
                        if (maxIndex != -1)
                        {
                            string Source = DTDTree1[k][0];
                            string Target = DTDTree2[maxIndex][0];
                            XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                          Console.WriteLine(DTDTree1[k][0] + "---" + DTDTree2[maxIndex][0] + "---" + max);
                            Mapping.Add(MapObj);
                        }
                    }
                }
                else
                {
                    Console.WriteLine("Mappings 21");
                    for (int n = 0; n < DTDTree2.Length; n++)
                    {
                        double max = -1; int maxIndex = -1;
                        for (int k = 0; k < DTDTree1.Length; k++)
                        {
                            if (matrix[k, n] != -1)
                            {
                                if (matrix[k, n] > max)
                                {
                                    max = matrix[k, n];
                                    maxIndex = k;
                                }
                            }
                        }

                        if (maxIndex != -1)
                        {
                            string Source = DTDTree1[maxIndex][0];
                            string Target = DTDTree2[n][0];
                            XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                          Console.WriteLine(DTDTree1[maxIndex][0] + "---" + DTDTree2[n][0] + "---" + max);
                            Mapping.Add(MapObj);
                        }
                    }
                }
            }
            else if (MappingDirection == "LargeSmall")
            {
                Console.WriteLine("Mapping direction: LargeSmall");
                // On equal sizes tree 1 is walked here too, because the test uses >=.
                if (DTDTree1.Length >= DTDTree2.Length)
                {
                    Console.WriteLine("Mappings 12");
                    for (int k = 0; k < DTDTree1.Length; k++)
                    {
                        double max = -1; int maxIndex = -1;
                        for (int n = 0; n < DTDTree2.Length; n++)
                        {
                            if (matrix[k, n] != -1)
                            {
                                if (matrix[k, n] > max)
                                {
                                    max = matrix[k, n];
                                    maxIndex = n;
                                }
                            }
                        }

                        if (maxIndex != -1)
                        {
                            string Source = DTDTree1[k][0];
                            string Target = DTDTree2[maxIndex][0];
                            XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                          Console.WriteLine(DTDTree1[k][0] + "---" + DTDTree2[maxIndex][0] + "---" + max);
                            Mapping.Add(MapObj);
                        }
                    }
                }
                else
                {
                    Console.WriteLine("Mappings 21");
                    for (int n = 0; n < DTDTree2.Length; n++)
                    {
                        double max = -1; int maxIndex = -1;
                        for (int k = 0; k < DTDTree1.Length; k++)
                        {
                            if (matrix[k, n] != -1)
                            {
                                if (matrix[k, n] > max)
                                {
                                    max = matrix[k, n];
                                    maxIndex = k;
                                }
                            }
                        }

                        if (maxIndex != -1)
                        {
                            string Source = DTDTree1[maxIndex][0];
                            string Target = DTDTree2[n][0];
                            XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                          Console.WriteLine(DTDTree1[maxIndex][0] + "---" + DTDTree2[n][0] + "---" + max);
                            Mapping.Add(MapObj);
                        }
                    }
                }
            }
            else
            {
                // Any direction other than SmallLarge or LargeSmall builds both best-partner lists
                // and keeps their intersection.
                Console.WriteLine("Mappings 12");
                for (int k = 0; k < DTDTree1.Length; k++)
                {
                    double max = -1;
                    int maxIndex = -1;

                    for (int n = 0; n < DTDTree2.Length; n++)
                    {
                        if (matrix[k, n] != -1)
                        {
                            if (matrix[k, n] > max)
                            {
                                max = matrix[k, n];
                                maxIndex = n;
                            }
                        }
                    }

                    if (maxIndex != -1)
                    {
                        string Source = DTDTree1[k][0];
                        string Target = DTDTree2[maxIndex][0];
                        XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                      Console.WriteLine(DTDTree1[k][0] + "---" + DTDTree2[maxIndex][0] + "---" + max);
                        Mapping12.Add(MapObj);
                    }
                }

              Console.WriteLine("Mappings 21");
                for (int n = 0; n < DTDTree2.Length; n++)
                {
                    double max = -1; int maxIndex = -1;
                    for (int k = 0; k < DTDTree1.Length; k++)
                    {
                        if (matrix[k, n] != -1)
                        {
                            if (matrix[k, n] > max)
                            {
                                max = matrix[k, n];
                                maxIndex = k;
                            }
                        }
                    }

                    if (maxIndex != -1)
                    {
                        string Source = DTDTree1[maxIndex][0];
                        string Target = DTDTree2[n][0];
                        XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                      Console.WriteLine(DTDTree1[maxIndex][0] + "---" + DTDTree2[n][0] + "---" + max);
                        Mapping21.Add(MapObj);
                    }
                }

                //find intersection
              Console.WriteLine("Mappings");
                // A pair is kept when tree 1's best choice and tree 2's best choice name the same
                // source and destination. Both copies are added, so each mutual pair contributes
                // two entries and its score twice. The matched Mapping21 entry has its names
                // blanked, so no other Mapping12 entry can reuse it.
                for (int k = 0; k < Mapping12.Count; k++)
                {
                    for (int n = 0; n < Mapping21.Count; n++)
                    {
                        if (((XClustMappingObject)Mapping12[k]).Source == ((XClustMappingObject)Mapping21[n]).Source && ((XClustMappingObject)Mapping12[k]).Destination == ((XClustMappingObject)Mapping21[n]).Destination)
                        {
                            Mapping.Add(Mapping12[k]);
                            Mapping.Add(Mapping21[n]);
                          Console.WriteLine(((XClustMappingObject)Mapping12[k]).Source + "--" + ((XClustMappingObject)Mapping12[k]).Destination + "---" + ((XClustMappingObject)Mapping12[k]).SimilarityScore);
                          Console.WriteLine(((XClustMappingObject)Mapping21[n]).Source + "--" + ((XClustMappingObject)Mapping21[n]).Destination + "---" + ((XClustMappingObject)Mapping21[n]).SimilarityScore);

                            ((XClustMappingObject)Mapping21[n]).Source = "";
                            ((XClustMappingObject)Mapping21[n]).Destination = "";
                            break;
                        }
                    }
                  Console.WriteLine("");
                }
            }

            // "Ave" sums mapped scores and any other value counts mapped entries. Example in
            // intersection mode: 3 and 4 rows with mutual pairs scoring 0.9 and 0.6 give four
            // entries. Ave yields (0.9+0.9+0.6+0.6)/7 ≈ 0.429, and the count yields 4/7 ≈ 0.571.
            if (CombinationStrategy == "Ave")
            {
                overallSimilarity = 0;
                Console.WriteLine("DTD Mappings ");

                foreach (XClustMappingObject mapObj in Mapping)
                {
                    overallSimilarity += mapObj.SimilarityScore;
                    Console.WriteLine(mapObj.Source + " --- " + mapObj.Destination + "---" + mapObj.SimilarityScore);
                }

                    // In SmallLarge and LargeSmall each mapping is added once, so scores of 1
                    // everywhere give the walked set's size over the total, such as 3/8 for 3 and
                    // 5 rows. Two empty sets divide zero by zero and give NaN.
                    overallSimilarity = overallSimilarity / (DTDTree1.Length + DTDTree2.Length);

                
            }
            else
            {
                overallSimilarity = Convert.ToDouble(Mapping.Count) / (DTDTree1.Length + DTDTree2.Length);

            }
            Console.WriteLine("Overall Similarity= " + overallSimilarity);

            return overallSimilarity;
        }

        /// <summary>
        /// Scores the same way as the overload above and also lists each chosen mapping and the
        /// final score in ListBox1. Source and destination here are "name (path)", so the
        /// intersection step keeps same-named rows at different paths apart.
        /// </summary>
        public static double COMAComparisonApproach(string[][] DTDTree1, string[][] DTDTree2, string AggregationStrategy, string NameAggregationStrategy, string NameCombinationStrategy, string NameTypeAggregationStrategy, string MappingDirection, string CombinationStrategy, string NamePathCombinationStrategy, string LeavesCombinationStrategy, string ChildrenCombinationStrategy, double[] Weights, double[] NameWeights, double[] NameTypeWeights, int NGramTokenSize, ListBox ListBox1)
        {
            Console.WriteLine("COMA start");
            double overallSimilarity;

            double[,] matrix = new double[DTDTree1.Length, DTDTree2.Length];
            for (int k = 0; k < DTDTree1.Length; k++)
            {
                for (int n = 0; n < DTDTree2.Length; n++)
                {
                    matrix[k, n] = COMAElementSimilarity(DTDTree1[k], DTDTree1, DTDTree2[n], DTDTree2, AggregationStrategy, NameAggregationStrategy, NameCombinationStrategy, NameTypeAggregationStrategy, NamePathCombinationStrategy, LeavesCombinationStrategy, ChildrenCombinationStrategy, Weights, NameWeights, NameTypeWeights, NGramTokenSize);
                }
            }
            
            ArrayList Mapping12 = new ArrayList();
            ArrayList Mapping21 = new ArrayList();
            ArrayList Mapping = new ArrayList();
            
            if (MappingDirection == "SmallLarge")
            {
                Console.WriteLine("Match direction: SmallLarge");                
                if (DTDTree1.Length <= DTDTree2.Length)
                {
                    Console.WriteLine("Mapping12");
                    // The label reads 1-2 when tree 1 is walked and 2-1 when tree 2 is.
                    ListBox1.Items.Add("Mapping direction: 1-2");
                    ListBox1.Items.Add("");
                    for (int k = 0; k < DTDTree1.Length; k++)
                    {
                        double max = -1; int maxIndex = -1;
                        for (int n = 0; n < DTDTree2.Length; n++)
                        {
                            if (matrix[k, n] != -1)
                            {
                                if (matrix[k, n] > max)
                                {
                                    max = matrix[k, n];
                                    maxIndex = n;
                                }
                            }
                        }

                        if (maxIndex != -1)
                        {
                            string Source = DTDTree1[k][0] + " (" + DTDTree1[k][6] + ")";
                            string Target = DTDTree2[maxIndex][0] + " (" + DTDTree2[maxIndex][6] + ")";
                            XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                            Console.WriteLine(DTDTree1[k][0] + "---" + DTDTree2[maxIndex][0] + "---" + max);
                            // The displayed score is rounded to six places; the value kept in the
                            // mapping is not.
                            ListBox1.Items.Add("  '" + MapObj.Source + "' --- '" + MapObj.Destination + "' --- with similarity score = " + Math.Round(MapObj.SimilarityScore, 6));
                            Mapping.Add(MapObj);
                        }
                    }
                }
                else
                {
                    Console.WriteLine("Mappings 21");
                    ListBox1.Items.Add("Mapping direction: 2-1");
                    ListBox1.Items.Add("");
                    for (int n = 0; n < DTDTree2.Length; n++)
                    {
                        double max = -1; int maxIndex = -1;
                        for (int k = 0; k < DTDTree1.Length; k++)
                        {
                            if (matrix[k, n] != -1)
                            {
                                if (matrix[k, n] > max)
                                {
                                    max = matrix[k, n];
                                    maxIndex = k;
                                }
                            }
                        }

                        if (maxIndex != -1)
                        {
                            string Source = DTDTree1[maxIndex][0] + " (" + DTDTree1[maxIndex][6] + ")";
                            string Target = DTDTree2[n][0] + " (" + DTDTree2[n][6] + ")";

                            XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                            Console.WriteLine(DTDTree1[maxIndex][0] + "---" + DTDTree2[n][0] + "---" + max);
                            // In the 2-1 direction the line lists tree 2's element first, then
                            // tree 1's.
                            ListBox1.Items.Add("  '" + MapObj.Destination + "' --- '" + MapObj.Source + "' --- with similarity score = " + Math.Round(MapObj.SimilarityScore, 6));
                            Mapping.Add(MapObj);
                        }
                    }
                }
            }
            else if (MappingDirection == "LargeSmall")
            {
                Console.WriteLine("Mapping direction: LargeSmall");
                if (DTDTree1.Length >= DTDTree2.Length)
                {
                    Console.WriteLine("Mappings 12");
                    ListBox1.Items.Add("Mapping direction: 1-2");
                    ListBox1.Items.Add("");
                    for (int k = 0; k < DTDTree1.Length; k++)
                    {
                        double max = -1; int maxIndex = -1;
                        for (int n = 0; n < DTDTree2.Length; n++)
                        {
                            if (matrix[k, n] != -1)
                            {
                                if (matrix[k, n] > max)
                                {
                                    max = matrix[k, n];
                                    maxIndex = n;
                                }
                            }
                        }

                        if (maxIndex != -1)
                        {
                            string Source = DTDTree1[k][0] + " (" + DTDTree1[k][6] + ")";
                            string Target = DTDTree2[maxIndex][0] + " (" + DTDTree2[maxIndex][6] + ")";
                            XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                            Console.WriteLine(DTDTree1[k][0] + "---" + DTDTree2[maxIndex][0] + "---" + max);
                            ListBox1.Items.Add("  '" + MapObj.Source + "' --- '" + MapObj.Destination + "' --- with similarity score = " + Math.Round(MapObj.SimilarityScore, 6));
                            Mapping.Add(MapObj);
                        }
                    }
                }
                else
                {
                    Console.WriteLine("Mappings 21");
                    ListBox1.Items.Add("Mapping direction: 2-1");
                    ListBox1.Items.Add("");
                    for (int n = 0; n < DTDTree2.Length; n++)
                    {
                        double max = -1; int maxIndex = -1;
                        for (int k = 0; k < DTDTree1.Length; k++)
                        {
                            if (matrix[k, n] != -1)
                            {
                                if (matrix[k, n] > max)
                                {
                                    max = matrix[k, n];
                                    maxIndex = k;
                                }
                            }
                        }

                        if (maxIndex != -1)
                        {
                            string Source = DTDTree1[maxIndex][0] + " (" + DTDTree1[maxIndex][6] + ")";
                            string Target = DTDTree2[n][0] + " (" + DTDTree2[n][6] + ")";

                            XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                            Console.WriteLine(DTDTree1[maxIndex][0] + "---" + DTDTree2[n][0] + "---" + max);
                            ListBox1.Items.Add("  '" + MapObj.Destination + "' --- '" + MapObj.Source + "' --- with similarity score = " + Math.Round(MapObj.SimilarityScore, 6));
                            Mapping.Add(MapObj);
                        }
                    }
                }
            }
            else
            {
                Console.WriteLine("Mappings 12");
                for (int k = 0; k < DTDTree1.Length; k++)
                {
                    double max = -1; int maxIndex = -1;

                    for (int n = 0; n < DTDTree2.Length; n++)
                    {
                        if (matrix[k,n] != -1)
                        {
                            if (matrix[k, n] > max)
                            {
                                max = matrix[k, n];
                                maxIndex = n;
                            }
                        }
                    }

                    if (maxIndex != -1)
                    {
                        string Source = DTDTree1[k][0] + " (" + DTDTree1[k][6] + ")";
                        string Target = DTDTree2[maxIndex][0] + " (" + DTDTree2[maxIndex][6] + ")";                        
                        XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                        Console.WriteLine(DTDTree1[k][0] + "---" + DTDTree2[maxIndex][0] + "---" + max);
                        Mapping12.Add(MapObj);
                    }
                }

                Console.WriteLine("Mappings 21");
                for (int n = 0; n < DTDTree2.Length; n++)
                {
                    double max = -1; int maxIndex = -1;
                    for (int k = 0; k < DTDTree1.Length; k++)
                    {
                        if (matrix[k, n] != -1)
                        {
                            if (matrix[k, n] > max)
                            {
                                max = matrix[k, n];
                                maxIndex = k;
                            }
                        }
                    }

                    if (maxIndex != -1)
                    {
                        string Source = DTDTree1[maxIndex][0] + " (" + DTDTree1[maxIndex][6] + ")";
                        string Target = DTDTree2[n][0] + " (" + DTDTree2[n][6] + ")";

                        XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                        Console.WriteLine(DTDTree1[maxIndex][0] + "---" + DTDTree2[n][0] + "---" + max);
                        Mapping21.Add(MapObj);
                    }
                }

                //find intersection
                Console.WriteLine("Mappings");
                for (int k = 0; k < Mapping12.Count; k++)
                {
                    for (int n = 0; n < Mapping21.Count; n++)
                    {
                        if (((XClustMappingObject)Mapping12[k]).Source == ((XClustMappingObject)Mapping21[n]).Source && ((XClustMappingObject)Mapping12[k]).Destination == ((XClustMappingObject)Mapping21[n]).Destination)
                        {
                            Mapping.Add(Mapping12[k]);
                            Mapping.Add(Mapping21[n]);
                            // Only one line is listed per mutual pair, although two entries go
                            // into Mapping.
                            ListBox1.Items.Add("  '" + ((XClustMappingObject)Mapping12[k]).Source + "' --- '" + ((XClustMappingObject)Mapping12[k]).Destination + "' --- with similarity score = " + Math.Round(((XClustMappingObject)Mapping12[k]).SimilarityScore, 6));

                            Console.WriteLine(((XClustMappingObject)Mapping12[k]).Source + "--" + ((XClustMappingObject)Mapping12[k]).Destination + "---" + ((XClustMappingObject)Mapping12[k]).SimilarityScore);

                            Console.WriteLine(((XClustMappingObject)Mapping21[n]).Source + "--" + ((XClustMappingObject)Mapping21[n]).Destination + "---" + ((XClustMappingObject)Mapping21[n]).SimilarityScore);

                            ((XClustMappingObject)Mapping21[n]).Source = "";
                            ((XClustMappingObject)Mapping21[n]).Destination = "";
                            break;
                        }
                    }
                    Console.WriteLine("");
                }
            }

            ListBox1.Items.Add("");

            if (CombinationStrategy == "Ave")
            {
                overallSimilarity = 0;
                Console.WriteLine("Final Mappings ");
                foreach (XClustMappingObject mapObj in Mapping)
                {
                    overallSimilarity += mapObj.SimilarityScore;
                    Console.WriteLine(mapObj.Source + " --- " + mapObj.Destination + "---" + mapObj.SimilarityScore);
                }

                overallSimilarity = overallSimilarity / (DTDTree1.Length + DTDTree2.Length);
                ListBox1.Items.Add("Overall similarity (Ave)= " + Math.Round(overallSimilarity, 6));

            }
            else
            {
                // The count form is labelled Dice. In intersection mode each mutual pair adds two
                // entries, giving 2 × pairs / (rows1 + rows2).
                overallSimilarity = Convert.ToDouble(Mapping.Count) / (DTDTree1.Length + DTDTree2.Length);
                ListBox1.Items.Add("Overall similarity (Dice)= " + Math.Round(overallSimilarity, 6));
            }
            Console.WriteLine("Overall Similarity= " + overallSimilarity);

            return overallSimilarity;
        }

        /// <summary>
        /// Combines up to five matchers for one row pair, selected by Weights[0] to Weights[4]:
        /// name, name with type, path, leaves and children. A matcher with weight 0 is not run at
        /// all. The weighted sum is returned unless AggregationStrategy is Max, Ave or Min, which
        /// replace it with the largest, mean or smallest score that ran. Example: weights 0.5, 0,
        /// 0.5, 0, 0 with name 0.8 and path 0.4 give 0.6 as weighted sum or Ave, 0.8 with Max and
        /// 0.4 with Min.
        /// </summary>
        private static double COMAElementSimilarity(string[] Element1, string[][] DTDTree1, string[] Element2, string[][] DTDTree2, string AggregationStrategy, string NameAggregationStrategy, string NameCombinationStrategy, string NameTypeAggregationStrategy, string NamePathCombinationStrategy, string LeavesCombinationStrategy, string ChildrenCombinationStrategy, double[] Weights, double[] NameWeights, double[] NameTypeWeights, int NGramTokenSize)
        {
            double similarity = 0;
            double Name_Weight, NameType_Weight, NamePath_Weight, Leaves_Weight, Children_Weight;

            Name_Weight = Weights[0];
            NameType_Weight = Weights[1];
            NamePath_Weight = Weights[2];
            Leaves_Weight = Weights[3];
            Children_Weight = Weights[4];            

            // Collects only the scores actually computed, in matcher order, for the Max, Ave and
            // Min strategies.
            ArrayList SimilarityList = new ArrayList();
            if (Name_Weight != 0)
            {
                double res = NameMatcher(Element1[0], Element2[0], NameAggregationStrategy, NameCombinationStrategy, NameWeights, NGramTokenSize);
                SimilarityList.Add(res);
                Console.WriteLine("Name " + res);
                similarity += Name_Weight * res;                
            }

            if (NameType_Weight != 0)
            {
                // Column 3 of each row serves as the type.
                double res = NameTypeMatcher(Element1[0], Element1[3], Element2[0], Element2[3], NameAggregationStrategy, NameCombinationStrategy, NameTypeAggregationStrategy, NameWeights, NameTypeWeights, NGramTokenSize);
                SimilarityList.Add(res);
                Console.WriteLine("NameType " + res);
                similarity += NameType_Weight * res;
            }

            if (NamePath_Weight != 0)
            {
                // The path matcher reads each row's column 6 and name.
                double res = NamePathMatcher(Element1, Element2, NameAggregationStrategy, NameCombinationStrategy, NamePathCombinationStrategy, NameWeights, NGramTokenSize);
                SimilarityList.Add(res);
                Console.WriteLine("NamePath " + res);
                similarity += NamePath_Weight * res;
            }

            if (Leaves_Weight != 0)
            {
                // Leaves come from column 8, which only rows returned by LeafNodeIdentification
                // have.
                double res = LeavesMatcher(Element1, Element2, NameAggregationStrategy, NameCombinationStrategy, NameTypeAggregationStrategy, LeavesCombinationStrategy, NameWeights, NameTypeWeights, NGramTokenSize);
                SimilarityList.Add(res);
                Console.WriteLine(" - Leaves " + res);
                similarity += Leaves_Weight * res;
            }

            if (Children_Weight != 0)
            {
                // The whole trees are passed so that child rows can be looked up by name and path.
                double res = ChildrenMatcher(Element1, DTDTree1, Element2, DTDTree2, NameAggregationStrategy, NameCombinationStrategy, NameTypeAggregationStrategy, ChildrenCombinationStrategy, NameWeights, NameTypeWeights, NGramTokenSize);
                SimilarityList.Add(res);
                Console.WriteLine(" - Children " + res);
                similarity += Children_Weight * res;
            }

            #region COMAStrategy
            // Each named strategy reads SimilarityList[0]. With one of them set, at least one
            // weight must be non-zero, or the empty list throws ArgumentOutOfRangeException.
            if (AggregationStrategy == "Max")
            {
                similarity = Convert.ToDouble(SimilarityList[0]);
                if (SimilarityList.Count > 1)
                {
                    for (int i = 1; i < SimilarityList.Count; i++)
                    {
                        if (similarity < Convert.ToDouble(SimilarityList[i]))
                        {
                            similarity = Convert.ToDouble(SimilarityList[i]);
                        }
                    }
                }
            }
            else if (AggregationStrategy == "Ave")
            {
                similarity = Convert.ToDouble(SimilarityList[0]);
                if (SimilarityList.Count > 1)
                {
                    for (int i = 1; i < SimilarityList.Count; i++)
                    {
                        similarity = similarity + Convert.ToDouble(SimilarityList[i]);
                    }
                }
                // The mean is taken over the matchers that ran, not over all five.
                similarity = similarity / SimilarityList.Count;
            }
            else if (AggregationStrategy == "Min")
            {
                similarity = Convert.ToDouble(SimilarityList[0]);
                if (SimilarityList.Count > 1)
                {
                    for (int i = 1; i < SimilarityList.Count; i++)
                    {
                        if (similarity > Convert.ToDouble(SimilarityList[i]))
                        {
                            similarity = Convert.ToDouble(SimilarityList[i]);
                        }
                    }
                }
            }
            #endregion

            Console.WriteLine("**************** ELEMENT Similarity(" + Element1[0] + ", " + Element2[0] + ") = " + similarity);
            return similarity;
        }

        /// <summary>
        /// Scores two names by splitting them into tokens, scoring every token pair with
        /// NameMatcherCore and keeping pairs that are each other's best match. The result is the
        /// summed kept scores ("Ave") or the kept-entry count over the total token count, with each
        /// mutual pair added twice. Example: BookTitle against Title, with Title-Title at 1 and
        /// Book-Title at 0.2, keeps only Title-Title and gives 2/3 under either strategy.
        /// </summary>
        private static double NameMatcher(string s1, string s2, string AggregationStrategy, string CombinationStrategy, double[] Weights, int NGramTokenSize)
        {
            ArrayList TokenList1 = Tokenization(s1);
            ArrayList TokenList2 = Tokenization(s2);

            double similarity;

            // Tokenization never returns an empty list, so the denominator below is at least 2.
            double[,] matrix = new double[TokenList1.Count, TokenList2.Count];
            ArrayList Mapping1 = new ArrayList();
            ArrayList Mapping2 = new ArrayList();
            ArrayList Mapping = new ArrayList();
            

          Console.WriteLine("");
            for (int k = 0; k < TokenList1.Count; k++)
            {
                Console.WriteLine(TokenList1[k].ToString() + ":    ");
                for (int n = 0; n < TokenList2.Count; n++)
                {
                    matrix[k, n] = NameMatcherCore(TokenList1[k].ToString(), TokenList2[n].ToString(), AggregationStrategy, Weights, NGramTokenSize);
                  Console.Write("Sim(" + TokenList1[k].ToString() + ", " + TokenList2[n].ToString() + ")= " + matrix[k, n] + "    ");
                }
              Console.WriteLine("");
            }

            // Finds the best partner in the second name for each token of the first; the strict >
            // keeps the first one on ties.
            for (int k = 0; k < TokenList1.Count; k++)
            {
                double max = -1; int maxIndex = -1;
                for (int n = 0; n < TokenList2.Count; n++)
                {
                    if (matrix[k, n] != -1)
                    {
                        if (matrix[k, n] > max)
                        {
                            max = matrix[k, n];
                            maxIndex = n;
                        }
                    }
                }

                if (maxIndex != -1)
                {
                    string Source = TokenList1[k].ToString();
                    string Target = TokenList2[maxIndex].ToString();
                    XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                    Mapping1.Add(MapObj);
                }
            }

            // Finds the best partner in the first name for each token of the second, reading the
            // same matrix with indexes swapped.
            for (int k = 0; k < TokenList2.Count; k++)
            {
                double max = -1; int maxIndex = -1;
                for (int n = 0; n < TokenList1.Count; n++)
                {
                    if (matrix[n, k] != -1)
                    {
                        if (matrix[n, k] > max)
                        {
                            max = matrix[n, k];
                            maxIndex = n;
                        }
                    }
                }

                if (maxIndex != -1)
                {
                    string Source = TokenList1[maxIndex].ToString();
                    string Target = TokenList2[k].ToString();
                    XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                    Mapping2.Add(MapObj);
                }
            }

            // A reverse entry that matches is blanked, so it is used at most once.
            for (int k = 0; k < Mapping1.Count; k++)
            {
                for (int n = 0; n < Mapping2.Count; n++)
                {
                    if (((XClustMappingObject)Mapping1[k]).Source == ((XClustMappingObject)Mapping2[n]).Source && ((XClustMappingObject)Mapping1[k]).Destination == ((XClustMappingObject)Mapping2[n]).Destination)
                    {
                        Mapping.Add(Mapping1[k]);
                        Mapping.Add(Mapping2[n]);
                        ((XClustMappingObject)Mapping2[n]).Source = "";
                        ((XClustMappingObject)Mapping2[n]).Destination = "";
                        break;
                    }
                }
              Console.WriteLine("");
            }

            // Any strategy other than "Ave" counts the kept entries instead of summing their
            // scores.
            if (CombinationStrategy == "Ave")
            {
                double overallSimilarity = 0;
              Console.WriteLine("Mappings ");
                foreach (XClustMappingObject mapObj in Mapping)
                {
                    overallSimilarity += mapObj.SimilarityScore;
                  Console.WriteLine(mapObj.Source + " --- " + mapObj.Destination + "---" + mapObj.SimilarityScore);
                }

                similarity = overallSimilarity / (TokenList1.Count + TokenList2.Count);
              Console.WriteLine("Name Similarity= " + similarity);
            }
            else
            {
                similarity = Convert.ToDouble(Mapping.Count) / (TokenList1.Count + TokenList2.Count);
              Console.WriteLine("Name Similarity= " + similarity);
            }

            return similarity;
        }

        /// <summary>
        /// Scores two tokens with up to three ClassMatchers matchers chosen by Weights[0] to
        /// Weights[2]: edit distance, n-grams of size NGramTokenSize, and synonym or hypernym
        /// lookup. Zero-weight matchers are skipped. The weighted sum is returned unless
        /// AggregationStrategy is Max, Ave or Min, which replace it with the largest, mean or
        /// smallest score that ran; those strategies need at least one non-zero weight.
        /// </summary>
        private static double NameMatcherCore(string s1, string s2, string AggregationStrategy, double[] Weights, int NGramTokenSize)
        {
            double similarity = 0;

            double StringED_Weight;
            double NGram_Weight;
            double SynHype_Weight;

            StringED_Weight = Weights[0];
            NGram_Weight = Weights[1];
            SynHype_Weight = Weights[2];

            ArrayList SimilarityList = new ArrayList();

            if (StringED_Weight != 0)
            {
                double SimStringED = ClassMatchers.StringED(s1, s2);
                SimilarityList.Add(SimStringED);
              Console.WriteLine("SimStringED " + SimStringED);
                similarity += StringED_Weight * SimStringED;
            }

            if (NGram_Weight != 0)
            {
                // NGramTokenSize is passed straight through from the top-level call.
                double SimNGram = ClassMatchers.NGramMatcher(s1, s2, NGramTokenSize);
                SimilarityList.Add(SimNGram);
              Console.WriteLine("SimNGram " + SimNGram);
                similarity += NGram_Weight * SimNGram;
            }

            if (SynHype_Weight != 0)
            {
                double SimSynHype = ClassMatchers.SynonymHypernymyMatcher(s1, s2);
                SimilarityList.Add(SimSynHype);
              Console.WriteLine("SimSynHyper " + SimSynHype);
                similarity += SynHype_Weight * SimSynHype;
            }

            #region COMAStrategy
            if (AggregationStrategy == "Max")
            {
                similarity = Convert.ToDouble(SimilarityList[0]);
                if (SimilarityList.Count > 1)
                {
                    for (int i = 1; i < SimilarityList.Count; i++)
                    {
                        if (similarity < Convert.ToDouble(SimilarityList[i]))
                        {
                            similarity = Convert.ToDouble(SimilarityList[i]);
                        }
                    }
                }
            }
            else if (AggregationStrategy == "Ave")
            {
                similarity = Convert.ToDouble(SimilarityList[0]);
                if (SimilarityList.Count > 1)
                {
                    for (int i = 1; i < SimilarityList.Count; i++)
                    {
                        similarity = similarity + Convert.ToDouble(SimilarityList[i]);
                    }
                }
                similarity = similarity / SimilarityList.Count;
            }
            else if (AggregationStrategy == "Min")
            {
                similarity = Convert.ToDouble(SimilarityList[0]);
                if (SimilarityList.Count > 1)
                {
                    for (int i = 1; i < SimilarityList.Count; i++)
                    {
                        if (similarity > Convert.ToDouble(SimilarityList[i]))
                        {
                            similarity = Convert.ToDouble(SimilarityList[i]);
                        }
                    }
                }
            }
            #endregion

          Console.WriteLine("Similarity = " + similarity);
            return similarity;
        }

        /// <summary>
        /// Scores a name and data type pair. Weights[0] weights NameMatcher on the names, and
        /// Weights[1] weights ClassMatchers.DataTypeMatcher on the types, aggregated as in the
        /// other matchers. AggregationStrategy here receives the caller's name-type strategy, while
        /// NameAggregationStrategy and NameWeights pass on to the token-level scores.
        /// </summary>
        private static double NameTypeMatcher(string Name1, string Type1, string Name2, string Type2, string NameAggregationStrategy, string NameCombinationStrategy, string AggregationStrategy, double[] NameWeights, double[] Weights, int NGramTokenSize)
        {
            double similarity = 0;
            
            double Name_Weight;
            double DataType_Weight;

            Name_Weight = Weights[0];
            DataType_Weight = Weights[1];

            ArrayList SimilarityList = new ArrayList();

            if (Name_Weight != 0)
            {
                double SimName = NameMatcher(Name1, Name2, NameAggregationStrategy, NameCombinationStrategy, NameWeights, NGramTokenSize);
                SimilarityList.Add(SimName);
              Console.WriteLine("Name " + SimName);
                similarity += Name_Weight * SimName;
            }

            if (DataType_Weight != 0)
            {
                // Types are passed as given. Element rows supply column 3, such as #PCDATA, while
                // LeavesMatcher supplies the bracketed form, such as (#PCDATA).
                double SimType = ClassMatchers.DataTypeMatcher(Type1, Type2);
                SimilarityList.Add(SimType);
              Console.WriteLine("DataType " + SimType);
                similarity += DataType_Weight * SimType;
            }

            #region COMAStrategy
            if (AggregationStrategy == "Max")
            {
                similarity = Convert.ToDouble(SimilarityList[0]);
                if (SimilarityList.Count > 1)
                {
                    for (int i = 1; i < SimilarityList.Count; i++)
                    {
                        if (similarity < Convert.ToDouble(SimilarityList[i]))
                        {
                            similarity = Convert.ToDouble(SimilarityList[i]);
                        }
                    }
                }
            }
            else if (AggregationStrategy == "Ave")
            {
                similarity = Convert.ToDouble(SimilarityList[0]);
                if (SimilarityList.Count > 1)
                {
                    for (int i = 1; i < SimilarityList.Count; i++)
                    {
                        similarity = similarity + Convert.ToDouble(SimilarityList[i]);
                    }
                }
                similarity = similarity / SimilarityList.Count;
            }
            else if (AggregationStrategy == "Min")
            {
                similarity = Convert.ToDouble(SimilarityList[0]);
                if (SimilarityList.Count > 1)
                {
                    for (int i = 1; i < SimilarityList.Count; i++)
                    {
                        if (similarity > Convert.ToDouble(SimilarityList[i]))
                        {
                            similarity = Convert.ToDouble(SimilarityList[i]);
                        }
                    }
                }
            }
            #endregion

          Console.WriteLine("Similarity = " + similarity);
            return similarity;
        }

        /// <summary>
        /// Compares the chains of names from the root down to each element. Each row's path plus
        /// its own name is split into names, and every name pair is scored with NameMatcher. Mutual
        /// best pairs are kept and combined over the total name count as in NameMatcher. Example:
        /// path "lib,book*," for title gives lib, book and title.
        /// </summary>
        private static double NamePathMatcher(string[] Element1, string[] Element2, string NameAggregationStrategy, string NameCombinationStrategy, string CombinationStrategy, double[] NameWeights, int NGramTokenSize)
        {
            // Appending the element's own name makes the element itself part of the chain it is
            // matched on.
            string[] Path1 = GeneratePath(Element1[6] + Element1[0] + ",");
            string[] Path2 = GeneratePath(Element2[6] + Element2[0] + ",");

            double similarity;
            ArrayList Mapping1 = new ArrayList();
            ArrayList Mapping2 = new ArrayList();
            ArrayList Mapping = new ArrayList();

            double[,] matrix = new double[Path1.Length, Path2.Length];
            for (int k = 0; k < Path1.Length; k++)
            {
                for (int n = 0; n < Path2.Length; n++)
                {
                    matrix[k, n] = NameMatcher(Path1[k], Path2[n], NameAggregationStrategy, NameCombinationStrategy, NameWeights, NGramTokenSize);
                }
            }
            
            Console.WriteLine("Mappings 12");
            for (int k = 0; k < Path1.Length; k++)
            {
                double max = -1; int maxIndex = -1;
                for (int n = 0; n < Path2.Length; n++)
                {
                    if (matrix[k, n] != -1)
                    {
                        if (matrix[k, n] > max)
                        {
                            max = matrix[k, n];
                            maxIndex = n;
                        }
                    }
                }

                if (maxIndex != -1)
                {
                    string Source = Path1[k];
                    string Target = Path2[maxIndex];
                    XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                    Console.WriteLine(Path1[k] + "---" + Path2[maxIndex] + "---" + max);
                    Mapping1.Add(MapObj);
                }
            }

            Console.WriteLine("Mappings 21");
            for (int n = 0; n < Path2.Length; n++)
            {
                double max = -1; int maxIndex = -1;
                for (int k = 0; k < Path1.Length; k++)
                {
                    if (matrix[k, n] != -1)
                    {
                        if (matrix[k, n] > max)
                        {
                            max = matrix[k, n];
                            maxIndex = k;
                        }
                    }
                }

                if (maxIndex != -1)
                {
                    string Source = Path1[maxIndex];
                    string Target = Path2[n];
                    XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                    Console.WriteLine(Path1[maxIndex] + "---" + Path2[n] + "---" + max);

                    Mapping2.Add(MapObj);
                }
            }

            for (int k = 0; k < Mapping1.Count; k++)
            {
                for (int n = 0; n < Mapping2.Count; n++)
                {
                    if (((XClustMappingObject)Mapping1[k]).Source == ((XClustMappingObject)Mapping2[n]).Source && ((XClustMappingObject)Mapping1[k]).Destination == ((XClustMappingObject)Mapping2[n]).Destination)
                    {
                        Mapping.Add(Mapping1[k]);
                        Mapping.Add(Mapping2[n]);
                        ((XClustMappingObject)Mapping2[n]).Source = "";
                        ((XClustMappingObject)Mapping2[n]).Destination = "";
                        break;
                    }
                }
                Console.WriteLine("");
            }

            // Three names per side that each match one another with score 1 keep six entries and
            // give 6/6 = 1.
            if (CombinationStrategy == "Ave")
            {
                double overallSimilarity = 0;
                Console.WriteLine("Path mappings ");
                foreach (XClustMappingObject mapObj in Mapping)
                {
                    overallSimilarity += mapObj.SimilarityScore;
                    Console.WriteLine(mapObj.Source + " --- " + mapObj.Destination + "---" + mapObj.SimilarityScore);
                }

                similarity = overallSimilarity / (Path1.Length + Path2.Length);
                Console.WriteLine("Path Similarity= " + similarity);
            }
            else
            {
                similarity = Convert.ToDouble(Mapping.Count) / (Path1.Length + Path2.Length);
                Console.WriteLine("Path Similarity= " + similarity);
            }

            return similarity;
        }

        /// <summary>
        /// Compares two rows by their leaf lists in column 8. When both are non-empty, each list is
        /// split into name and type pairs and every leaf pair is scored with NameTypeMatcher.
        /// Mutual best pairs are combined over the total leaf count. Two empty lists score 1 and
        /// one empty list scores 0, so two leaf rows, whose column 8 stays empty, count as fully
        /// alike here.
        /// </summary>
        private static double LeavesMatcher(string[] Element1, string[] Element2, string NameAggregationStrategy, string NameCombinationStrategy, string NameTypeAggregationStrategy, string CombinationStrategy, double[] NameWeights, double[] NameTypeWeights, int NGramTokenSize)
        {
            Console.WriteLine("Leaves start");
            double similarity;
            string Leaves1 = Element1[8];
            string Leaves2 = Element2[8];

            if (Leaves1 != "" && Leaves2 != "")
            {
                string[][] DescVec1 = LeafVectorIdentification(Leaves1);//find NameType vector
                string[][] DescVec2 = LeafVectorIdentification(Leaves2);
                double[,] matrix = new double[DescVec1.Length, DescVec2.Length];
                for (int k = 0; k < DescVec1.Length; k++)
                {
                    for (int n = 0; n < DescVec2.Length; n++)
                    {
                        // Leaf types keep their brackets, as LeafVectorIdentification returns
                        // them.
                        matrix[k, n] = NameTypeMatcher(DescVec1[k][0], DescVec1[k][1], DescVec2[n][0], DescVec2[n][1], NameAggregationStrategy, NameCombinationStrategy, NameTypeAggregationStrategy, NameWeights, NameTypeWeights, NGramTokenSize);
                    }
                }

                ArrayList Mapping1 = new ArrayList();
                ArrayList Mapping2 = new ArrayList();
                ArrayList Mapping = new ArrayList();
                                
                Console.WriteLine("Mappings 12");
                for (int k = 0; k < DescVec1.Length; k++)
                {
                    double max = -1; int maxIndex = -1;
                    for (int n = 0; n < DescVec2.Length; n++)
                    {
                        if (matrix[k, n] != -1)
                        {
                            if (matrix[k, n] > max)
                            {
                                max = matrix[k, n];
                                maxIndex = n;
                            }
                        }
                    }

                    if (maxIndex != -1)
                    {
                        string Source = DescVec1[k][0];
                        string Target = DescVec2[maxIndex][0];
                        XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                        Console.WriteLine(DescVec1[k][0] + "---" + DescVec2[maxIndex][0] + "---" + max);
                        Mapping1.Add(MapObj);
                    }
                }

              Console.WriteLine("Mappings 21");
                for (int n = 0; n < DescVec2.Length; n++)
                {
                    double max = -1; int maxIndex = -1;
                    for (int k = 0; k < DescVec1.Length; k++)
                    {
                        if (matrix[k, n] != -1)
                        {
                            if (matrix[k, n] > max)
                            {
                                max = matrix[k, n];
                                maxIndex = k;
                            }
                        }
                    }

                    if (maxIndex != -1)
                    {
                        string Source = DescVec1[maxIndex][0];
                        string Target = DescVec2[n][0];
                        XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                      Console.WriteLine(DescVec1[maxIndex][0] + "---" + DescVec2[n][0] + "---" + max);

                        Mapping2.Add(MapObj);
                    }
                }

                //find intersection
              Console.WriteLine("Mappings");
                for (int k = 0; k < Mapping1.Count; k++)
                {
                    for (int n = 0; n < Mapping2.Count; n++)
                    {
                        if (((XClustMappingObject)Mapping1[k]).Source == ((XClustMappingObject)Mapping2[n]).Source && ((XClustMappingObject)Mapping1[k]).Destination == ((XClustMappingObject)Mapping2[n]).Destination)
                        {
                            Mapping.Add(Mapping1[k]);
                            Mapping.Add(Mapping2[n]);
                          Console.WriteLine(((XClustMappingObject)Mapping1[k]).Source + "--" + ((XClustMappingObject)Mapping1[k]).Destination + "---" + ((XClustMappingObject)Mapping1[k]).SimilarityScore);
                          Console.WriteLine(((XClustMappingObject)Mapping2[n]).Source + "--" + ((XClustMappingObject)Mapping2[n]).Destination + "---" + ((XClustMappingObject)Mapping2[n]).SimilarityScore);

                            ((XClustMappingObject)Mapping2[n]).Source = "";
                            ((XClustMappingObject)Mapping2[n]).Destination = "";
                            break;
                        }
                    }
                  Console.WriteLine("");
                }

                if (CombinationStrategy == "Ave")
                {
                    double overallSimilarity = 0;
                  Console.WriteLine("Leaf mappings ");
                    foreach (XClustMappingObject mapObj in Mapping)
                    {
                        overallSimilarity += mapObj.SimilarityScore;
                      Console.WriteLine(mapObj.Source + " --- " + mapObj.Destination + "---" + mapObj.SimilarityScore);
                    }

                    similarity = overallSimilarity / (DescVec1.Length + DescVec2.Length);
                }
                else
                {
                    similarity = Convert.ToDouble(Mapping.Count) / (DescVec1.Length + DescVec2.Length);
                }
            }
            else if (Leaves1 == Leaves2)
            {
                // Reached only when at least one list is empty, so equality means both are empty.
                similarity = 1;
            }
            else
            {
                // Exactly one of the two lists is empty.
                similarity = 0;
            }

            Console.WriteLine("Leaf Similarity= " + similarity);
            return similarity;
        }

        /// <summary>
        /// Compares two rows by their direct children in column 7, recursing down the trees. Each
        /// child name is looked up to its full row. Child pairs that are both leaves are scored
        /// with NameTypeMatcher on name and column 3, and any other pair by calling this method on
        /// the two child rows. Mutual best pairs are combined over the total child count. A leaf
        /// child against an inner child reaches a call with one empty list and scores 0.
        /// </summary>
        private static double ChildrenMatcher(string[] Element1, string[][] DTDTree1, string[] Element2, string[][] DTDTree2, string NameAggregationStrategy, string NameCombinationStrategy, string NameTypeAggregationStrategy, string CombinationStrategy, double[] NameWeights, double[] NameTypeWeights, int NGramTokenSize)
        {
            Console.WriteLine("Children start");
            double similarity;
            string Children1 = Element1[7];
            string Children2 = Element2[7];
            Console.WriteLine("Element1: " + Element1[0] + " - Children: " + Children1 + " ---- Element2: " + Element2[0] + " - Children: " + Children2);
            if (Children1 != "" && Children2 != "")
            {
                // Names come from column 7 with the parameter markers added by
                // LeafNodeIdentification removed.
                string[] Node1Children = ChildrenVectorIdentification(Children1);
                string[] Node2Children = ChildrenVectorIdentification(Children2);
                // Each slot becomes a nine-cell row, which stays all null if no row matches the
                // name and path.
                string[][] ChildrenNode1 = new string[Node1Children.Length][];
                string[][] ChildrenNode2 = new string[Node2Children.Length][];

                Console.WriteLine("");
                for (int k = 0; k < Node1Children.Length; k++)
                {
                    ChildrenNode1[k] = new string[9];
                    for (int n = 0; n < DTDTree1.Length; n++)
                    {
                        // Takes the row with this name whose path is this node's path followed
                        // by this node, so a name that occurs more than once, as in a recursive
                        // grammar, gives the child under this node and not an ancestor.
                        if (Node1Children[k] == DTDTree1[n][0] && DTDTree1[n][6] == Element1[6] + Element1[0] + Element1[2] + ",")
                        {
                            for (int s=0;s<9;s++)
                            {
                                ChildrenNode1[k][s] = DTDTree1[n][s];
                            }
                            Console.WriteLine("Ele1' " + ChildrenNode1[k][0] + " children: " + ChildrenNode1[k][7]);
                            break;
                        }
                    }

                    Console.WriteLine("");
                }

                for (int k = 0; k < Node2Children.Length; k++)
                {
                    ChildrenNode2[k] = new string[9];
                    for (int n = 0; n < DTDTree2.Length; n++)
                    {
                        // Uses the same lookup in tree 2: a matching name and a path equal to this
                        // node's path plus its name and parameter.
                        if (Node2Children[k] == DTDTree2[n][0] && DTDTree2[n][6] == Element2[6] + Element2[0] + Element2[2] + ",")
                        {
                            for (int s = 0; s < 9; s++)
                            {
                                ChildrenNode2[k][s] = DTDTree2[n][s];
                            }
                            Console.WriteLine("Ele2 " + DTDTree2[n][0]);
                            Console.WriteLine("Ele2' " + ChildrenNode2[k][0] + " children: " + ChildrenNode2[k][7]);
                            break;
                        }
                    }

                    Console.WriteLine("");
                }

                double[,] matrix = new double[Node1Children.Length, Node2Children.Length];
                for (int k = 0; k < Node1Children.Length; k++)
                {
                    for (int n = 0; n < Node2Children.Length; n++)
                    {
                        // A pair whose children both lack a child list is compared by name and
                        // type, the only place where this recursion yields a name-type score.
                        if (ChildrenNode1[k][7] == "" && ChildrenNode2[n][7] == "")
                        {
                            matrix[k, n] = NameTypeMatcher(ChildrenNode1[k][0], ChildrenNode1[k][3], ChildrenNode2[n][0], ChildrenNode2[n][3], NameAggregationStrategy, NameCombinationStrategy, NameTypeAggregationStrategy, NameWeights, NameTypeWeights, NGramTokenSize);
                        }
                        else
                        {
                            Console.WriteLine("Iteration ***************************");
                            // Each call goes one level deeper in both trees and stops once either
                            // side reaches a row without children, since that call returns 1 or 0
                            // directly.
                            matrix[k, n] = ChildrenMatcher(ChildrenNode1[k], DTDTree1, ChildrenNode2[n], DTDTree2, NameAggregationStrategy, NameCombinationStrategy, NameTypeAggregationStrategy, CombinationStrategy, NameWeights, NameTypeWeights, NGramTokenSize);
                        }
                    }
                }

                ArrayList Mapping12 = new ArrayList();
                ArrayList Mapping21 = new ArrayList();
                ArrayList Mapping = new ArrayList();

                Console.WriteLine("Mappings 12");
                for (int k = 0; k < Node1Children.Length; k++)
                {
                    double max = -1; int maxIndex = -1;
                    for (int n = 0; n < Node2Children.Length; n++)
                    {
                        if (matrix[k, n] != -1)
                        {
                            if (matrix[k, n] > max)
                            {
                                max = matrix[k, n];
                                maxIndex = n;
                            }
                        }
                    }

                    if (maxIndex != -1)
                    {
                        // Mappings here are keyed by child name only.
                        string Source = Node1Children[k];
                        string Target = Node2Children[maxIndex];
                        XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                        Console.WriteLine(Node1Children[k][0] + "---" + Node2Children[maxIndex][0] + "---" + max);

                        Mapping12.Add(MapObj);
                    }
                }

                Console.WriteLine("Mappings 21");
                for (int n = 0; n < Node2Children.Length; n++)
                {
                    double max = -1; int maxIndex = -1;
                    for (int k = 0; k < Node1Children.Length; k++)
                    {
                        if (matrix[k, n] != -1)
                        {
                            if (matrix[k, n] > max)
                            {
                                max = matrix[k, n];
                                maxIndex = k;
                            }
                        }
                    }

                    if (maxIndex != -1)
                    {
                        string Source = Node1Children[maxIndex];
                        string Target = Node2Children[n];
                        XClustMappingObject MapObj = new XClustMappingObject(Source, Target, max);
                        Console.WriteLine(Node1Children[maxIndex][0] + "---" + Node2Children[n][0] + "---" + max);

                        Mapping21.Add(MapObj);
                    }
                }

                //find intersection
              Console.WriteLine("Mappings");
               
                // As in the other matchers, each mutual pair adds two entries, and the reverse
                // entry is blanked after use.
                for (int mp12 = 0; mp12 < Mapping12.Count; mp12++)
                {
                    for (int mp21 = 0; mp21 < Mapping21.Count; mp21++)
                    {
                        if (((XClustMappingObject)Mapping12[mp12]).Source == ((XClustMappingObject)Mapping21[mp21]).Source && ((XClustMappingObject)Mapping12[mp12]).Destination == ((XClustMappingObject)Mapping21[mp21]).Destination)
                        {
                            Mapping.Add(Mapping12[mp12]);
                            Mapping.Add(Mapping21[mp21]);
                          Console.WriteLine(((XClustMappingObject)Mapping12[mp12]).Source + "--" + ((XClustMappingObject)Mapping12[mp12]).Destination + "---" + ((XClustMappingObject)Mapping12[mp12]).SimilarityScore);
                          Console.WriteLine(((XClustMappingObject)Mapping21[mp21]).Source + "--" + ((XClustMappingObject)Mapping21[mp21]).Destination + "---" + ((XClustMappingObject)Mapping21[mp21]).SimilarityScore);

                            ((XClustMappingObject)Mapping21[mp21]).Source = "";
                            ((XClustMappingObject)Mapping21[mp21]).Destination = "";
                            break;
                        }
                    }
                  Console.WriteLine("");
                }

                if (CombinationStrategy == "Ave")
                {
                    double overallSimilarity = 0;
                    Console.WriteLine("Leaf mappings ");
                    foreach (XClustMappingObject mapObj in Mapping)
                    {
                        overallSimilarity += mapObj.SimilarityScore;
                      Console.WriteLine(mapObj.Source + " --- " + mapObj.Destination + "---" + mapObj.SimilarityScore);
                    }

                    similarity = overallSimilarity / (Node1Children.Length + Node2Children.Length);
                }
                else
                {
                    // Example: children a, b against a, c, with only a-a mutual, give 2/4 = 0.5
                    // when counted.
                    similarity = Convert.ToDouble(Mapping.Count) / (Node1Children.Length + Node2Children.Length);
                }
            }
            else if (Children1 == Children2)
            {
                similarity = 1;
            }
            else
            {
                similarity = 0;
            }

            Console.WriteLine("Children Similarity= " + similarity);
            return similarity;
        }

        /// <summary>
        /// Extracts bare child names from a comma-separated list, dropping any ?, +, *, ! or :
        /// marker after a name. Example: "title,author+," gives title and author.
        /// </summary>
        private static string[] ChildrenVectorIdentification(string Children)
        {
            Regex rg = new Regex(@"[a-zA-Z-0-9_\-]+\??\+?\*?\!?\:?");
            MatchCollection matches = rg.Matches(Children);
            
            string[] ChildVector = new string[matches.Count];
            Regex rg1 = new Regex(@"[a-zA-Z0-9_\-]+");
            for (int j = 0; j < matches.Count; j++)
            {
                Match mt1 = rg1.Match(matches[j].Value);
                ChildVector[j] = mt1.Value;
            }

            Console.WriteLine("Generate vector");
            for (int j = 0; j < ChildVector.Length; j++)
            {
                Console.Write(" (" + ChildVector[j][0]);
            }
            
            return ChildVector;
        }

        /// <summary>
        /// Splits a leaf list into name and type pairs. Each comma-separated piece gives its first
        /// run of name characters and its first bracketed type, brackets included. Example:
        /// "title(#PCDATA),author+(#PCDATA)," gives title with (#PCDATA) and author with (#PCDATA).
        /// A piece without a bracketed type gets an empty type string.
        /// </summary>
        private static string[][] LeafVectorIdentification(string Leaves)
        {
            // Splitting on commas turns each entry written by LeafNodeIdentification, which ends
            // in a comma, into one piece.
            Regex rg = new Regex(@"[^\,]+");
            MatchCollection matches = rg.Matches(Leaves);
            
            string[][] DescendantVector = new string[matches.Count][];

            Console.WriteLine("jojojo " + matches.Count);
            for (int j = 0; j < matches.Count; j++)
            {
                Regex rg1 = new Regex(@"[a-zA-Z-0-9_\-]+");
                Match mt1 = rg1.Match(matches[j].Value);

                Regex rg2 = new Regex(@"\([a-zA-Z-0-9_\-\#]+\)");
                Match mt2 = rg2.Match(matches[j].Value);

                DescendantVector[j] = new string[2];
                DescendantVector[j][0] = mt1.Value;
                DescendantVector[j][1] = mt2.Value;
                Console.WriteLine(DescendantVector[j][0] + " " + DescendantVector[j][1]);
            }

            for (int j = 0; j < DescendantVector.Length; j++)
            {
                Console.WriteLine("Leaf: " + DescendantVector[j][0] + " - " + DescendantVector[j][1]);
            }

            return DescendantVector;
        }
    }
}
