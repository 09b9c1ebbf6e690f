/*
 * Recovers edit scripts for three kinds of comparison (a query against a GML tree, a conjunctive
 * DTD against an XML tree, and two compact DTDs) by walking back through cost matrices stored
 * earlier in the shared MatrixSystem list. Each recovery method splits both trees into one-level
 * subtree arrays and copies each part's cost, similar-subtree indexes and self index from the
 * caller's flat subtree lists. It then takes and removes the matching matrix and traces from its
 * last cell toward cell 0,0, appending deletions, insertions and matches to the shared EScript
 * list and recursing into pairs of differing parts. The root pair is handled last and may add an
 * update or initial-match entry. DecomposeMappings then drains EScriptCollection in rounds,
 * passing each stored script and its arrays to the mapping decomposition and display routines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;


namespace XMLSimilarity
{
    public partial class ClassEditDistance
    {
        /// <summary>
        /// Appends to EScript the operations that turn the query tree into the GML tree, in the
        /// order the traceback finds them: within a level the parts are visited from last to first,
        /// entries from a recursive call land before those of parts visited later, and the root
        /// entry comes last. A and B are the flat subtree lists of the query and GML sides; they
        /// are passed unchanged into every recursive call, so their costs and indexes serve all
        /// depths. TemplateQuerying decides whether document parts with no query counterpart become
        /// insertions or are left out of the script.
        /// </summary>
        private static void EditScriptRecovery_GML(string[][] QueryTree, string[][] GMLTree,  ArrayList A, ArrayList B, Double alpha, Boolean TemplateQuerying)
        {
            int i, j;
            // Placeholder whose single cell is 0; it is replaced when a stored matrix is found for
            // these two arrays below.
            Double[,] Matrix = new Double[1, 1];
            ArrayList QueryTreeOneLevelSubTreeArray = new ArrayList();
            ArrayList GMLTreeOneLevelSubTreeArray = new ArrayList();

            // The traceback treats position 0 of each array as the root and positions 1 and up as
            // the parts the matrix aligns; it stops at 0 and handles that pair separately.
            QueryTreeOneLevelSubTreeArray = ClassSubTrees.OneLevelSubTreeIdentification_GML(QueryTree);
            GMLTreeOneLevelSubTreeArray = ClassSubTrees.OneLevelSubTreeIdentification_GML(GMLTree);
            Console.WriteLine("DEBUT");
 
        
            // Update the cost of each Query sub-tree. THIS IS VERY IMPORTANT !
            // The idea is to use once more the ArrayList A in the recursive call 
            // of EditScriptRecovery, in such a way that the new costs will be reassigned
            // to the corresponding sub-tree identified. I believe it's cleaner this way.


            int k = 0; 
            // Each query part takes cost, MostSimilarSubtreeIndexes and SelfIndex from the first
            // entry of A, at or after position k, that SubTreeIdentity_GML_Relaxed accepts. A part
            // with no such entry keeps the values it was built with and leaves k unchanged.
            foreach (object Qsubtree in QueryTreeOneLevelSubTreeArray)
            {
                for (int l = k; l < A.Count; l++)
                {
                    
                        // if (for the moment) the only way to verify the sub-tree identity between both ArrayList is
                        // SubTreeIdentity_Relaxed, then there's no more work to do. 
                        bool TemporaryValue = ClassSubTrees.SubTreeIdentity_GML_Relaxed((SubTreeObject)A[l], (SubTreeObject)Qsubtree);
                                           
                        if (TemporaryValue)
                        {
                            ((SubTreeObject)Qsubtree).cost = ((SubTreeObject)A[l]).cost;
                            ((SubTreeObject)Qsubtree).MostSimilarSubtreeIndexes = ((SubTreeObject)A[l]).MostSimilarSubtreeIndexes;
                            ((SubTreeObject)Qsubtree).SelfIndex = ((SubTreeObject)A[l]).SelfIndex;
                            // Moving k past the used entry keeps the search in order: with matches
                            // at positions 3 and 7 of A, the first part takes 3 and the second is
                            // searched from 4, so two alike parts never take the same entry.
                            k = l + 1;
                            break;
                        }
          
                }
                Console.Write("");
            }

            k = 0;
            // Same in-order copying for the GML parts, against B.
            foreach (object Gsubtree in GMLTreeOneLevelSubTreeArray)
            {
                for (int l = k; l < B.Count; l++)
                {

                    // if (for the moment) the only way to verify the sub-tree identity between both ArrayList is
                    // SubTreeIdentity_Relaxed, then there's no more work to do. 
                    bool TemporaryValue = ClassSubTrees.SubTreeIdentity_GML_Relaxed((SubTreeObject)B[l], (SubTreeObject)Gsubtree);

                    if (TemporaryValue)
                    {
                        ((SubTreeObject)Gsubtree).cost = ((SubTreeObject)B[l]).cost;
                        ((SubTreeObject)Gsubtree).MostSimilarSubtreeIndexes = ((SubTreeObject)B[l]).MostSimilarSubtreeIndexes;
                        ((SubTreeObject)Gsubtree).SelfIndex = ((SubTreeObject)B[l]).SelfIndex;
                        k = l + 1;
                        break;
                    }

                }
                Console.WriteLine("");
            }

            // Need the inital level of the document exploration
            ArrayList emptyArray = new ArrayList();
            // Wraps the whole GML tree as a subtree so it can be compared with the entries of B.
            SubTreeObject wholeGMLTreeSubTree = new SubTreeObject(0, GMLTree, 0, "subtree", 0, emptyArray);
            
            int InitialLevel = 0;
            // When several entries of B match the whole tree, the level of the last one is kept.
            for (int l = 0; l < B.Count; l++) 
            {
             bool TemporaryValue = ClassSubTrees.SubTreeIdentity_GML_Relaxed((SubTreeObject)B[l], wholeGMLTreeSubTree);
            if (TemporaryValue)
            {
                InitialLevel = ((SubTreeObject)B[l]).level;
            }
            }

         
            // Highest part positions; an empty array gives -1, so the paired traceback loop does
            // not run and the root step is skipped.
            i = QueryTreeOneLevelSubTreeArray.Count - 1;
            j = GMLTreeOneLevelSubTreeArray.Count - 1;

          
            // Find the cost of the structural relaxations
            Boolean QueryTreeCompare = false;
            Boolean GMLTreeCompare = false;

            // Each MatrixSystem entry is an ArrayList holding the cost matrix at 0, the query-side
            // subtrees at 1 and the document-side subtrees at 2.
            foreach (object Matrices in MatrixSystem)
            {
                foreach (object QSubTree_obj in (ArrayList)((ArrayList)Matrices)[1])
                {
                   
                    foreach (object QueryTreeSubTree_obj in QueryTreeOneLevelSubTreeArray)
                    {
                        // The flag is overwritten on every pass of both loops, so the test after
                        // them sees the comparison of the last subtree in the list at 1 with the
                        // last query part.
                        QueryTreeCompare = ClassSubTrees.SubTreeIdentity_GML((SubTreeObject)QSubTree_obj, (SubTreeObject)QueryTreeSubTree_obj);
                    }
                }

                if (QueryTreeCompare)
                {
                    foreach (object DSubTree_obj in (ArrayList)((ArrayList)Matrices)[2])
                    {
                        foreach (object GMLTreeSubTree_obj in GMLTreeOneLevelSubTreeArray)
                        {
                            GMLTreeCompare = ClassSubTrees.SubTreeIdentity_GML((SubTreeObject)DSubTree_obj, (SubTreeObject)GMLTreeSubTree_obj);
                        }

                    }
                    if (GMLTreeCompare)
                    {
    
                            Matrix = (Double[,])((ArrayList)Matrices)[0];
                            // Removing the entry consumes the matrix, so later calls, recursive
                            // ones included, cannot take it again. The break right after is
                            // required: an ArrayList enumerator throws if the list has changed and
                            // the foreach advances it again.
                            MatrixSystem.Remove(Matrices);

                        break;
                    }

                }
            
            }
 
            int l1 = i; int l2 = j;
   
            // Each step asks which neighbouring cell the current value came from, testing deletion
            // first, then insertion or skip, then the diagonal, and records one operation or
            // recursion. Equality is exact on doubles, so the cell must equal the neighbour plus
            // the part cost exactly for that move to be chosen.
            while (l1 > 0 && l2 > 0)
            {

                    // Example: Matrix[2,3] = 5, Matrix[1,3] = 3 and query part 2 costing 2 give a
                    // TreeDeletion of that part with cost 2, and the walk moves up to row 1.
                    if (Matrix[l1, l2] == Matrix[l1 - 1, l2] + ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).cost)
                    {
                        //Query node deletion
                        ESObject ESNode = new ESObject("TreeDeletion", ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).cost, ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SelfIndex, ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).MostSimilarSubtreeIndexes);
                        EScript.Add(ESNode);
                        l1--;
                    }
                    else if ((Matrix[l1, l2] == Matrix[l1, l2 - 1] + ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).cost) && TemplateQuerying)
                    {
                        // Query node insertion;
                        ESObject ESNode = new ESObject("TreeInsertion", ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).cost, ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).SelfIndex, ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).MostSimilarSubtreeIndexes);
                        // Under template querying a document part the query lacks is an insertion
                        // carrying the part's cost, SelfIndex and similar-subtree indexes.
                        EScript.Add(ESNode);
                        l2--;
                    }
                    else if (Matrix[l1, l2] == Matrix[l1, l2 - 1] && !TemplateQuerying)
                    {
                        // Without template querying an unmatched document part costs nothing, so a
                        // move left over an unchanged cell value is taken without adding any
                        // entry.
                        l2--;
                    }
                    else
                    {

                   
                        // Reached when neither deletion nor insertion explains the cell, so the
                        // two parts are aligned. If they differ, the pair is worked out one level
                        // down by a recursive call on their own subtrees, whose entries go into
                        // EScript at once, before any later entries of this level.
                        if (!ClassSubTrees.SubTreeEquality_GML((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1], (SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]))
                        {
                            Console.WriteLine("recusrivite");
                            Console.WriteLine("root q: " + ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SubTree[0][0] + " root d: " + ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).SubTree[0][0]);
                            EditScriptRecovery_GML(((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SubTree, ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).SubTree, A, B, alpha, TemplateQuerying);
                        }

                        else if (ClassSubTrees.SubTreeEquality_GML((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1], (SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]))
                        {
                            ArrayList emptyArray2 = new ArrayList();
                            emptyArray2.Add(((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).SelfIndex);


                            // Equal parts are recorded as a match of cost 0 whose target list
                            // holds only the GML part's SelfIndex.
                            ESObject ESNode = new ESObject("InitialMatch", 0, ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SelfIndex, emptyArray2);
                            EScript.Add(ESNode);
                        }

                        l1--;
                        l2--;
                   }
            }

            // Once the document side is used up, every query part still left, down to position 1,
            // is deleted.
            for (; l1 > 0; l1--)
            {
                //Query node deletion
                ESObject ESNode = new ESObject("TreeDeletion", ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).cost, ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SelfIndex, ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).MostSimilarSubtreeIndexes);
                EScript.Add(ESNode);
            }
            // Leftover document parts become insertions only under template querying; otherwise
            // they add no entry.
            for (; l2 > 0; l2--) 
            {
                // Query node insertion;
                if (TemplateQuerying) 
                {
                    ESObject ESNode = new ESObject("TreeInsertion", ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).cost, ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).SelfIndex, ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).MostSimilarSubtreeIndexes);
                    EScript.Add(ESNode);
                }
            }

            // After the loops above both counters are 0 unless one array was empty, so this block
            // handles the root pair.
            if (l1 == 0 && l2 == 0)
            {
                // the first node operation is either mandatory or optional. This can be
                // verified by checking the attribute 'use' (only valid for XPath so far)
                Boolean pass = true;
                // Column 4 of the root rows must agree either as is or after dropping the first
                // two characters of the query value; a query value "ab" + v therefore passes
                // against a document value v.
                if (((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SubTree[0][4] != ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).SubTree[0][4]
                    && ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SubTree[0][4].Remove(0, 2) != ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).SubTree[0][4])
                {
                    pass = false;
                }
                else if (!ClassGMLQueryProcessing.QueryNodeSatisfaction(((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SubTree[0][0], ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).SubTree[0][0]))
                {
                    // Even when column 4 agrees, the root names in column 0 must satisfy
                    // ClassGMLQueryProcessing.QueryNodeSatisfaction, or the roots are updated.
                    pass = false;
                }
            
                if (!pass)
                {
                    Console.WriteLine("update operation");
                    Console.WriteLine("Nodes affected by the operation: " + ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SubTree[0][0] + ", " + ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SelfIndex + " -- " + ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).SubTree[0][0] + ", " + ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).SelfIndex);
                    // cost starts at 1 and SecondaryCost at 0 so that, if neither loop below adds
                    // an index, F2 keeps the root cost unchanged and a secondary cost of 0.
                    Double SecondaryCost = 0, cost = 1;

                    //We use the tags of the two nodes to replace in the 'update' operation
                    // The first corresponds to the query node selected for the 'update' operation
                    ArrayList emptyArray2 = new ArrayList();
                    // The target list starts with the GML root's SelfIndex; indexes added after it
                    // are the other candidates for the update.
                    emptyArray2.Add(((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).SelfIndex);
                    Console.WriteLine("  ******** Original update index: " + ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).SelfIndex);

                    // Adds each similar-subtree index of the query root other than the GML root's
                    // own and recomputes cost and SecondaryCost for each; since every pass
                    // overwrites them, F2 uses the values from the last index added here or in the
                    // loop over A below.
                    foreach (object indexOBj in ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).MostSimilarSubtreeIndexes)
                    {
                        object b = indexOBj;
                        if (System.Convert.ToInt32(b) != ((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).SelfIndex)
                        {
                            emptyArray2.Add(System.Convert.ToInt32(b));
                            Console.WriteLine("INDEX= " + System.Convert.ToInt32(b));
                            // Example: level 1 gives 1/(1+1) = 0.5; with alpha 0.5 the next line
                            // gives (0.5+0.5)/(1+0.25) = 0.8; a root cost of 4 over a 2-row
                            // subtree gives SecondaryCost 2, and cost becomes 2/0.8 = 2.5. At
                            // level 0 the factor is 1 for any alpha other than -1, so cost equals
                            // SecondaryCost.
                            cost = 1 / (1 + System.Convert.ToDouble(((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).level));
                            cost = (alpha + cost) / (1 + alpha * cost);
                            SecondaryCost = ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).cost / ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SubTree.Length;
                            cost = SecondaryCost / cost;
                            Console.WriteLine("SecondaryCost = " + (SecondaryCost));
                        }
                    }

                    //We now need to verify that the operation makes sense with the most similar whole tree
                    Console.WriteLine(" Verifying Query node --- " + ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SubTree[0][0] + "," +
                                      ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SubTree[0][3] + " -------- " +
                                      QueryTree[0][0] + "," + QueryTree[0][3]);

                    ArrayList emptyArrayList_subtreetemp = new ArrayList();
                    // Wraps the whole query tree so the entries of A that stand for it can be
                    // found.
                    SubTreeObject W2_subtreetemp = new SubTreeObject(0, QueryTree, 0, "subtree", 0, emptyArrayList_subtreetemp);

                    Console.WriteLine("WholeSubTree " + W2_subtreetemp.SubTree[0][0]);

                    // Each entry of A matching the whole query tree contributes its
                    // similar-subtree indexes not yet in the list, with cost and SecondaryCost
                    // recomputed from that entry's level and cost by the same formula.
                    for (int l = 0; l < A.Count; l++)
                    {
                        bool TemporaryValue = ClassSubTrees.SubTreeIdentity_GML_Relaxed((SubTreeObject)A[l], (SubTreeObject)W2_subtreetemp);

                        if (TemporaryValue)
                        {
                            foreach (object indexOBj in ((SubTreeObject)A[l]).MostSimilarSubtreeIndexes)
                            {
                                object indexOBj2 = indexOBj;
                                if (!emptyArray2.Contains(System.Convert.ToInt32(indexOBj2)))
                                {
                                    emptyArray2.Add(System.Convert.ToInt32(indexOBj2));
                                    Console.WriteLine("INDEX2 " + (indexOBj2));
                                    cost = 1 / (1 + System.Convert.ToDouble(((SubTreeObject)A[l]).level));
                                    cost = (alpha + cost) / (1 + alpha * cost);
                                    SecondaryCost = ((SubTreeObject)A[l]).cost / ((SubTreeObject)A[l]).SubTree.Length;
                                    cost = SecondaryCost / cost;
                                    Console.WriteLine("SecondaryCost = " + (SecondaryCost));
                                }
                            }
                        }

                    }


                    Console.WriteLine("les indices de 'Update'");
                    for (int l = 0; l < emptyArray2.Count; l++)
                    {
                        Console.WriteLine(System.Convert.ToInt32(emptyArray2[l]));

                    }

                    Double[] F2 = new double[2];
                    // F2 holds the matrix's root cost divided by the last cost factor, and the
                    // last SecondaryCost.
                    F2[0] = Matrix[0, 0] / cost;
                    F2[1] = SecondaryCost;


                    // The update carries the root cost, F2, the query root's SelfIndex and the
                    // target list, whose first entry is the GML root's SelfIndex.
                    ESObject ESNode = new ESObject("Update", Matrix[0, 0], F2, ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SelfIndex, emptyArray2);
                    EScript.Add(ESNode);

                   Console.WriteLine("Original update operation cost = " +Matrix[0,0]);

                  

                    // The index ESNode holds as SourceSubTreeIndex is used as a position in A, so
                    // it must lie within A's range here.
                    Console.WriteLine("Mapping object  "+ESNode.Operation+" "+ ((SubTreeObject)A[ESNode.SourceSubTreeIndex]).SubTree[0][0] +" "+ESNode.Cost);
                }
                else
                {
                    ArrayList emptyArray2 = new ArrayList();
                    emptyArray2.Add(((SubTreeObject)GMLTreeOneLevelSubTreeArray[l2]).SelfIndex);
                    // Roots that pass both checks are matched, carrying the matrix's root cost
                    // rather than the 0 of the inner matches.
                    ESObject ESNode = new ESObject("InitialMatch", Matrix[0, 0], ((SubTreeObject)QueryTreeOneLevelSubTreeArray[l1]).SelfIndex, emptyArray2);
                    EScript.Add(ESNode);
                    Console.WriteLine("Mapping object  "+ESNode.Operation+" "+ ((SubTreeObject)A[ESNode.SourceSubTreeIndex]).SubTree[0][0] +" "+ESNode.Cost);
                }
            }

        }

         /// <summary>
         /// Same traceback for a conjunctive DTD tree against an XML tree, with D and X as the flat
         /// subtree lists of the two sides. Here "?" and "*" DTD parts cost nothing to leave out,
         /// every unexplained document part is an insertion, equal aligned parts add no entry, a
         /// "*" part can stay aligned over several document parts, and the root adds an Update only
         /// when the root names differ.
         /// </summary>
         private static void EditScriptRecoveryConjunctiveDTD(string [][] DTD, string [][] XML, ArrayList D, ArrayList X)
        {
            int i, j;
            Double[,] C = new Double[1, 1];
            ArrayList DTDOneLevelSubTreeArray = new ArrayList();
            ArrayList XMLOneLevelSubTreeArray = new ArrayList();

            // The DTD side uses the conjunctive-DTD splitter and the XML side the plain one,
            // matching the different identity tests used below.
            DTDOneLevelSubTreeArray = ClassSubTrees.OneLevelSubTreeIdentification_ConjunctiveDTD(DTD);
            XMLOneLevelSubTreeArray = ClassSubTrees.OneLevelSubTreeIdentification(XML);

            // Update the cost of each DTD subtree. THIS IS VERY IMPORTANT !
            // The idea is to use once more the ArrayList A in the recursive call 
            // of EditScriptRecovery

            int  k = 0; 
            foreach (object subtreeDTD_obj in DTDOneLevelSubTreeArray)
            {
                // In-order scan with k as in the GML version: each DTD part takes its values from
                // the first matching entry of D at or after k.
                for (int l = k; l < D.Count; l++)
                {
                    
                    bool TemporaryValue = ClassSubTrees.ConjunctiveDTDSubTreeIdentity_Relaxed((SubTreeObject)D[l], (SubTreeObject)subtreeDTD_obj);
                                           
                    if (TemporaryValue)
                    {
                        // As in EditDistanceCore_DTD_XML, leaving out a "?" or "*" entry costs nothing.
                        ((SubTreeObject)subtreeDTD_obj).cost = ((SubTreeObject)subtreeDTD_obj).SubTree[0][2] == "?" || ((SubTreeObject)subtreeDTD_obj).SubTree[0][2] == "*" ? 0 : ((SubTreeObject)D[l]).cost;
                        ((SubTreeObject)subtreeDTD_obj).MostSimilarSubtreeIndexes = ((SubTreeObject)D[l]).MostSimilarSubtreeIndexes;
                        ((SubTreeObject)subtreeDTD_obj).SelfIndex = ((SubTreeObject)D[l]).SelfIndex;
                        k = l + 1;
                        break;
                    }
          
                }
                Console.Write("");
            }

            k = 0;
            foreach (object subtreeXML_obj in XMLOneLevelSubTreeArray)
            {
                for (int l = k; l < X.Count; l++)
                {
                    
                    // XML parts are matched against X with the relaxed identity test for plain
                    // trees.
                    bool TemporaryValue = ClassSubTrees.SubTreeIdentity_Relaxed((SubTreeObject)X[l], (SubTreeObject)subtreeXML_obj);
                                           
                    if (TemporaryValue)
                    {
                        ((SubTreeObject)subtreeXML_obj).cost = ((SubTreeObject)X[l]).cost;
                        ((SubTreeObject)subtreeXML_obj).MostSimilarSubtreeIndexes = ((SubTreeObject)X[l]).MostSimilarSubtreeIndexes;
                        ((SubTreeObject)subtreeXML_obj).SelfIndex = ((SubTreeObject)X[l]).SelfIndex;
                        k = l + 1;
                        break;
                    }
          
                }
                Console.WriteLine("");
            }

      
            i = DTDOneLevelSubTreeArray.Count - 1;
            j = XMLOneLevelSubTreeArray.Count - 1;
           
            // Find the cost of the structural relaxations
            Boolean DTDsubTreeCompare = false;
            Boolean XMLsubTreeCompare = false;

            // Matrix lookup as in the GML version: the list at 1 is tested with the relaxed
            // conjunctive-DTD identity and the list at 2 with the strict SubTreeIdentity; on a
            // match the matrix is taken and removed, and break ends the foreach before the changed
            // list is enumerated again.
            foreach (object aMatrix_obj in MatrixSystem)
            {
                foreach (object subtreeD_obj in (ArrayList)((ArrayList)aMatrix_obj)[1])
                {
                   
                    foreach (object subtreeDTD_obj in DTDOneLevelSubTreeArray)
                    {
                        // Both sides are matched by identity (the row numbers), as in the XML
                        // traceback: equal sub-trees elsewhere in the trees have other matrices.
                        DTDsubTreeCompare = ClassSubTrees.ConjunctiveDTDSubTreeIdentity_Relaxed((SubTreeObject)subtreeD_obj, (SubTreeObject)subtreeDTD_obj);
                    }
                }

                if (DTDsubTreeCompare)
                {
                    foreach (object subtreeX_obj in (ArrayList)((ArrayList)aMatrix_obj)[2])
                    {
                        foreach (object subtreeXML_obj in XMLOneLevelSubTreeArray)
                        {
                            XMLsubTreeCompare = ClassSubTrees.SubTreeIdentity((SubTreeObject)subtreeX_obj, (SubTreeObject)subtreeXML_obj);
                        }

                    }
                    if (XMLsubTreeCompare)
                    {
    
                            C = (Double[,])((ArrayList)aMatrix_obj)[0];
                            MatrixSystem.Remove(aMatrix_obj);

                        break;
                    }

                }
            
            }
 
            int z1 = i; int z2 = j;
   
            // Deletion is tested before insertion; since "?" and "*" parts were given cost 0, such
            // a part is deleted whenever the cell equals the one above it.
            while (z1 > 0 && z2 > 0)
            {
                   
                    if (C[z1, z2] == C[z1 - 1, z2] + ((SubTreeObject)DTDOneLevelSubTreeArray[z1]).cost)
                    {
                        //DTD deletion
                        ESObject ESNode = new ESObject("TreeDeletion", ((SubTreeObject)DTDOneLevelSubTreeArray[z1]).cost, ((SubTreeObject)DTDOneLevelSubTreeArray[z1]).SelfIndex, ((SubTreeObject)DTDOneLevelSubTreeArray[z1]).MostSimilarSubtreeIndexes);
                        EScript.Add(ESNode);
                        z1--;
                    }
                    else if (C[z1, z2] == C[z1, z2 - 1] + ((SubTreeObject)XMLOneLevelSubTreeArray[z2]).cost)
                    {
                        // DTD subtree insertion;
                    
                        ESObject ESNode = new ESObject("TreeInsertion", ((SubTreeObject)XMLOneLevelSubTreeArray[z2]).cost, ((SubTreeObject)XMLOneLevelSubTreeArray[z2]).SelfIndex, ((SubTreeObject)XMLOneLevelSubTreeArray[z2]).MostSimilarSubtreeIndexes);
                        EScript.Add(ESNode);
                        z2--;
                    }
                    else
                    {

                   
                        // Differing aligned parts are resolved by a recursive call on their own
                        // subtrees with the same D and X.
                        if (!ClassSubTrees.SubTreeEquality((SubTreeObject)DTDOneLevelSubTreeArray[z1], (SubTreeObject)XMLOneLevelSubTreeArray[z2]))
                        {
                            Console.WriteLine("recusrivite");

                                                      
                            EditScriptRecoveryConjunctiveDTD(((SubTreeObject)DTDOneLevelSubTreeArray[z1]).SubTree, ((SubTreeObject)XMLOneLevelSubTreeArray[z2]).SubTree, D, X);
                        }
                               
                       
                        // A "*" entry stays when it also took the previous document subtree.
                        if (((SubTreeObject)DTDOneLevelSubTreeArray[z1]).SubTree[0][2] != "*" || C[z1 - 1, z2 - 1] <= C[z1, z2 - 1])
                            z1--;
                        // Example: for a "*" part with C[z1-1, z2-1] = 3 and C[z1, z2-1] = 2, z1
                        // stays and only z2 moves, so the same DTD part is tried against the
                        // previous document part on the next pass.
                        z2--;
                   }
            }

            // Leftover DTD parts are deleted and leftover document parts are inserted; there is no
            // template flag in this version.
            for (; z1 > 0; z1--)
            {
                //DTD deletion
                ESObject ESNode = new ESObject("TreeDeletion", ((SubTreeObject)DTDOneLevelSubTreeArray[z1]).cost, ((SubTreeObject)DTDOneLevelSubTreeArray[z1]).SelfIndex, ((SubTreeObject)DTDOneLevelSubTreeArray[z1]).MostSimilarSubtreeIndexes);
                EScript.Add(ESNode);
            }
            for (; z2 > 0; z2--) 
            {
                // DTD subtree insertion;
                
                ESObject ESNode = new ESObject("TreeInsertion", ((SubTreeObject)XMLOneLevelSubTreeArray[z2]).cost, ((SubTreeObject)XMLOneLevelSubTreeArray[z2]).SelfIndex, ((SubTreeObject)XMLOneLevelSubTreeArray[z2]).MostSimilarSubtreeIndexes);
                EScript.Add(ESNode);
            }

            // Root step: both counters at 0 and different root names in column 0 give an Update
            // costing C[0,0]; roots with equal names add nothing.
            if (z1 == 0 && z2 == 0 && ((SubTreeObject)DTDOneLevelSubTreeArray[z1]).SubTree[0][0] != ((SubTreeObject)XMLOneLevelSubTreeArray[z2]).SubTree[0][0])
            {
                ArrayList emptyArray2 = new ArrayList();
               
                
                emptyArray2.Add(((SubTreeObject)XMLOneLevelSubTreeArray[z2]).SelfIndex);
               
                ESObject ESNode = new ESObject("Update", C[0, 0], ((SubTreeObject)DTDOneLevelSubTreeArray[z1]).SelfIndex, emptyArray2);
                EScript.Add(ESNode);

               
                
            }

          
         
        }
        /// <summary>
        /// Same traceback for two compact DTDs, with A and B as their flat subtree lists. Costs are
        /// copied without the "?"/"*" rule, unexplained parts of the second DTD are always
        /// insertions, equal aligned parts add a match of cost 0, and the root pair ends as an
        /// Update or an InitialMatch depending on five of its columns.
        /// </summary>
        private static void EditScriptRecoveryCompactDTD(string[][] DTD1, string[][] DTD2, ArrayList A, ArrayList B)
        {
            int i, j;
            Double[,] C = new Double[1, 1];
            ArrayList DTDOneLevelSubTreeArray1 = new ArrayList();
            ArrayList DTDOneLevelSubTreeArray2 = new ArrayList();

            // Both sides use the compact-DTD splitter, so both are tested with the compact-DTD
            // identity and equality checks.
            DTDOneLevelSubTreeArray1 = ClassSubTrees.OneLevelSubTreeIdentification_CompactDTD(DTD1);
            DTDOneLevelSubTreeArray2 = ClassSubTrees.OneLevelSubTreeIdentification_CompactDTD(DTD2);

            int k = 0;
            foreach (object subtreeDTD1 in DTDOneLevelSubTreeArray1)
            {
                for (int l = k; l < A.Count; l++)
                {     
                    bool TemporaryValue = ClassSubTrees.CompactDTDSubTreeIdentity_Relaxed((SubTreeObject)A[l], (SubTreeObject)subtreeDTD1);
                                           
                    if (TemporaryValue)
                    {
                        ((SubTreeObject)subtreeDTD1).cost = ((SubTreeObject)A[l]).cost;
                        ((SubTreeObject)subtreeDTD1).MostSimilarSubtreeIndexes = ((SubTreeObject)A[l]).MostSimilarSubtreeIndexes;
                        ((SubTreeObject)subtreeDTD1).SelfIndex = ((SubTreeObject)A[l]).SelfIndex;
                        k = l + 1;
                        break;
                    } 
                }
                Console.Write("");
            }

            k = 0;
            foreach (object subtreeDTD2 in DTDOneLevelSubTreeArray2)
            {
                for (int l = k; l < B.Count; l++)
                {
                    
                    bool TemporaryValue = ClassSubTrees.CompactDTDSubTreeIdentity_Relaxed((SubTreeObject)B[l], (SubTreeObject)subtreeDTD2);
                                           
                    if (TemporaryValue)
                    {
                        ((SubTreeObject)subtreeDTD2).cost = ((SubTreeObject)B[l]).cost;
                        ((SubTreeObject)subtreeDTD2).MostSimilarSubtreeIndexes = ((SubTreeObject)B[l]).MostSimilarSubtreeIndexes;
                        ((SubTreeObject)subtreeDTD2).SelfIndex = ((SubTreeObject)B[l]).SelfIndex;
                        k = l + 1;
                        break;
                    }
          
                }
                Console.WriteLine("");
            }

      
            i = DTDOneLevelSubTreeArray1.Count - 1;
            j = DTDOneLevelSubTreeArray2.Count - 1;
           
          

           
            Boolean subtree1Compare = false;
            Boolean subtree2Compare = false;
           

            // Matrix lookup as in the other versions, but both lists are tested with the strict
            // CompactDTDSubTreeIdentity.
            foreach (object aMatrix_obj in MatrixSystem)
            {
                foreach (object subtreeA in (ArrayList)((ArrayList)aMatrix_obj)[1])
                {
                   
                    foreach (object subtreeDTD1 in DTDOneLevelSubTreeArray1)
                    {
                        // Both sides are matched by identity (the node index, column 7): equal
                        // sub-trees elsewhere in the grammars have other matrices.
                        subtree1Compare = ClassSubTrees.CompactDTDSubTreeIdentity((SubTreeObject)subtreeA, (SubTreeObject)subtreeDTD1);
                    }
                }

                if (subtree1Compare)
                {
                    foreach (object subtreeB in (ArrayList)((ArrayList)aMatrix_obj)[2])
                    {
                        foreach (object subtreeDTD2 in DTDOneLevelSubTreeArray2)
                        {
                            subtree2Compare = ClassSubTrees.CompactDTDSubTreeIdentity((SubTreeObject)subtreeB, (SubTreeObject)subtreeDTD2);
                        }

                    }
                    if (subtree2Compare)
                    {
    
                            C = (Double[,])((ArrayList)aMatrix_obj)[0];
                            MatrixSystem.Remove(aMatrix_obj);

                        break;
                    }

                }
            
            }
 
            int z1 = i; int z2 = j;
   
            // Traceback as in the GML version without the template flag: deletion, then insertion,
            // then the diagonal.
            while (z1 > 0 && z2 > 0)
            {
                   
                    if (C[z1, z2] == C[z1 - 1, z2] + ((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).cost)
                    {
                        //DTD deletion
                        ESObject ESNode = new ESObject("TreeDeletion", ((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).cost, ((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SelfIndex, ((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).MostSimilarSubtreeIndexes);
                        EScript.Add(ESNode);
                        z1--;
                    }
                    else if (C[z1, z2] == C[z1, z2 - 1] + ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).cost)
                    {
                        // DTD subtree insertion;
                      
                        ESObject ESNode = new ESObject("TreeInsertion", ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).cost, ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SelfIndex, ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).MostSimilarSubtreeIndexes);
                        EScript.Add(ESNode);
                        z2--;
                    }
                    else  
                    {
                     
                   
                        // Differing aligned parts recurse with the same A and B; equal ones add an
                        // InitialMatch of cost 0 pointing at the second DTD part's SelfIndex.
                        if (!ClassSubTrees.CompactDTDSubTreeEquality((SubTreeObject)DTDOneLevelSubTreeArray1[z1], (SubTreeObject)DTDOneLevelSubTreeArray2[z2]))
                        {
                            Console.WriteLine("recusrivite");
                          
                            EditScriptRecoveryCompactDTD(((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SubTree, ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SubTree, A, B);
                        }

                        else if (ClassSubTrees.CompactDTDSubTreeEquality((SubTreeObject)DTDOneLevelSubTreeArray1[z1], (SubTreeObject)DTDOneLevelSubTreeArray2[z2]))
                        {
                            ArrayList emptyArray2 = new ArrayList();
                            emptyArray2.Add(((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SelfIndex);


                            ESObject ESNode = new ESObject("InitialMatch", 0, ((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SelfIndex, emptyArray2);
                            EScript.Add(ESNode);
                            
                        }
                               
                       
                        // Both counters move together after the diagonal step, whether it recursed
                        // or matched.
                        z1--;
                        z2--;
                   }
            }

            for (; z1 > 0; z1--)
            {
                //DTD deletion
                ESObject ESNode = new ESObject("TreeDeletion", ((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).cost, ((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SelfIndex, ((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).MostSimilarSubtreeIndexes);
                EScript.Add(ESNode);
            }
            for (; z2 > 0; z2--) 
            {
                // DTD subtree insertion;
                ESObject ESNode = new ESObject("TreeInsertion", ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).cost, ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SelfIndex, ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).MostSimilarSubtreeIndexes);
                EScript.Add(ESNode);
            }

            // The roots count as different if any of columns 0, 2, 3, 4 or 5 of their first rows
            // differ; column 1 is not compared. Different roots give an Update and equal ones an
            // InitialMatch, both costing C[0,0].
            if (z1 == 0 && z2 == 0 && ( (((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SubTree[0][0] != ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SubTree[0][0])
                || (((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SubTree[0][2] != ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SubTree[0][2])
                || (((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SubTree[0][3] != ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SubTree[0][3])
                || (((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SubTree[0][4] != ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SubTree[0][4])
               || (((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SubTree[0][5] != ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SubTree[0][5])))
            {
                ArrayList emptyArray2 = new ArrayList();

                emptyArray2.Add(((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SelfIndex);

                ESObject ESNode = new ESObject("Update", C[0, 0], ((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SelfIndex, emptyArray2);
                EScript.Add(ESNode);
            }
            else if (z1 == 0 && z2 == 0 && (((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SubTree[0][0] == ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SubTree[0][0])
                && (((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SubTree[0][2] == ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SubTree[0][2])
                && (((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SubTree[0][3] == ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SubTree[0][3])
                && (((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SubTree[0][4] == ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SubTree[0][4])
               && (((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SubTree[0][5] == ((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SubTree[0][5]))
            {
                ArrayList emptyArray2 = new ArrayList();

                emptyArray2.Add(((SubTreeObject)DTDOneLevelSubTreeArray2[z2]).SelfIndex);

                ESObject ESNode = new ESObject("InitialMatch", C[0, 0], ((SubTreeObject)DTDOneLevelSubTreeArray1[z1]).SelfIndex, emptyArray2);
                EScript.Add(ESNode);
            }
     
        }
         /// <summary>
         /// Processes, in rounds, every ESAndArraysObject appended to EScriptCollection since
         /// ESArrayCounter last moved: each one's two DTDs, subtree lists and edit script go to
         /// FirstLevelMappingDecomposition and then to AffichageEDMappingsCompactDTD, both given
         /// listBox1, the first also given MatcherParameters.
         /// </summary>
         private static void DecomposeMappings(double [] MatcherParameters, ListBox listBox1)
         {
             // Loops while entries lie beyond ESArrayCounter, so entries appended during a round
             // are handled in a later round, until a round appends none.
             while (ESArrayCounter < EScriptCollection.Count)
             {
                 ArrayList ESArrayList2 = new ArrayList();
                 // The pending entries are copied into a separate list so this round's work stays
                 // fixed even if the calls below append to EScriptCollection.
                 ESArrayList2.AddRange(EScriptCollection.GetRange(ESArrayCounter, EScriptCollection.Count - ESArrayCounter));
                 // The counter moves to the end before processing, so this round's entries are not
                 // taken again and only those appended from now on are left for the next round.
                 ESArrayCounter = EScriptCollection.Count;
              
                 int counter = ESArrayList2.Count;
                 for (int l = 0; l < counter; l++)
                 {
                     // For each entry, decomposition runs before display.
                     FirstLevelMappingDecomposition(((ESAndArraysObject)ESArrayList2[l]).DTD1, ((ESAndArraysObject)ESArrayList2[l]).DTD2, ((ESAndArraysObject)ESArrayList2[l]).A,
                                                    ((ESAndArraysObject)ESArrayList2[l]).B, ((ESAndArraysObject)ESArrayList2[l]).EScript, MatcherParameters, listBox1);
                     AffichageEDMappingsCompactDTD(((ESAndArraysObject)ESArrayList2[l]).DTD1, ((ESAndArraysObject)ESArrayList2[l]).DTD2, ((ESAndArraysObject)ESArrayList2[l]).A, ((ESAndArraysObject)ESArrayList2[l]).B, ((ESAndArraysObject)ESArrayList2[l]).EScript, listBox1);

                 }
             }
         }
      
        
    }
}
