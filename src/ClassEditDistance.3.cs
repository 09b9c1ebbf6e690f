/*
 * Measures how similar two XML, DTD or GML trees are, in three ways. SDS builds a vector space
 * whose dimensions are the distinct nodes of two subtrees, where MatcherParameters switches decide
 * which node fields must agree. It weights each dimension on each side by summed depth decay,
 * fills a missing dimension from its best-matching present one, and returns the cosine of the two
 * vectors. ContainedInRelation fills a dynamic-programming table of strings to decide whether one
 * node sequence can be embedded in another using only matches and insertions. The DCWSCosts
 * methods split documents into SubTreeObject lists through ClassSubTrees and give each entry an
 * edit cost; the DTD variant fills the shared static DTD_buffer before TOC_XGram writes recursive
 * costs into it.
 */
using System.Collections;
using System;
using System.Windows.Forms;

namespace XMLSimilarity
{
    public partial class ClassEditDistance
    {
        /*
         * ************************************************************************************************************************
         * ------------------------------------------------------------------------------------------------------------------------
         * Content of Interest for evaluating the similarity between non-conjunctive, 
         * metadata-aware XML trees (including GML schemas and GML instance documents), using the SDS membership 
         * function
         * ------------------------------------------------------------------------------------------------------------------------
         * ************************************************************************************************************************
         */

        static double WeightOfNodeInVector_GML(string[] GMLNode, ArrayList VSDimensions, double[] Vector, bool QueryNode)
        {
            // Returns the highest GMLDataQueryNodeSimilarity between GMLNode and any dimension
            // whose Vector entry is nonzero, multiplied by that entry, or 0 when no positive match
            // exists. For example, similarities 0.4 and 0.8 against dimensions weighted 0.5 and
            // 0.25 give 0.8 × 0.25 = 0.2.
            double MatchingMeasure;
            double max = 0;
            int index = 0;
            Console.WriteLine("Node being compared : " + GMLNode[0]);
            for (int i = 0; i < VSDimensions.Count; i++)
            {
                // Only dimensions that already carry weight on this side can lend it to the node;
                // zero entries are skipped.
                if (Vector[i] != 0)
                {
                    Console.WriteLine(" compared with " + ((String[])VSDimensions[i])[0]);
                    // QueryNode fixes the argument order, so GMLNode goes in the query position
                    // when true and in the data position otherwise.
                    if (QueryNode == true)
                        MatchingMeasure = ClassGMLQueryProcessing.GMLDataQueryNodeSimilarity(GMLNode, ((String[])VSDimensions[i]));
                    else 
                        MatchingMeasure = ClassGMLQueryProcessing.GMLDataQueryNodeSimilarity(((String[])VSDimensions[i]), GMLNode);
                    // The strict comparison keeps the earliest dimension on ties and never selects
                    // a zero or negative measure.
                    if (MatchingMeasure > max)
                    {
                        max = MatchingMeasure;
                        index = i;
                        Console.WriteLine("'" + GMLNode[0] + "' max sim with '" + ((String[])VSDimensions[i])[0] + "'");
                    }
                }
            }
            // With no positive match, index stays 0 and the method returns 0 whatever Vector[0]
            // holds.
            if (max != 0)
                max *= Vector[index];
            return max;
        }

        /// <summary>
        /// Each node is a string array: [0] is compared under MatcherParameters[0], [1] is parsed
        /// as a depth, and [2]..[5] are compared under MatcherParameters[1]..[4]. Nodes therefore
        /// need at least six entries and MatcherParameters at least five. The result is the cosine
        /// of two weight vectors built over the union of both subtrees' distinct nodes.
        /// </summary>
        public static double SDS(string[][] DTDSubTree1, int LevelSB1, string[][] DTDSubTree2, int LevelSB2, double[] MatcherParameters)
        {
            double[] VSDS1, VSDS2;
            ArrayList VSDimensions = new ArrayList();

            /* collecting unique dimensions from both DTD sub-trees */
            VSDimensions.Add(DTDSubTree1[0]);
            // The first node of subtree 1 becomes dimension 0 without any check, so DTDSubTree1
            // must be non-empty. Each later node is added only when no existing dimension matches
            // it.
            for (int i = 1; i < DTDSubTree1.Length; i++)
            {
                bool sameNodeExists = false;
                foreach (Object CurrentDim in VSDimensions)
                {
                    bool sameNode = true;
                    // Two nodes match when the names at [0] are equal (checked only if
                    // MatcherParameters[0] is nonzero) and every field [j+1] whose switch
                    // MatcherParameters[j] is nonzero is equal. With all switches zero, every node
                    // matches dimension 0, so the space has one dimension.
                    if (MatcherParameters[0] != 0 && ((String[])CurrentDim)[0] != DTDSubTree1[i][0])
                        sameNode = false;
                    else
                        for (int j = 1; j < 5; j++)
                        {
                            if (MatcherParameters[j] != 0 && ((String[])CurrentDim)[j + 1] != DTDSubTree1[i][j + 1])
                            {
                                sameNode = false;
                                break;
                            }
                        }
                    if (sameNode == true)
                    {
                        sameNodeExists = true;
                        break;
                    }
                }
                if (sameNodeExists == false)
                {
                    VSDimensions.Add(DTDSubTree1[i]);
                    Console.WriteLine(" -------------- Dimension added " + DTDSubTree1[i][0] + " -- " + DTDSubTree1[i][4]);
                }
            }
            // Subtree 2 starts at index 0 because the list is already non-empty; its nodes join
            // only if no dimension from either subtree matches them.
            for (int i = 0; i < DTDSubTree2.Length; i++)
            {
                bool sameNodeExists = false;
                foreach (Object CurrentDim in VSDimensions)
                {
                    bool sameNode = true;
                    if (MatcherParameters[0] != 0 && ((String[])CurrentDim)[0] != DTDSubTree2[i][0])
                        sameNode = false;
                    else
                        for (int j = 1; j < 5; j++)
                        {
                            if (MatcherParameters[j] != 0 && ((String[])CurrentDim)[j + 1] != DTDSubTree2[i][j + 1])
                            {
                                Console.WriteLine("***different*** " + ((String[])CurrentDim)[0] + "-" + ((String[])CurrentDim)[j + 1] + "@-- " + DTDSubTree2[i][0] + "-" + DTDSubTree2[i][j + 1]);
                                sameNode = false;
                                break;
                            }
                        }
                    Console.WriteLine("jimmmmy");
                    if (sameNode == true)
                    {
                        sameNodeExists = true;
                        break;
                    }
                }
                Console.WriteLine("jimmy2");
                if (sameNodeExists == false)
                {
                    VSDimensions.Add(DTDSubTree2[i]);
                    Console.WriteLine("----------------Dimension added " + DTDSubTree2[i][0] + " -- " + DTDSubTree2[i][4]);
                }
            }

            // For each dimension, every node in either subtree that matches it under the same rule
            // adds 1/(1+level), where level is the subtree's level plus the node's parsed depth
            // [1]. For example, LevelSB1 = 2 and depth "1" give level 3 and a contribution of
            // 0.25, so two such nodes give 0.5.
            VSDS1 = new double[VSDimensions.Count];
            VSDS2 = new double[VSDimensions.Count];
            for (int i = 0; i < VSDimensions.Count; i++)
            {
                VSDS1[i] = 0;
                VSDS2[i] = 0;

                /* querying sub-tree contributions to current node's weight */
                for (int j = 0; j < DTDSubTree1.Length; j++)
                {
                    bool sameNode = true;
                    if (MatcherParameters[0] != 0 && ((String[])VSDimensions[i])[0] != DTDSubTree1[j][0])
                        sameNode = false;
                    else
                        for (int k = 1; k < 5; k++)
                        {
                            if (MatcherParameters[k] != 0 && ((String[])VSDimensions[i])[k + 1] != DTDSubTree1[j][k + 1])
                            {
                                sameNode = false;
                                break;
                            }
                        }
                    if (sameNode == true)
                    {
                        double level = LevelSB1 + Convert.ToDouble(DTDSubTree1[j][1]);
                        VSDS1[i] += 1 / (1 + level);
                    }
                }

                /* result document's sub-tree contributions to current node's weight */
                for (int j = 0; j < DTDSubTree2.Length; j++)
                {
                    bool sameNode = true;
                    if (MatcherParameters[0] != 0 && ((String[])VSDimensions[i])[0] != DTDSubTree2[j][0])
                        sameNode = false;
                    else
                        for (int k = 1; k < 5; k++)
                        {
                            if (MatcherParameters[k] != 0 && ((String[])VSDimensions[i])[k + 1] != DTDSubTree2[j][k + 1])
                            {
                                sameNode = false;
                                break;
                            }
                        }
                    if (sameNode == true)
                    {
                        double level = LevelSB2 + Convert.ToDouble(DTDSubTree2[j][1]);
                        VSDS2[i] = VSDS2[i] + 1 / (1 + level);
                    }
                }
            }

            // A dimension absent from one side gets a substitute weight from
            // WeightOfDTDNodeInVector: its best DTDNodeSimilarity to a present dimension, times
            // that dimension's weight. The lookup reads VSDS1/VSDS2 rather than Weight1/Weight2,
            // so substitutes never feed one another.
            double[] Weight1 = new double[VSDimensions.Count];
            double[] Weight2 = new double[VSDimensions.Count];
            for (int i = 0; i < VSDimensions.Count; i++)
            {
                if (VSDS1[i] == 0)
                    Weight1[i] = WeightOfDTDNodeInVector((String[])VSDimensions[i], VSDimensions, VSDS1, MatcherParameters);
                else
                    Weight1[i] = VSDS1[i];

                if (VSDS2[i] == 0)
                    Weight2[i] = WeightOfDTDNodeInVector((String[])VSDimensions[i], VSDimensions, VSDS2, MatcherParameters);
                else
                    Weight2[i] = VSDS2[i];
            }

            // Cosine similarity. For example, Weight1 = (1, 0.5) and Weight2 = (0.5, 0.5) give
            // sprod 0.75, A 1.25, B 0.5 and √0.625 ≈ 0.7906, so SDS ≈ 0.9487.
            double sprod = 0; double A = 0; double B = 0;
            for (int i = 0; i < VSDimensions.Count; i++)
            {
                sprod = sprod + (Weight1[i] * Weight2[i]);
                A = A + Math.Pow(Weight1[i], 2);
                B = B + Math.Pow(Weight2[i], 2);
            }
            double SDS = sprod / (Math.Sqrt(A * B));
            Console.WriteLine("SDS " + SDS + " Produit scalaire: " + sprod + "denominateur " + Math.Sqrt(A * B));

            return SDS;
        }

        /* Variant producing output (Windows) */

        public static double SDS(string[][] DTDSubTree1, int LevelSB1, string[][] DTDSubTree2, int LevelSB2, double[] MatcherParameters, ListBox listBox1)
        {
            double[] VSDS1, VSDS2;
            ArrayList VSDimensions = new ArrayList();
            // Clears the list box so each call shows only its own result. The vector building and
            // weighting below are identical to the overload without a list box.
            listBox1.Items.Clear();

            /* collecting unique dimensions from both DTD sub-trees */
            VSDimensions.Add(DTDSubTree1[0]);
            for (int i = 1; i < DTDSubTree1.Length; i++)
            {
                bool sameNodeExists = false;
                foreach (Object CurrentDim in VSDimensions)
                {
                    bool sameNode = true;
                    if (MatcherParameters[0] != 0 && ((String[])CurrentDim)[0] != DTDSubTree1[i][0])
                        sameNode = false;
                    else
                        for (int j = 1; j < 5; j++)
                        {
                            if (MatcherParameters[j] != 0 && ((String[])CurrentDim)[j + 1] != DTDSubTree1[i][j + 1])
                            {
                                sameNode = false;
                                break;
                            }
                        }
                    if (sameNode == true)
                    {
                        sameNodeExists = true;
                        break;
                    }
                }
                if (sameNodeExists == false)
                {
                    VSDimensions.Add(DTDSubTree1[i]);
                    Console.WriteLine(" -------------- Dimension added " + DTDSubTree1[i][0] + " -- " + DTDSubTree1[i][4]);
                }
            }
            for (int i = 0; i < DTDSubTree2.Length; i++)
            {
                bool sameNodeExists = false;
                foreach (Object CurrentDim in VSDimensions)
                {
                    bool sameNode = true;
                    if (MatcherParameters[0] != 0 && ((String[])CurrentDim)[0] != DTDSubTree2[i][0])
                        sameNode = false;
                    else
                        for (int j = 1; j < 5; j++)
                        {
                            if (MatcherParameters[j] != 0 && ((String[])CurrentDim)[j + 1] != DTDSubTree2[i][j + 1])
                            {
                                Console.WriteLine("***different*** " + ((String[])CurrentDim)[0] + "-" + ((String[])CurrentDim)[j + 1] + "@-- " + DTDSubTree2[i][0] + "-" + DTDSubTree2[i][j + 1]);
                                sameNode = false;
                                break;
                            }
                        }
                    Console.WriteLine("jimmmmy");
                    if (sameNode == true)
                    {
                        sameNodeExists = true;
                        break;
                    }
                }
                Console.WriteLine("jimmy2");
                if (sameNodeExists == false)
                {
                    VSDimensions.Add(DTDSubTree2[i]);
                    Console.WriteLine("----------------Dimension added " + DTDSubTree2[i][0] + " -- " + DTDSubTree2[i][4]);
                }
            }

            VSDS1 = new double[VSDimensions.Count];
            VSDS2 = new double[VSDimensions.Count];
            for (int i = 0; i < VSDimensions.Count; i++)
            {
                VSDS1[i] = 0;
                VSDS2[i] = 0;

                /* querying sub-tree contributions to current node's weight */
                for (int j = 0; j < DTDSubTree1.Length; j++)
                {
                    bool sameNode = true;
                    if (MatcherParameters[0] != 0 && ((String[])VSDimensions[i])[0] != DTDSubTree1[j][0])
                        sameNode = false;
                    else
                        for (int k = 1; k < 5; k++)
                        {
                            if (MatcherParameters[k] != 0 && ((String[])VSDimensions[i])[k + 1] != DTDSubTree1[j][k + 1])
                            {
                                sameNode = false;
                                break;
                            }
                        }
                    if (sameNode == true)
                    {
                        double level = LevelSB1 + Convert.ToDouble(DTDSubTree1[j][1]);
                        VSDS1[i] += 1 / (1 + level);
                    }
                }

                /* result document's sub-tree contributions to current node's weight */
                for (int j = 0; j < DTDSubTree2.Length; j++)
                {
                    bool sameNode = true;
                    if (MatcherParameters[0] != 0 && ((String[])VSDimensions[i])[0] != DTDSubTree2[j][0])
                        sameNode = false;
                    else
                        for (int k = 1; k < 5; k++)
                        {
                            if (MatcherParameters[k] != 0 && ((String[])VSDimensions[i])[k + 1] != DTDSubTree2[j][k + 1])
                            {
                                sameNode = false;
                                break;
                            }
                        }
                    if (sameNode == true)
                    {
                        double level = LevelSB2 + Convert.ToDouble(DTDSubTree2[j][1]);
                        VSDS2[i] = VSDS2[i] + 1 / (1 + level);
                    }
                }
            }

            double[] Weight1 = new double[VSDimensions.Count];
            double[] Weight2 = new double[VSDimensions.Count];
            for (int i = 0; i < VSDimensions.Count; i++)
            {
                if (VSDS1[i] == 0)
                    Weight1[i] = WeightOfDTDNodeInVector((String[])VSDimensions[i], VSDimensions, VSDS1, MatcherParameters);
                else
                    Weight1[i] = VSDS1[i];

                if (VSDS2[i] == 0)
                    Weight2[i] = WeightOfDTDNodeInVector((String[])VSDimensions[i], VSDimensions, VSDS2, MatcherParameters);
                else
                    Weight2[i] = VSDS2[i];
            }
            // Renders the dimensions and both weight vectors as text rows in the list box. The
            // returned value does not depend on this display.
            listBox1.Items.Add(" Similarity between DTD sub-tree vectors:");
            listBox1.Items.Add("");
            string col0, col1, col2, col3;
            col0 = "                            ";
            col1 = "   Vector1:         ";
            col2 = "   Vector2:         ";
            for (int i = 0; i < VSDimensions.Count; i++)
            {
                // Each dimension line shows fields [0], [2], [3], [4] (in angle brackets) and [5];
                // the depth field [1] appears only in the console line.
                listBox1.Items.Add("n " + i + " = (" + ((string[])VSDimensions[i])[0] + " " + ((string[])VSDimensions[i])[2] + " " + ((string[])VSDimensions[i])[3] + " <" + ((string[])VSDimensions[i])[4] + "> " + ((string[])VSDimensions[i])[5] + ")");
                col3 = "n" + i;
                // Column headers "n0", "n1", … are padded to a total width of 37, 36 or 35
                // characters for one-, two- or more-digit indices. Weights use four decimals
                // padded to 34.
                if (i < 10)
                    col0 = col0 + col3.PadRight(37, ' ');
                else if (i < 100)
                    col0 = col0 + col3.PadRight(36, ' ');
                else
                    col0 = col0 + col3.PadRight(35, ' ');
                col1 = col1 + (Weight1[i].ToString("0.0000")).PadRight(34, ' ');
                col2 = col2 + (Weight2[i].ToString("0.0000")).PadRight(34, ' ');
                Console.WriteLine(" SemVector1: " + Weight1[i].ToString("0.0000") + " SemVector2: " + Weight2[i].ToString("0.0000") + "   -   " + ((string[])VSDimensions[i])[0] + " " + ((string[])VSDimensions[i])[1] + " " + ((string[])VSDimensions[i])[2] + " " + ((string[])VSDimensions[i])[3] + " " + ((string[])VSDimensions[i])[4] + " " + ((string[])VSDimensions[i])[5]);
            }

            listBox1.Items.Add("");
            listBox1.Items.Add(col0);
            listBox1.Items.Add(col1);
            listBox1.Items.Add(col2);

            double sprod = 0; double A = 0; double B = 0;
            for (int i = 0; i < VSDimensions.Count; i++)
            {
                sprod = sprod + (Weight1[i] * Weight2[i]);
                A = A + Math.Pow(Weight1[i], 2);
                B = B + Math.Pow(Weight2[i], 2);
            }
            // The same cosine as the other overload. The summary below also reports √A and √B, the
            // Euclidean lengths of the two vectors.
            double SDS = sprod / (Math.Sqrt(A * B));
            Console.WriteLine("SDS " + SDS + " Produit scalaire: " + sprod + "denominateur " + Math.Sqrt(A * B));

            listBox1.Items.Add("");
            listBox1.Items.Add(" SDS= " + Math.Round(SDS, 4) + "        having      Scalar Product=" + Math.Round(sprod, 4) + "   -   First Module= " + Math.Round(Math.Sqrt(A), 4) + "   -   Second Module= " + Math.Round(Math.Sqrt(B), 4));

            return SDS;
        }

        static double WeightOfDTDNodeInVector(string[] node, ArrayList VSDimensions, double[] Vector, double[] MatcherParameters)
        {
            // Same selection as WeightOfNodeInVector_GML, but scored with
            // ClassMatchers.DTDNodeSimilarity under the caller's MatcherParameters, with node
            // always as the first argument. It returns the best score times that dimension's
            // weight, or 0.
            double MatchingMeasure;
            double max = 0;
            int index = 0;
            Console.WriteLine("Node being compared : " + node[0]);
            for (int i = 0; i < VSDimensions.Count; i++)
            {
                if (Vector[i] != 0)
                {
                    Console.WriteLine(" compared with " + ((String[])VSDimensions[i])[0]);
                    MatchingMeasure = ClassMatchers.DTDNodeSimilarity(node, ((String[])VSDimensions[i]), MatcherParameters);
                    if (MatchingMeasure > max)
                    {
                        max = MatchingMeasure;
                        index = i;
                        Console.WriteLine("'" + node[0] + "' max sim with '" + ((String[])VSDimensions[i])[0] + "'");
                    }
                }
            }
            if (max != 0)
                max *= Vector[index];
            return max;
        }

        /* ************************************************************************************************************************ 
         * ------------------------------------------------------------------------------------------------------------------------
         * Content of Interest for evaluating the similarity between (structurally) non-conjunctive XML trees 
         * (including DTD's), using the Containment Distance
         * ------------------------------------------------------------------------------------------------------------------------
         * ************************************************************************************************************************ 
         */

        public static bool ContainedInRelation(string[][] doc1, string[][] doc2)
        {
            bool ContainementMatch = false;
            string Chemin1;
            string Chemin2;
            string Chemin3;
            string[,] TableauDistance = new string[doc1.Length + 1, doc2.Length + 1];

            // Row 0 accumulates CostInsert for each doc2 node at position -1. Column 0 below it is
            // unreachable, because a non-empty doc1 prefix cannot be embedded in an empty doc2
            // prefix.
            TableauDistance[0, 0] = "0";
            for (int i = 1; i <= doc1.Length; i++)
                TableauDistance[i, 0] = "";
            for (int k = 1; k <= doc2.Length; k++)
                TableauDistance[0, k] = Convert.ToString((Convert.ToDouble(TableauDistance[0, k - 1]) + CostInsert(doc2[k - 1][0], doc2[k - 1][1], doc1, -1, 0)));

            for (int i = 1; i <= doc1.Length; i++)
            {
                for (int j = 1; j <= doc2.Length; j++)
                {
                    // The diagonal path applies only when both name [0] and depth [1] are equal,
                    // and it inherits the previous diagonal cell, which may itself be unreachable.
                    // The horizontal path inserts doc2[j-1] after doc1 position i-1. No deletion
                    // path exists, so Chemin2 stays empty.
                    if (doc1[i - 1][1] == doc2[j - 1][1] && doc1[i - 1][0] == doc2[j - 1][0]) Chemin1 = TableauDistance[i - 1, j - 1];
                    else Chemin1 = "";
                    Chemin2 = "";
                    if (TableauDistance[i, j - 1] != "") Chemin3 = Convert.ToString(Convert.ToDouble(TableauDistance[i, j - 1]) + CostInsert(doc2[j - 1][0], doc2[j - 1][1], doc1, (i - 1), 0));
                    else Chemin3 = "";

                    // Taken together these assignments leave the cell empty when neither path
                    // exists, the single available path when one exists, and the cheaper of the
                    // two otherwise.
                    if (Chemin1 != "" && Chemin3 == "") TableauDistance[i, j] = Chemin1;
                    if (Chemin1 == "" && Chemin3 == "") TableauDistance[i, j] = Chemin2;
                    if (Chemin1 != "" && Chemin3 == "") TableauDistance[i, j] = Chemin1;
                    if (Chemin1 == "" && Chemin3 != "") TableauDistance[i, j] = Chemin3;
                    if (Chemin1 != "" && Chemin3 != "") TableauDistance[i, j] = Convert.ToString(Math.Min(Convert.ToDouble(Chemin1), Convert.ToDouble(Chemin3)));
                    if (Chemin1 == "" && Chemin3 != "") TableauDistance[i, j] = Chemin3; ;
                    if (Chemin1 != "" && Chemin3 != "") TableauDistance[i, j] = Convert.ToString(Math.Min(Convert.ToDouble(Chemin1), Convert.ToDouble(Chemin3)));

                    // Once a row is reachable, horizontal insertion carries that reachability to
                    // its last cell. An empty last cell therefore means the whole row is empty,
                    // every later row must be empty too, and returning false early changes
                    // nothing.
                    if (j == doc2.Length && TableauDistance[i, j] == "") return ContainementMatch;
                }
            }

            /* Documents containment distance */
            if (TableauDistance[doc1.Length, doc2.Length] != "") ContainementMatch = true;

            // Only reachability of the full table is returned; the cost itself is discarded. For
            // example, doc1 = [a@1] and doc2 = [a@1, b@2] give cell (1,1) = "0" by the diagonal
            // and cell (1,2) = 0 plus an insertion cost, so the result is true.
            return ContainementMatch;
        }

        /* Variant producing output (Windows) */

        public static bool ContainedInRelation(string[][] doc1, string[][] doc2, ListBox listBox1)
        {
            // Same table as the overload without a list box, but with no early exit, so every cell
            // is filled before AffichageMatriceCIRelation displays the matrix.
            bool ContainementMatch = false;
            string Chemin1;
            string Chemin2;
            string Chemin3;
            string[,] TableauDistance = new string[doc1.Length + 1, doc2.Length + 1];

            TableauDistance[0, 0] = "0";
            for (int i = 1; i <= doc1.Length; i++)
                TableauDistance[i, 0] = "";
            for (int k = 1; k <= doc2.Length; k++)
                TableauDistance[0, k] = Convert.ToString((Convert.ToDouble(TableauDistance[0, k - 1]) + CostInsert(doc2[k - 1][0], doc2[k - 1][1], doc1, -1, 0)));

            for (int i = 1; i <= doc1.Length; i++)
            {
                for (int j = 1; j <= doc2.Length; j++)
                {
                    if (doc1[i - 1][1] == doc2[j - 1][1] && doc1[i - 1][0] == doc2[j - 1][0]) Chemin1 = TableauDistance[i - 1, j - 1];
                    else Chemin1 = "";
                    Chemin2 = "";
                    if (TableauDistance[i, j - 1] != "") Chemin3 = Convert.ToString(Convert.ToDouble(TableauDistance[i, j - 1]) + CostInsert(doc2[j - 1][0], doc2[j - 1][1], doc1, (i - 1), 0));
                    else Chemin3 = "";

                    if (Chemin1 != "" && Chemin3 == "") TableauDistance[i, j] = Chemin1;
                    if (Chemin1 == "" && Chemin3 == "") TableauDistance[i, j] = Chemin2;
                    if (Chemin1 != "" && Chemin3 == "") TableauDistance[i, j] = Chemin1;
                    if (Chemin1 == "" && Chemin3 != "") TableauDistance[i, j] = Chemin3;
                    if (Chemin1 != "" && Chemin3 != "") TableauDistance[i, j] = Convert.ToString(Math.Min(Convert.ToDouble(Chemin1), Convert.ToDouble(Chemin3)));
                    if (Chemin1 == "" && Chemin3 != "") TableauDistance[i, j] = Chemin3; 
                    if (Chemin1 != "" && Chemin3 != "") TableauDistance[i, j] = Convert.ToString(Math.Min(Convert.ToDouble(Chemin1), Convert.ToDouble(Chemin3)));
                }
            }
            /* Documents containment distance */
            if (TableauDistance[doc1.Length, doc2.Length] != "") ContainementMatch = true;

            AffichageMatriceCIRelation(doc1, doc2, TableauDistance, listBox1);

            return ContainementMatch;
        }

        public static ArrayList DCWSCosts(string[][] doc1, string[][] doc2, int CostModel)
        {
            // Both lists are built by ClassSubTrees.SubTreeIdentification, and SelfIndex records
            // each entry's position in its list.
            ArrayList doc1sb = ClassSubTrees.SubTreeIdentification(doc1);
            ArrayList doc2sb = ClassSubTrees.SubTreeIdentification(doc2);

            double[] Costsdoc1 = new double[doc1sb.Count];
            double[] Costsdoc2 = new double[doc2sb.Count];

            for (int i = 0; i < doc1sb.Count; i++)
            {
                ((SubTreeObject)doc1sb[i]).SelfIndex = i;
                // Multi-node "subtree" entries in doc1 gain one CostDelete() per node, added to
                // whatever cost they already hold. For example, a three-node subtree adds three
                // delete costs.
                if (((SubTreeObject)doc1sb[i]).nature == "subtree" && ((SubTreeObject)doc1sb[i]).SubTree.Length > 1)
                    for (int j = 0; j < ((SubTreeObject)doc1sb[i]).SubTree.Length; j++)
                        ((SubTreeObject)doc1sb[i]).cost = ((SubTreeObject)doc1sb[i]).cost + CostDelete();
            }

            for (int i = 0; i < doc2sb.Count; i++)
            {
                ((SubTreeObject)doc2sb[i]).SelfIndex = i;
                // Doc2 entries mirror the doc1 rule with one CostInsert() per node.
                if (((SubTreeObject)doc2sb[i]).nature == "subtree" && ((SubTreeObject)doc2sb[i]).SubTree.Length > 1)
                    for (int j = 0; j < ((SubTreeObject)doc2sb[i]).SubTree.Length; j++)
                        ((SubTreeObject)doc2sb[i]).cost = ((SubTreeObject)doc2sb[i]).cost + CostInsert();
            }

            // Single-node "subtree" entries get a flat cost of 1. Entries of any other nature keep
            // their cost untouched.
            foreach (Object sb1 in doc1sb)
                if (((SubTreeObject)sb1).nature == "subtree" && ((SubTreeObject)sb1).SubTree.Length == 1) 
                    ((SubTreeObject)sb1).cost = 1;

            foreach (Object sb2 in doc2sb)
                if (((SubTreeObject)sb2).nature == "subtree" && ((SubTreeObject)sb2).SubTree.Length == 1)
                    ((SubTreeObject)sb2).cost = 1;

            // The result is a two-element list holding the doc1 entries and then the doc2 entries,
            // which callers cast back to ArrayList.
            ArrayList transfer = new ArrayList();
            transfer.Add(doc1sb);
            transfer.Add(doc2sb);
            return transfer;
        }

        private static void TOC_XGram(string[][] DTD)
        {
            // Splits the DTD one level deep and runs TOC_XGram_Core on each part from index 1 on;
            // index 0 is not processed. The computed costs are stored in DTD_buffer by the core
            // method, not here.
            ArrayList DTD_SbTree = ClassSubTrees.OneLevelSubTreeIdentification_ConjunctiveDTD(DTD);
            int last = DTD_SbTree.Count - 1;
            for (int i = 1; i <= last; i++)
            {
                int cost_DTD_SbTree = TOC_XGram_Core((SubTreeObject)DTD_SbTree[i]);
            }
        }

        private static int TOC_XGram_Core(SubTreeObject DTD_SbTree)
        {
            // The cost is 1 for the subtree itself plus the recursive cost of each child subtree
            // whose root field [2] is neither "?" nor "*". For example, a child costing 1 with no
            // marker and a child costing 3 marked "*" give a total of 2.
            int Cost = 0;
            ArrayList DTD_Sb = ClassSubTrees.OneLevelSubTreeIdentification_ConjunctiveDTD(DTD_SbTree.SubTree);
            // Index 0 of the one-level split is skipped here as well, and only entries 1..last are
            // recursed into.
            int last = DTD_Sb.Count - 1;
            Cost = 1;
            for (int i = 1; i <= last; i++)
            {
                int cost_DTD_SbTree = TOC_XGram_Core((SubTreeObject)DTD_Sb[i]);
                if (((SubTreeObject)DTD_Sb[i]).SubTree[0][2] != "?" && ((SubTreeObject)DTD_Sb[i]).SubTree[0][2] != "*")
                    Cost = Cost + cost_DTD_SbTree;
            }

            // Writes the cost into the first DTD_buffer entry that
            // ConjunctiveDTDSubTreeIdentity_Relaxed deems equal. When none matches, nothing is
            // stored but the cost is still returned to the parent. DTD_buffer must already be
            // filled.
            foreach (Object SBTree in DTD_buffer)
            {
                bool equals = ClassSubTrees.ConjunctiveDTDSubTreeIdentity_Relaxed(DTD_SbTree, ((SubTreeObject)SBTree));
                if (equals == true)
                {
                    ((SubTreeObject)SBTree).cost = Cost;
                    break;
                }
            }
            return Cost;
        }

        public static ArrayList DCWSCosts_DTD_Doc(string[][] DTD, string[][] Doc, int CostModel)
        {
            // The static DTD_buffer must be assigned and indexed before TOC_XGram runs at the end,
            // because TOC_XGram_Core searches it.
            DTD_buffer = ClassSubTrees.SubTreeIdentification_ConjunctiveDTD(DTD);
            for (int i = 0; i < DTD_buffer.Count; i++)
                ((SubTreeObject)DTD_buffer[i]).SelfIndex = i;
            ArrayList doc2sb = ClassSubTrees.SubTreeIdentification(Doc);
            double[] CostsDoc = new double[doc2sb.Count];

            for (int i = 0; i < doc2sb.Count; i++)
            {
                ((SubTreeObject)doc2sb[i]).SelfIndex = i;
                // Document entries are costed exactly as doc2 is in DCWSCosts: one CostInsert()
                // per node for multi-node subtrees and a flat 1 for single nodes.
                if (((SubTreeObject)doc2sb[i]).nature == "subtree" && ((SubTreeObject)doc2sb[i]).SubTree.Length > 1)
                    for (int j = 0; j < ((SubTreeObject)doc2sb[i]).SubTree.Length; j++)
                        ((SubTreeObject)doc2sb[i]).cost = ((SubTreeObject)doc2sb[i]).cost + CostInsert();
            }

            foreach (Object sb2 in doc2sb)
                if (((SubTreeObject)sb2).nature == "subtree" && ((SubTreeObject)sb2).SubTree.Length == 1) 
                    ((SubTreeObject)sb2).cost = 1;

            // Runs after both lists are built and overwrites costs in matching DTD_buffer entries
            // with the recursive DTD costs.
            TOC_XGram(DTD);

            // The first element is the DTD_buffer list object itself, so a later call assigns a
            // new list to the field while this result keeps the old one.
            ArrayList transfer = new ArrayList();
            transfer.Add(DTD_buffer);
            transfer.Add(doc2sb);
            return transfer;
        }

        private static ArrayList DCWSCosts_CompactDTDSubTrees(string[][] DTD1, string[][] DTD2, int CostModel)
        {
            // Uses the same cost scheme as DCWSCosts, but the subtrees come from
            // ClassSubTrees.SubTreeIdentification_CompactDTD for both inputs.
            ArrayList doc1sb = ClassSubTrees.SubTreeIdentification_CompactDTD(DTD1);
            ArrayList doc2sb = ClassSubTrees.SubTreeIdentification_CompactDTD(DTD2);

            double[] Costsdoc1 = new double[doc1sb.Count];
            double[] Costsdoc2 = new double[doc2sb.Count];

            for (int i = 0; i < doc1sb.Count; i++)
            {
                ((SubTreeObject)doc1sb[i]).SelfIndex = i;
                if (((SubTreeObject)doc1sb[i]).nature == "subtree" && ((SubTreeObject)doc1sb[i]).SubTree.Length > 1)
                    for (int j = 0; j < ((SubTreeObject)doc1sb[i]).SubTree.Length; j++)
                        ((SubTreeObject)doc1sb[i]).cost = ((SubTreeObject)doc1sb[i]).cost + CostDelete();
            }

            for (int i = 0; i < doc2sb.Count; i++)
            {
                ((SubTreeObject)doc2sb[i]).SelfIndex = i;
                if (((SubTreeObject)doc2sb[i]).nature == "subtree" && ((SubTreeObject)doc2sb[i]).SubTree.Length > 1)
                    for (int j = 0; j < ((SubTreeObject)doc2sb[i]).SubTree.Length; j++)
                        ((SubTreeObject)doc2sb[i]).cost = ((SubTreeObject)doc2sb[i]).cost + CostInsert();
            }

            // As in DCWSCosts, single-node "subtree" entries get a cost of 1 in both lists after
            // the per-node sums.
            foreach (Object sb1 in doc1sb)
                if (((SubTreeObject)sb1).nature == "subtree" && ((SubTreeObject)sb1).SubTree.Length == 1) 
                    ((SubTreeObject)sb1).cost = 1;

            foreach (Object sb2 in doc2sb)
                if (((SubTreeObject)sb2).nature == "subtree" && ((SubTreeObject)sb2).SubTree.Length == 1)
                    ((SubTreeObject)sb2).cost = 1;

            // Returns the DTD1 entries followed by the DTD2 entries in a two-element list.
            ArrayList transfer = new ArrayList();
            transfer.Add(doc1sb);
            transfer.Add(doc2sb);
            return transfer;
        }
    }
}
