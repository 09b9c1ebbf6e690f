/*
 * Produces altered versions of a grammar held as a jagged string array, where each row is a rule
 * with eight columns: label, depth, parent label, parent features, edge weight, insdel weight,
 * features and ref. Each of the three static methods first turns a percentage into a count of
 * rules, using the same rounding rule, and then relabels, appends or drops that many rows.
 * Relabeling writes into the rows it is given, while insertion and deletion build fresh row arrays
 * in which the features column is emptied. The methods share no state, so they can be called in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace XMLSimilarity
{
    /// <summary>
    /// Holds only static methods, so the public constructor gives an instance with no state.
    /// </summary>
    class ClassGrammarModification
    {
        public ClassGrammarModification()
        { }
      
       
        /// <summary>
        /// Renames a share of the rules to "Dummy" and empties their features, taking the rows from
        /// the end when Direction is "Up" and from the start for any other value. The caller's
        /// array is changed in place and returned as the same reference.
        /// </summary>
        public static string[][] Modif_UpdateLabel(string[][] Gram, double Modif_Percentage, string Direction)
        {
            

            int a = Gram.Length;
            int ModifiedElementsNum = 0;

            //Calculation of the number of modified elements ***********************************************************
            if (Modif_Percentage < 50)
            {
               // Below 50 the count rounds up and from 50 it rounds down, so 10 rules at 25% give
               // ceil(2.5) = 3 while 10 rules at 75% give floor(7.5) = 7. A percentage between 0
               // and 100 keeps the count within the row count.
               ModifiedElementsNum = Convert.ToInt32(Math.Ceiling(a * Modif_Percentage / 100));;
            }
            else
            {
                ModifiedElementsNum = Convert.ToInt32(Math.Floor(a * Modif_Percentage / 100));;
            }

            //Updating the label of the right elements *****************************************************************
            if (Direction == "Up")
            {
                int i;
                // With 10 rules and a count of 3, this walks indices 9, 8 and 7.
                for (i = Gram.Length - 1; i >= Gram.Length - ModifiedElementsNum; i--)
                {
                    Gram[i][0] = "Dummy";
                    Gram[i][6] = "";
                }
   
            }
            else
            {
                int i;
                for (i = 0; i < ModifiedElementsNum; i++)
                {
                    Gram[i][0] = "Dummy";
                    Gram[i][6] = "";
                }
            }

            //Returning the new modified grammar
            return Gram;

        }


        /// <summary>
        /// Returns a new grammar holding every original rule plus a count of appended "Dummy"
        /// rules. Each appended rule borrows its depth, parent and weight columns from an existing
        /// rule and gets a fresh ref.
        /// </summary>
        public static string[][] Modif_Insertion(string[][] Gram, double Modif_Percentage)
        {
            int a = Gram.Length;
            int ModifiedElementsNum = 0;

            //Calculation of the number of modified elements ***********************************************************
            if (Modif_Percentage < 50)
            {
                ModifiedElementsNum = Convert.ToInt32(Math.Ceiling(a * Modif_Percentage / 100)); ;
            }
            else
            {
                ModifiedElementsNum = Convert.ToInt32(Math.Floor(a * Modif_Percentage / 100)); ;
            }

            //Insertion of new elements *********************************************************************************
            string[][] NewRulGram = new string[Gram.Length + ModifiedElementsNum][];
            int i;

            //Copying the grammar rules into the new modified grammar
            for (i = 0; i < Gram.Length; i++)                                                                           
            {
                // Each row is copied into a new eight-slot array, so later edits to the result do
                // not reach the caller's rows, and the features column is cleared.
                NewRulGram[i] = new string[8];
                NewRulGram[i][0] = Gram[i][0];        //Label
                NewRulGram[i][1] = Gram[i][1];        //Depth
                NewRulGram[i][2] = Gram[i][2];        //Parent Label
                NewRulGram[i][3] = Gram[i][3];        //Parent Features
                NewRulGram[i][4] = Gram[i][4];        //Edge Weight
                NewRulGram[i][5] = Gram[i][5];        //Insdel weight
                NewRulGram[i][6] = "";
                NewRulGram[i][7] = Gram[i][7];        //Ref
            }

            //Updating the grammar
            int Upd_Ref = Convert.ToInt32(Gram[Gram.Length - 1][7])+1;
            // New refs continue from the last rule's ref, so Gram must be non-empty and its last
            // ref must parse as an integer. With a last ref of 41, the added rows get 42, 43 and
            // so on.
            if (ModifiedElementsNum < Gram.Length)
            {
                for (i = Gram.Length; i < Gram.Length + ModifiedElementsNum; i++)
                {
                    NewRulGram[i] = new string[8];
                    NewRulGram[i][0] = "Dummy";                                         //Label
                    // The source index i - (Gram.Length - 1) runs 1, 2, … count, which skips rule
                    // 0. With 10 rules and a count of 3, new rows 10, 11 and 12 copy from rules 1,
                    // 2 and 3.
                    NewRulGram[i][1] = Gram[i - (Gram.Length - 1)][1];                  //Depth
                    NewRulGram[i][2] = Gram[i - (Gram.Length - 1)][2];                  //Parent Label
                    NewRulGram[i][3] = Gram[i - (Gram.Length - 1)][3];                  //Parent Features
                    NewRulGram[i][4] = Gram[i - (Gram.Length - 1)][4];                  //Edge Weight
                    NewRulGram[i][5] = Gram[i - (Gram.Length - 1)][5];                  //Insdel weight
                    NewRulGram[i][6] = "";                                              //Features
                    NewRulGram[i][7] = Upd_Ref.ToString();                              //Ref 
                    Upd_Ref++;
                }
            }
            else
            {
                // Here the count equals the rule count, as it does at 100%, and rule number count
                // does not exist. So the loop stops one short, and the last new row copies from
                // the final rule instead. With 4 rules, rows 4–6 copy from rules 1–3 and row 7
                // copies from rule 3.
                for (i = Gram.Length; i < Gram.Length + ModifiedElementsNum-1; i++)
                {
                    NewRulGram[i] = new string[8];
                    NewRulGram[i][0] = "Dummy";                                         //Label
                    NewRulGram[i][1] = Gram[i - (Gram.Length - 1)][1];                  //Depth
                    NewRulGram[i][2] = Gram[i - (Gram.Length - 1)][2];                  //Parent Label
                    NewRulGram[i][3] = Gram[i - (Gram.Length - 1)][3];                  //Parent Features
                    NewRulGram[i][4] = Gram[i - (Gram.Length - 1)][4];                  //Edge Weight
                    NewRulGram[i][5] = Gram[i - (Gram.Length - 1)][5];                  //Insdel weight
                    NewRulGram[i][6] = "";                                              //Features
                    NewRulGram[i][7] = Upd_Ref.ToString();                              //Ref 
                    Upd_Ref++;
                }
                NewRulGram[NewRulGram.Length - 1] = new string[8];
                NewRulGram[NewRulGram.Length - 1][0] = "Dummy";                         //Label
                NewRulGram[NewRulGram.Length - 1][1] = Gram[Gram.Length - 1][1];        //Depth
                NewRulGram[NewRulGram.Length - 1][2] = Gram[Gram.Length - 1][2];        //Parent Label
                NewRulGram[NewRulGram.Length - 1][3] = Gram[Gram.Length - 1][3];        //Parent Features
                NewRulGram[NewRulGram.Length - 1][4] = Gram[Gram.Length - 1][4];        //Edge Weight
                NewRulGram[NewRulGram.Length - 1][5] = Gram[Gram.Length - 1][5];        //Insdel weight
                NewRulGram[NewRulGram.Length - 1][6] = "";                              //Features
                NewRulGram[NewRulGram.Length - 1][7] = Upd_Ref.ToString();              //Ref 
                Upd_Ref++;
            }

            //Returning the updated grammar
            return NewRulGram;

        }

        /// <summary>
        /// Returns a new grammar with a count of rules removed. "Classic" keeps the leading rows.
        /// Any other Type removes rules starting from the deepest level, given by MaxDepthGram, and
        /// keeps the survivors in their original order.
        /// </summary>
        public static string[][] Modif_Deletion(string[][] Gram, int MaxDepthGram, string Type, double Modif_Percentage)
        {

            int a = Gram.Length;
            int ModifiedElementsNum = 0;

            //Calculation of the number of modified elements ***********************************************************
            if (Modif_Percentage < 50)
            {
                ModifiedElementsNum = Convert.ToInt32(Math.Ceiling(a * Modif_Percentage / 100)); ;
            }
            else
            {
                ModifiedElementsNum = Convert.ToInt32(Math.Floor(a * Modif_Percentage / 100)); ;
            }


            //Deletion of rules of the new grammar
            string[][] NewRulGram = new string[Gram.Length - ModifiedElementsNum][];
            int i;
            // The classic path keeps the first Gram.Length - count rows, which drops the tail.
            if(Type == "Classic")
            {
                //Copying the grammar rules into the new modified grammar
                for (i = 0; i < NewRulGram.Length; i++)                                                                           
                {   
                    NewRulGram[i] = new string[8];
                    NewRulGram[i][0] = Gram[i][0];        //Label
                    NewRulGram[i][1] = Gram[i][1];        //Depth
                    NewRulGram[i][2] = Gram[i][2];        //Parent Label
                    NewRulGram[i][3] = Gram[i][3];        //Parent Features
                    NewRulGram[i][4] = Gram[i][4];        //Edge Weight
                    NewRulGram[i][5] = Gram[i][5];        //Insdel weight
                    NewRulGram[i][6] = "";
                    NewRulGram[i][7] = Gram[i][7];        //Ref
            }
            }
            else
            {
                //Initializing the structures
                System.Collections.ArrayList New_RulGram = new System.Collections.ArrayList(Gram);
                // Writes the starting depth to the console.
                Console.WriteLine("Depthththththt  ==  "+MaxDepthGram);
               
                //Deleting the elements with MaxDepth
                i = 0;
                // Stop records whether the current scan removed a row. This decides between
                // counting a deletion and lowering the depth level.
                bool Stop = false;
                while(i < Gram.Length - NewRulGram.Length)
                {
                    // Each scan removes only the first row at the current depth and then breaks
                    // out, because the ArrayList cannot be changed while the foreach is still
                    // enumerating it. If no row matches, the depth drops by one and the scan
                    // repeats. With depths [0,1,2,2,1], a start depth of 2 and 3 deletions, the
                    // two depth-2 rows go first, and then the first depth-1 row goes.
                    foreach(string[] Temp in  New_RulGram)
                    {
                        if(Convert.ToInt32(Temp[1]) == MaxDepthGram)
                        {
                            New_RulGram.Remove(Temp);
                            Stop = true;
                            break;
                        }
                    }
                    if(Stop == false)
                    { MaxDepthGram--; }
                    else
                    {
                        i++;
                        Stop = false;
                    }
                }

                int j;
                // After exactly count removals, the list holds as many rows as NewRulGram, and
                // their order matches Gram.
                for(j = 0; j < New_RulGram.Count; j++)
                {
                    NewRulGram[j] = new string[8];
                    NewRulGram[j][0] = ((string[]) New_RulGram[j])[0];                      //Label
                    NewRulGram[j][1] = ((string[]) New_RulGram[j])[1];                      //Depth
                    NewRulGram[j][2] = ((string[]) New_RulGram[j])[2];                      //Parent Label
                    NewRulGram[j][3] = ((string[]) New_RulGram[j])[3];                      //Parent Features
                    NewRulGram[j][4] = ((string[]) New_RulGram[j])[4];                      //Edge Weight
                    NewRulGram[j][5] = ((string[]) New_RulGram[j])[5];                      //Insdel weight
                    NewRulGram[j][6] = "";
                    NewRulGram[j][7] = ((string[]) New_RulGram[j])[7];                      //Ref
                }

            }

            //Returning the updated grammar
            return NewRulGram;

        }
    }
}
