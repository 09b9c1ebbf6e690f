using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;//Instrospection
using System.Text.RegularExpressions;
using System.IO;


namespace XMLSimilarity
{
    /// <summary>
    /// Turns a schema, a data document and a query document into row arrays and shows them in tree
    /// views. Each row's level drives nesting, and its type or flag picks the icon.
    /// </summary>
    public class ClassReadingGML
    {
        /***************************************************************************************************************/
        /*public static System.Collections.ArrayList ProcessingSchemaFile(string SchemaName, string chemin)           *
         *                                                                                                             *
         *                                        Description of the method                                            *
         *                                                                                                             *
         * Processes the content of a same GML Application schema file and returns it as a flagged array.             *
         * Each component of the array is a 2-sized array. Its first component is an element value, its second is the *
         * root path of the element value.                                                                             */
        /***************************************************************************************************************/
        public static System.Collections.ArrayList ProcessingSchemaFile(string SchemaName, string chemin)
        {
            // Of the form : the element Value, its root path
            // ex :    element value : geom, rootpath : /CTlocal(takeoverFeature)/takeoverComponent(MS_Minimum)/geom
            string DocContent = ClassLectureDocuments.ReadingFile(SchemaName, chemin);

            // Result rows are string[2]: the declared name and its typed path.
            ArrayList alGMLInformations = new ArrayList();

            ArrayList alTemp = new ArrayList();
            // The single empty prefix gives elements declared outside any complexType a path rooted
            // at nothing, e.g. "/RoadType(road)".
            alTemp.Add("");
            //Detecting Errors
            //'error-1' : mismatch of '<' and '>' characters
            Regex rNonClosing = new Regex(@"\<[^\<\>]*(\<+|\>+)[^\<\>]*\>");
            // The middle part is a run of one bracket, as in "<a <b>" or "<a>>", so two tags
            // written back to back, as in "<a><b>", do not match.
            Match mNonClosing = rNonClosing.Match(DocContent);

            //'error-2' : detects a problem in a declaration attribute, such as wrongly quoting some value (not having a " before white space before =)
            Regex rProblemVal = new Regex(@"\=""[^\<\>""]*(([\<\>]) | (\=))");
            // The spaces inside this pattern are literal. It fires only when an open value runs
            // into a bracket followed by a space, or into a space followed by '='. Example:
            // name="road type ="RoadType" matches from =" up to " =".
            Match mProblemVal = rProblemVal.Match(DocContent);

            //'error-3' : idem as error-2, when non-double-quoted value precedes has: localhost="CTLocal
            Regex rProblemVal2 = new Regex(@"\=\s*[a-zA-Z0-9-_]+[a-zA-Z0-9-_\s]*[\<\>""]");
            // Catches an unquoted value that ends at a bracket or a quote. Example: name=road
            // type="RoadType" matches "=road type" plus the quote.
            Match mProblemVal2 = rProblemVal2.Match(DocContent);

            //'warning-1' : detecting attributes with an empty value, e.g. : xmlns:localhost=""
            Regex rEmptyVal = new Regex(@"\=\s*""\s*""");
            Match mEmptyVal = rEmptyVal.Match(DocContent);

            // Errors and warnings
            String Message;
            // The checks run in this order and the first hit throws. Only one problem is reported
            // per call, with the matched text in the message.
            if (mNonClosing.Success)
            {
                Message = "Error in Declaration " + mNonClosing.Value;
                throw new ClassDetailedException(2, Message);
            }

            if (mProblemVal.Success)
            {
                Message = "Error in Declaration " + mProblemVal.Value;
                throw new ClassDetailedException(2, Message);
            }

            if (mProblemVal2.Success)
            {
                Message = "Error in Declaration " + mProblemVal2.Value;
                throw new ClassDetailedException(2, Message);
            }

            // This check throws just like the errors above, so an empty attribute value such as
            // xmlns:x="" stops processing instead of only warning.
            if (mEmptyVal.Success)
            {
                Message = "Might want to revise schema declaration: " + mEmptyVal.Value;
                throw new ClassDetailedException(2, Message);
            }


            // Every span from '<' to the next '>' counts as a tag, including closing tags and
            // comments.
            Regex Rbalises = new Regex(@"\<[^\<\>]*\>");

            MatchCollection mc = Rbalises.Matches(DocContent);

            string TypeName = "";
            // The tags are read again after a reading that adds entries, so that a complexType
            // also reaches elements of its type declared after it; an entry is added once. Before
            // holds the count when the reading began. TypeDepth counts the open complexTypes.
            int Before = 0;
            bool Last = false;
            int TypeDepth = 0;
            ArrayList alPaths = new ArrayList();

            // A 2D array to contain elements
            for (int i = 0; i < mc.Count; i++)
            {
                Regex rElemName = new Regex(@"((name)|(Name))\s*\=\s*""\s*[a-zA-Z0-9-_\s]+\s*""\s*");
                string StrElemName = rElemName.Match(mc[i].Value).Value;

                Regex rElemVal = new Regex(@"""\s*[a-zA-Z0-9-_+\s]+");
                string StrElemVal = rElemVal.Match(StrElemName).Value;

                if (StrElemVal != "") //to remove the quotes 
                {

                    // Drops the opening quote that the pattern captures. Trim then removes spaces
                    // that were inside the quotes, while spaces within the name are kept.
                    StrElemVal = StrElemVal.Substring(1, StrElemVal.Length - 1);
                    StrElemVal = StrElemVal.Trim();

                }


                Regex rEType = new Regex(@"((type)|(Type))\s*\=\s*""\s*[a-zA-Z0-9-_+\s]+\s*""\s*");
                string StrETypeName = rEType.Match(mc[i].Value).Value;
                Regex rETypeName = new Regex(@"""\s*[a-zA-Z0-9-_+\s]+");
                string StrETypeVal = rETypeName.Match(StrETypeName).Value;

                if (StrETypeVal != "") //to remove the quotes 
                {
                    StrETypeVal = StrETypeVal.Substring(1, StrETypeVal.Length - 1);
                    StrETypeVal = StrETypeVal.Trim();
                }



                Regex rTypeName = new Regex(@"((complexType)|(ComplexType))\s*((name)|(Name))\s*\=\s*""\s*[a-zA-Z0-9-_+\s]+\s*""\s*");
                string StrTypeName = rTypeName.Match(mc[i].Value).Value;

                // A complexType tag replaces the prefix list with the path of every entry so far
                // whose last segment has this type. Its child elements are then recorded once
                // under each of those parents. If no entry uses the type, the list stays empty
                // and, in the last reading, the next named element throws.
                if (StrTypeName != "") //To rstore a type and the processing of names 
                {
                    alTemp.Clear();
                    Regex rTypeNameVal = new Regex(@"((name)|(Name))\s*\=\s*""\s*[a-zA-Z0-9-_+\s]+\s*""\s*");
                    string StrTypeNameVal = rTypeNameVal.Match(mc[i].Value).Value;
                    Regex rTypeName2 = new Regex(@"""\s*[a-zA-Z0-9-_\s]+");
                    // The name is read from StrElemName, the name attribute of this same tag. This
                    // pattern has no '+', unlike the type patterns.
                    string StrTypeVal2 = rTypeName2.Match(StrElemName).Value;
                    if (StrTypeVal2 != "") //to remove the quotes 
                    {
                        StrTypeVal2 = StrTypeVal2.Substring(1, StrTypeVal2.Length - 1);
                        StrTypeVal2 = StrTypeVal2.Trim();
                        int count = 0;
                        foreach (string[] StrGMLInformation in alGMLInformations)
                        {


                            // Example: the last segment of "/RoadType(road)" is "/RoadType(road)".
                            // Cutting at "(" leaves "/RoadType", and dropping the slash below
                            // gives "RoadType" to compare with the complexType name.
                            string TypeDetection = StrGMLInformation[1].Substring(StrGMLInformation[1].LastIndexOf("/"), StrGMLInformation[1].Length - StrGMLInformation[1].LastIndexOf("/"));
                            TypeDetection = TypeDetection.Remove(TypeDetection.IndexOf("("), TypeDetection.Length - TypeDetection.IndexOf("("));

                            if (TypeDetection != "")
                            {


                                // An entry below another of this type, as in a recursive type, is
                                // no parent: its children would be read again in every reading.
                                if (TypeDetection.Remove(0, 1) == StrTypeVal2 && StrGMLInformation[1].IndexOf("/" + StrTypeVal2 + "(") == StrGMLInformation[1].LastIndexOf("/"))
                                {
                                    TypeName = StrGMLInformation[1];
                                    alTemp.Add(TypeName);
                                }
                            }
                            count++;
                        }
                    }
                }
                // The process with the element values
                if (StrElemVal != "" && StrTypeName == "")
                {
                    if (alTemp.Count == 0 && Last)
                    {
                        Message = "Element '" + StrElemVal + "' is declared within an unused type";
                        throw new ClassDetailedException(2, Message);
                    }
                    for (int j = 0; j < alTemp.Count; j++)
                    {
                        string[] SchemaSpecifications = new string[2];//We put the information in 2 parts, wchich are: the element value, and the root concatenation of means of execution with name attributes
                        SchemaSpecifications[0] = StrElemVal;
                        // Each entry is {name, prefix + "/" + type + "(" + name + ")"}. Example:
                        // element width of type number under complexType RoadType gives {"width",
                        // "/RoadType(road)/number(width)"}. A missing type attribute gives
                        // "/(width)".
                        SchemaSpecifications[1] = alTemp[j] + "/" + StrETypeVal + "(" + StrElemVal + ")";

                        if (!alPaths.Contains(SchemaSpecifications[1]))
                        {
                            alPaths.Add(SchemaSpecifications[1]);
                            alGMLInformations.Add(SchemaSpecifications);
                        }
                    }
                }

                // Unnamed complexTypes may open inside a named one: the end of the outermost
                // returns to the global declarations.
                Match mTypeTag = Regex.Match(mc[i].Value, @"^\<\s*(\/?)\s*([a-zA-Z0-9-_]+\:)?((complexType)|(ComplexType))[\s\>\/]");
                if (mTypeTag.Success)
                {
                    TypeDepth = TypeDepth + (mTypeTag.Groups[1].Value == "/" ? -1 : 1) - (mc[i].Value.EndsWith("/>") ? 1 : 0);
                    if (TypeDepth == 0)
                    {
                        alTemp.Clear();
                        alTemp.Add("");
                    }
                }

                // The last reading follows the first that adds no entry.
                if (i == mc.Count - 1 && !Last)
                {
                    Last = alGMLInformations.Count == Before;
                    Before = alGMLInformations.Count;
                    TypeDepth = 0;
                    alTemp.Clear();
                    alTemp.Add("");
                    i = -1;
                }
            }

            return alGMLInformations;
        }
        /********************************************************************************************************************************/
        /*public static string ElementPath(string Path)                                                                            */
        /*                                                                                                                              */
        /*Removes elements types from XML element path in GML schema definition to enable their comparison to normal declared xml paths */
        /********************************************************************************************************************************/
        public static string ElementPath(string Path)
        {
            string Result = "";

            // Keeps only the names inside parentheses. Example: "/RoadType(road)/number(width)"
            // becomes "/road/width". A path with no parentheses gives "".
            Regex rPathTrail = new Regex(@"\([a-zA-Z0-9-_\s]+\)");

            MatchCollection mcPath = rPathTrail.Matches(Path);

            for (int i = 0; i < mcPath.Count; i++)
            {
                Result = Result + "/" + mcPath[i].Value.Remove(mcPath[i].Value.Length - 1, 1).Remove(0, 1);

            }

            return Result;
        }

        /***************************************************************************************************************/
        /*public static string[][] GeneratingGMLTree(                                                                  *
         *                                             string GMLFileName,                                             *
         *                                             string GMLFilePath,                                             *
         *                                             string GMLSchemaFileName,                                       *
         *                                             string GMLSchemaFilePath                                        *
         *                                          )                                                                  *
         *                                                                                                             *
         *                                        Description of the method                                            *
         *                                                                                                             *
         * Processes content of a GML data document with its GML Application schema document, then returns it as a    *
         * flagged array.Working methodology of the method, in detail.                                                 *
         *   1. Through method ProcessingSchemaFile:Scanning the Application schema ML tags to find where the         *
         *      Application feature types, associated to the data document feature information values, are all defined*
         *      Retrieval of attribute feature types in the form of a 2-sized array where the first component is the  *
         *      element value and the second is the root path of the element value.                                    *
         *   2. Through method ReadingDocument_PathIdentification: Scanning the GML data document to identify info. of *
         *      feature attributes. Each attribute of a feature is of the form of a 4-sized array where:               *
         *         - The 1st component is the attribute file                                                           *
         *         - The 2nd component is its tree level                                                               *
         *         - The 3rd component is its root path                                                                *
         *         - The 4th component is the text value                                                               *
         *   3. Comparing each of the attribute feature element values of the data document (1st component) with the   *
         *      element value of each of the declared attribute feature element values (1st component). If an element  *
         *      value matching is found, go to point 4 below.                                                          *
         *   4. Elements path of identified attribute feature element values of point 3 is preprocessed to remove      *
         *      element types (Method ElementPath)                                                                     *
         *   5. If the result of point 4 corresponds to attribute feature root path identified in point 2, then the    *
         *      name of the element type(feature type) from which the attribute feature is declared is fetched (shown  *
         *      in point 3) and appended to its path in notation (root path). Otherwise return error.                  */
        /***************************************************************************************************************/
        public static string[][] GeneratingGMLTree(string GMLFileName, string GMLFilePath, string GMLSchemaFileName, string GMLSchemaFilePath)
        {
            //Of the form : element name - its level - its element value - its root path
            //ex :    element name:FIDENTIFICATION,level:2,element value:, root path :/CTlocal
            string[][] alGML = ClassLectureDocuments.ReadingDocument_PathIdentification(GMLFileName, GMLFilePath);
            ArrayList alGMLSchema = ClassReadingGML.ProcessingSchemaFile(GMLSchemaFileName, GMLSchemaFilePath);

            // Output rows have five columns: the label without its ':' prefix, the level, the
            // trimmed path, column 3 copied unchanged, and one of String, Number, Date or
            // GeoEntity.
            string[][] alGMLTemp = new string[alGML.Length][];

            // A temporary AlGMlSchema
            for (int i = 0; i < alGML.Length; i++)
            {

                alGMLTemp[i] = new string[5];
                // Labels starting with ':' are text values. Their own path must equal a declared
                // path, and the declared type sets column 4. Other labels are elements: path plus
                // "/" plus label must match, and they are always typed GeoEntity. An empty label
                // throws here.
                if (alGML[i][0].Substring(0, 1) == ":")//TO SEPARATE THE ELEMENT VALUES
                {
                    alGMLTemp[i][0] = alGML[i][0].Remove(0, 1);
                    alGMLTemp[i][1] = alGML[i][1];
                    if (alGML[i][2] != "")
                    {
                        // The last character of the path is dropped before the path is compared
                        // with ElementPath results.
                        alGMLTemp[i][2] = alGML[i][2].Remove(alGML[i][2].Length - 1, 1);
                    }
                    else
                    {
                        alGMLTemp[i][2] = alGML[i][2];
                    }
                    alGMLTemp[i][3] = alGML[i][3];

                    // Despite its name, error turns true when a declaration matches. If it is
                    // still false after the loop, none did, and the whole document is rejected.
                    bool error = false;

                    for (int j = 0; j < alGMLSchema.Count; j++)
                    {
                        string TempElementPath = ElementPath(((string[])alGMLSchema[j])[1]);

                        // The first matching declaration wins. The empty check keeps a declaration
                        // without parentheses from matching an empty path.
                        if (TempElementPath == alGMLTemp[i][2] && TempElementPath != "")
                        {
                            error = true;

                            string ElementType = ((string[])alGMLSchema[j])[1].Substring(((string[])alGMLSchema[j])[1].LastIndexOf("/"), ((string[])alGMLSchema[j])[1].Length - ((string[])alGMLSchema[j])[1].LastIndexOf("/"));

                            // Example: "/RoadType(road)/number(width)" gives the last segment
                            // "/number(width)", then "/number", then "number". Case is ignored, so
                            // "NUMBER" also maps to "Number".
                            ElementType = ElementType.Remove(ElementType.IndexOf("("), ElementType.Length - ElementType.IndexOf("(")).Remove(0, 1);

                            if (ElementType.ToLower() == "string")
                            {
                                ElementType = "String";
                            }
                            else if (ElementType.ToLower() == "number")
                            {
                                ElementType = "Number";
                            }
                            else if (ElementType.ToLower() == "date")
                            {
                                ElementType = "Date";
                            }
                            else
                            {
                                // Any declared type other than string, number or date stops the
                                // whole document.
                                string Message = "GML type '" + ElementType + "' associated to element value '" + alGMLTemp[i][0] + "' of element '" +
                                    alGMLTemp[i][2] + "', is not currently supported in our system";
                                throw new ClassDetailedException(2, Message);

                            }


                            alGMLTemp[i][4] = ElementType;
                            break;

                        }

                    }
                    if (error == false)
                    {
                        string Message = "GML schema declaration corresponding to GML element of label  '" + alGMLTemp[i][0] + "' and root path '" +
                            alGMLTemp[i][2] + "' could not be found in GML schema definition";
                        throw new ClassDetailedException(2, Message);
                    }

                }

                else
                {

                    alGMLTemp[i][0] = alGML[i][0];
                    alGMLTemp[i][1] = alGML[i][1];
                    if (alGML[i][2] != "")
                    {
                        alGMLTemp[i][2] = alGML[i][2].Remove(alGML[i][2].Length - 1, 1);
                    }
                    else
                    {
                        alGMLTemp[i][2] = alGML[i][2];
                    }
                    alGMLTemp[i][3] = alGML[i][3];

                    bool error = false;

                    for (int j = 0; j < alGMLSchema.Count; j++)
                    {
                        string TempElementPath = ElementPath(((string[])alGMLSchema[j])[1]);
                        if (TempElementPath == alGMLTemp[i][2] + "/" + alGMLTemp[i][0] && TempElementPath != "")
                        {
                            error = true;
                            alGMLTemp[i][4] = "GeoEntity";
                            break;

                        }

                    }
                    if (error == false)
                    {
                        string Message = "GML schema declaration corresponding to GML element of label  '" + alGMLTemp[i][0] + "' and root path '" +
                            alGMLTemp[i][2] + "' could not be found in GML schema definition";
                        throw new ClassDetailedException(2, Message);
                    }
                }
            }
            return alGMLTemp;
        }

        /***************************************************************************************************************/
        /*public static string[][] GeneratingGMLQueryTree(                                                             *
         *                                                    string GMLQueryFileName,                                 *
         *                                                    string GMLFilePath                                       *
         *                                                )                                                            *
         *                                        Description of the method                                            *
         *                                                                                                             *
         * Processes content of a GML Query document and returns it as a flagged array. A total of 4 tags are used to  *
         * the query information.  '$'->following axis, '!'->preceding axis, '^'->child axis and '|'->attribute axis.  *
         * '&' means that a node has been distinguished. Math operators used are: 'e' for equal to, 'lt' for lower     *
         * than, 'le' for lower than or equal to, 'ht' for higher than, and 'he' for higher than or equal to.         */
        /***************************************************************************************************************/
        public static string[][] GeneratingGMLQueryTree(string GMLQueryFileName, string GMLQueryFilePath)
        {
            string[][] alGMLQueryTemp = ClassLectureDocuments.ReadingQuery_PathIdentification(GMLQueryFileName, GMLQueryFilePath);
            string[][] alGMLQuery = new string[alGMLQueryTemp.Length][];

            for (int i = 0; i < alGMLQueryTemp.Length; i++)
            {
                // Output rows have six columns: label, columns 1 to 3 copied, type, and
                // "Distinguished" or "".
                alGMLQuery[i] = new string[6];
                // The first character selects the value type: '|' gives P_String, ':' P_Number,
                // '!' P_Date, and any other label is a GeoEntity. An empty label throws here.
                if (alGMLQueryTemp[i][0].Substring(0, 1) == "|" || alGMLQueryTemp[i][0].Substring(0, 1) == ":" || alGMLQueryTemp[i][0].Substring(0, 1) == "!")
                {
                    // A trailing '&' marks the node Distinguished and is removed. The check runs
                    // before Trim, so a '&' followed by spaces stays in the label and the node is
                    // not marked. Example: "|e Paris&" becomes label "e Paris", P_String,
                    // Distinguished.
                    if (alGMLQueryTemp[i][0].Substring(alGMLQueryTemp[i][0].Length - 1, 1) == "&")
                    {
                        alGMLQuery[i][0] = alGMLQueryTemp[i][0].Remove(alGMLQueryTemp[i][0].Length - 1, 1).Remove(0, 1).Trim();
                        alGMLQuery[i][5] = "Distinguished";
                    }
                    else
                    {
                        alGMLQuery[i][0] = alGMLQueryTemp[i][0].Remove(0, 1).Trim();
                        alGMLQuery[i][5] = "";
                    }

                    alGMLQuery[i][1] = alGMLQueryTemp[i][1];
                    alGMLQuery[i][2] = alGMLQueryTemp[i][2];
                    alGMLQuery[i][3] = alGMLQueryTemp[i][3];

                    if (alGMLQueryTemp[i][0].Substring(0, 1) == "|")
                    {
                        alGMLQuery[i][4] = "P_String";
                    }
                    else if (alGMLQueryTemp[i][0].Substring(0, 1) == ":")
                    {
                        alGMLQuery[i][4] = "P_Number";
                    }
                    else
                    {
                        alGMLQuery[i][4] = "P_Date";
                    }
                }
                else
                {

                    if (alGMLQueryTemp[i][0].Substring(alGMLQueryTemp[i][0].Length - 1, 1) == "&")
                    {
                        alGMLQuery[i][0] = alGMLQueryTemp[i][0].Remove(alGMLQueryTemp[i][0].Length - 1, 1).Trim();
                        alGMLQuery[i][5] = "Distinguished";
                    }
                    else
                    {
                        alGMLQuery[i][0] = alGMLQueryTemp[i][0].Trim();
                        alGMLQuery[i][5] = "";
                    }

                    alGMLQuery[i][1] = alGMLQueryTemp[i][1];
                    alGMLQuery[i][2] = alGMLQueryTemp[i][2];
                    alGMLQuery[i][3] = alGMLQueryTemp[i][3];
                    alGMLQuery[i][4] = "GeoEntity";
                }
            }

            return alGMLQuery;
        }
         /**************************************************************************************************************************/
        /*public static string queryNodeOperators(string QueryNodeLabel)                                                                             *                          
         *                                                                                                                                            *              
         *                                        Description of the method                                                                           *
         * Replaces the operators used to express conditions in XML query documents by their graphical representations.                               */
         /**************************************************************************************************************************/
        public static string queryNodeOperators(string QueryNodeLabel)
        {
            // Each code needs its trailing space: "e 5" becomes "= 5" and "lt 10" becomes "< 10".
            // "e5", or a label with no code, comes back unchanged. Only the leading code is
            // replaced.
            if (QueryNodeLabel.StartsWith("e "))
            {
                QueryNodeLabel = "= " + QueryNodeLabel.Remove(0, 2);
            }

            else if (QueryNodeLabel.StartsWith("lt "))
            {
                QueryNodeLabel = "< " + QueryNodeLabel.Remove(0, 3);
            }

            else if (QueryNodeLabel.StartsWith("le "))
            {
                QueryNodeLabel = "<= " + QueryNodeLabel.Remove(0, 3);
            }

            else if (QueryNodeLabel.StartsWith("ht "))
            {
                QueryNodeLabel = "> " + QueryNodeLabel.Remove(0, 3);
            }

            else if (QueryNodeLabel.StartsWith("he "))
            {
                QueryNodeLabel = ">= " + QueryNodeLabel.Remove(0, 3);
            }

            return QueryNodeLabel;
        }
         /**************************************************************************************************************************/
        /*public static string RemoveQueryNodeOperators(string QueryNodeLabel)                                                                                */
         /*                                                                                                                                           *   
         *Removes operator notations at the beginning of a node label in the XML query document              *
         *                                                                                                                                           */
         /**************************************************************************************************************************/
        public static string RemoveQueryNodeOperators(string QueryNodeLabel)
        {
            // Strips the same prefixes as queryNodeOperators, so the two lists must stay in step.
            // Example: "he 3" becomes "3".
            if (QueryNodeLabel.StartsWith("e "))
            {
                QueryNodeLabel = QueryNodeLabel.Remove(0, 2);
            }

            else if (QueryNodeLabel.StartsWith("lt "))
            {
                QueryNodeLabel = QueryNodeLabel.Remove(0, 3);
            }

            else if (QueryNodeLabel.StartsWith("le "))
            {
                QueryNodeLabel = QueryNodeLabel.Remove(0, 3);
            }

            else if (QueryNodeLabel.StartsWith("ht "))
            {
                QueryNodeLabel = QueryNodeLabel.Remove(0, 3);
            }

            else if (QueryNodeLabel.StartsWith("he "))
            {
                QueryNodeLabel = QueryNodeLabel.Remove(0, 3);
            }

            return QueryNodeLabel;
        }



        /***************************************************************************************************/
        /*public static void BuildGMLDataTree(string[][] GMLDoc,TreeView treeView)                          *
         *                                                                                                 *
         *                                        Description of the method                                *
         *                                                                                                 *
         * Displays root path information of GML data document elements to be graphically visualized      */
        /***************************************************************************************************/
        public static void BuildGMLDataTree(string[][] GMLDoc, TreeView treeView)
        {

            // Nodes for the tree.This array will be cleared from the generated XML file
            TreeNode[] MyNodes = new TreeNode[GMLDoc.Length];

            // Image indices for data nodes are 1 String, 2 Number, 3 Date and 0 for anything else,
            // used for both the normal and the selected image. GMLDoc must hold at least one row.
            if (GMLDoc[0][4] == "String")
            {
                MyNodes[0] = new TreeNode(GMLDoc[0][0], 1, 1);
            }
            else if (GMLDoc[0][4] == "Number")
            {
                MyNodes[0] = new TreeNode(GMLDoc[0][0], 2, 2);
            }
            else if (GMLDoc[0][4] == "Date")
            {
                MyNodes[0] = new TreeNode(GMLDoc[0][0], 3, 3);
            }
            else
            {
                MyNodes[0] = new TreeNode(GMLDoc[0][0], 0, 0);
            }
            // Nodes are appended, so anything already in treeView stays. Row 0 is the only root
            // this method adds.
            treeView.Nodes.Add(MyNodes[0]);

            for (int i = 1; i < GMLDoc.Length; i++)
            {

                // The parent is the nearest earlier row with a smaller level, so rows must be in
                // document order. Convert.ToInt32 throws on a non-numeric level. A row with no
                // such earlier row gets no node and is not shown.
                for (int j = i - 1; j >= 0; j--)
                {
                    if ((Convert.ToInt32(GMLDoc[j][1]) < Convert.ToInt32(GMLDoc[i][1])))
                    {

                        if (GMLDoc[i][4] == "String")
                        {
                            MyNodes[i] = new TreeNode(GMLDoc[i][0], 1, 1);
                        }
                        else if (GMLDoc[i][4] == "Number")
                        {
                            MyNodes[i] = new TreeNode(GMLDoc[i][0], 2, 2);
                        }
                        else if (GMLDoc[i][4] == "Date")
                        {
                            MyNodes[i] = new TreeNode(GMLDoc[i][0], 3, 3);
                        }
                        else
                        {
                            MyNodes[i] = new TreeNode(GMLDoc[i][0], 0, 0);
                        }
                        MyNodes[j].Nodes.Add(MyNodes[i]);
                        break;
                    }
                }
                Console.WriteLine(GMLDoc[i][0]);
            }

            // ExpandAll expands every node in the view, including nodes added by earlier calls.
            treeView.ExpandAll();

        }


        /***************************************************************************************************/
        /*public static void BuildGMLQueryTree(string[][] GMLQuery,TreeView treeView)                      *
        *                                                                                                 *
         *                                       Description of the method                                *
        *                                                                                                 *
         *Displays root path information of GML query document elements to be graphically visualized      */
        /***************************************************************************************************/
        public static void BuildGMLQueryTree(string[][] GMLQuery, TreeView treeView)
        {

            // Nodes for the tree.This array will be cleared from the generated XML file
            TreeNode[] MyNodes = new TreeNode[GMLQuery.Length];
            // Distinguished query nodes use indices 4 to 7 (GeoEntity, P_String, P_Number, P_Date)
            // and plain ones use 0 to 3, in the same order as the data tree. Labels go through
            // queryNodeOperators, so "lt 10" shows as "< 10". GMLQuery must hold at least one row.
            if (GMLQuery[0][5] == "Distinguished")
            {
                if (GMLQuery[0][4] == "P_String")
                {
                    MyNodes[0] = new TreeNode(queryNodeOperators(GMLQuery[0][0]), 5, 5);
                }
                else if (GMLQuery[0][4] == "P_Number")
                {
                    MyNodes[0] = new TreeNode(queryNodeOperators(GMLQuery[0][0]), 6, 6);
                }
                else if (GMLQuery[0][4] == "P_Date")
                {
                    MyNodes[0] = new TreeNode(queryNodeOperators(GMLQuery[0][0]), 7, 7);
                }
                else
                {
                    MyNodes[0] = new TreeNode(queryNodeOperators(GMLQuery[0][0]), 4, 4);
                }
            }
            else
            {
                if (GMLQuery[0][4] == "P_String")
                {
                    MyNodes[0] = new TreeNode(queryNodeOperators(GMLQuery[0][0]), 1, 1);
                }
                else if (GMLQuery[0][4] == "P_Number")
                {
                    MyNodes[0] = new TreeNode(queryNodeOperators(GMLQuery[0][0]), 2, 2);
                }
                else if (GMLQuery[0][4] == "P_Date")
                {
                    MyNodes[0] = new TreeNode(queryNodeOperators(GMLQuery[0][0]), 3, 3);
                }
                else
                {
                    MyNodes[0] = new TreeNode(queryNodeOperators(GMLQuery[0][0]), 0, 0);
                }
            }
            treeView.Nodes.Add(MyNodes[0]);
       

            for (int i = 1; i < GMLQuery.Length; i++)
            {

                for (int j = i - 1; j >= 0; j--)
                {
                    // Same parent rule as the data tree: the nearest earlier row with a smaller
                    // level. A row with none gets no node.
                    if ((Convert.ToInt32(GMLQuery[j][1]) < Convert.ToInt32(GMLQuery[i][1])))
                    {
                        if (GMLQuery[i][5] == "Distinguished")
                        {
                            if (GMLQuery[i][4] == "P_String")
                            {
                                MyNodes[i] = new TreeNode(queryNodeOperators(GMLQuery[i][0]), 5, 5);
                            }
                            else if (GMLQuery[i][4] == "P_Number")
                            {
                                MyNodes[i] = new TreeNode(queryNodeOperators(GMLQuery[i][0]), 6, 6);
                            }
                            else if (GMLQuery[i][4] == "P_Date")
                            {
                                MyNodes[i] = new TreeNode(queryNodeOperators(GMLQuery[i][0]), 7, 7);
                            }
                            else
                            {
                                MyNodes[i] = new TreeNode(queryNodeOperators(GMLQuery[i][0]), 4, 4);
                            }

                        }
                        else
                        {
                            if (GMLQuery[i][4] == "P_String")
                            {
                                MyNodes[i] = new TreeNode(queryNodeOperators(GMLQuery[i][0]), 1, 1);
                            }
                            else if (GMLQuery[i][4] == "P_Number")
                            {
                                MyNodes[i] = new TreeNode(queryNodeOperators(GMLQuery[i][0]), 2, 2);
                            }
                            else if (GMLQuery[i][4] == "P_Date")
                            {
                                MyNodes[i] = new TreeNode(queryNodeOperators(GMLQuery[i][0]), 3, 3);
                            }
                            else
                            {
                                MyNodes[i] = new TreeNode(queryNodeOperators(GMLQuery[i][0]), 0, 0);
                            }
                        }
                        MyNodes[j].Nodes.Add(MyNodes[i]);
                        break;
                    }
                }
                Console.WriteLine(GMLQuery[i][0]);
            }
            treeView.ExpandAll();

        }
    }
}
