using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace XMLSimilarity
{
	/// <summary>
	/// Reads a DTD grammar (ELEMENT and ATTLIST declarations) into the row trees that TCY, SDS,
	/// XClust, COMA and Relaxation Labelling compare. The statistics are of the last file read:
	/// _Core sets MaxNodeDepth and clears the other two, which the ordering walks then fill.
	/// </summary>
	public class ClassDTD
	{
		public static int NbAttributes;
		public static int MaxNodeDepth;
		public static double AveDepth;

		// Element name to its content model: "EMPTY", "ANY" or a group (see ParseGroup).
		static Hashtable Models;
		// Element name to its attributes, each string[] {name, type, cardinality}.
		static Hashtable Attributes;
		static ArrayList Rows;
		static int GroupNumber;

		/// <summary>
		/// Rows of 7 columns in pre-order, row 0 the root: name with its kind suffix, depth, parent
		/// name, cardinality, type ("" when the row has children), connector, occurrence.
		/// </summary>
		public static string[][] ReadingDTDDocument_ForDTDComparison_Core(string FileName, string Chemin)
		{
			NbAttributes = 0;
			AveDepth = 0;
			MaxNodeDepth = 0;
			string Text;
			try
			{
				Text = ClassLectureDocuments.CommentsElimination(ClassLectureDocuments.ReadingFile(FileName, Chemin));
			}
			catch (Exception)
			{
				throw new ClassDetailedException(2, "The file cannot be read");
			}

			Models = new Hashtable();
			Attributes = new Hashtable();
			ArrayList Declared = new ArrayList();
			ArrayList Referenced = new ArrayList();
			Regex Declaration = new Regex(@"\G\s*<!(ELEMENT|ATTLIST|ENTITY|NOTATION)\s((?:[^>""']|""[^""]*""|'[^']*')*)>");
			Match m = Declaration.Match(Text);
			int End = 0;
			for (; m.Success; m = m.NextMatch())
			{
				End = m.Index + m.Length;
				try
				{
					if (m.Groups[1].Value == "ELEMENT")
					{
						Match e = Regex.Match(m.Groups[2].Value, @"^\s*([^\s(]+)\s*(.*?)\s*$");
						string Content = e.Groups[2].Value;
						object Model = Content;
						if (Content != "EMPTY" && Content != "ANY")
						{
							int Pos = 0;
							Model = ParseGroup(Content, ref Pos, Referenced);
							if (Pos != Content.Length)
								throw new Exception();
						}
						Models.Add(e.Groups[1].Value, Model);
						Declared.Add(e.Groups[1].Value);
					}
					else if (m.Groups[1].Value == "ATTLIST")
						ParseAttributes(m.Groups[2].Value);
				}
				catch (Exception)
				{
					throw new ClassDetailedException(2, "Error in Declaration " + m.Value.Trim());
				}
			}
			if (Text.Substring(End).Trim() != "")
				throw new ClassDetailedException(2, "Error in Declaration " + Text.Substring(End).Trim());
			if (Declared.Count == 0)
				throw new ClassDetailedException(2, "No element is declared");

			// The root is the first element that no content model references.
			string Root = (string)Declared[0];
			foreach (string Name in Declared)
				if (!Referenced.Contains(Name))
				{
					Root = Name;
					break;
				}
			Rows = new ArrayList();
			GroupNumber = 0;
			AddElement(Root, "", "", -1, new ArrayList());

			string[][] Tree = (string[][])Rows.ToArray(typeof(string[]));
			foreach (string[] Row in Tree)
				MaxNodeDepth = Math.Max(MaxNodeDepth, Convert.ToInt32(Row[1]));
			return Tree;
		}

		/// <summary>
		/// The 8-column tree of TCY and SDS: the _Core rows, their attributes given the first
		/// operator of their element siblings, ordered by XClust's walk and ClassSort.SiblingOrdering.
		/// </summary>
		public static string[][] ReadingDTDDocument_ForDTDComparison(string FileName, string Chemin)
		{
			string[][] Tree = ReadingDTDDocument_ForDTDComparison_Core(FileName, Chemin);
			for (int i = 1; i < Tree.Length; i++)
				if (Tree[i][0].EndsWith("_Att"))
				{
					int Parent = i - 1;
					while (Convert.ToInt32(Tree[Parent][1]) >= Convert.ToInt32(Tree[i][1]))
						Parent--;
					string Operator = Regex.Match(Tree[Parent + 1][5], "^[A-Za-z]*").Value;
					Tree[i][5] = (Operator == "" ? "And" : Operator) + ",";
				}
			return ClassSort.SiblingOrdering(ClassAlgorithmXClust.DTDTreeOrderingWithoutPlusOperatorElimination_ForDTDComparison(new ArrayList(Tree)));
		}

		/// <summary>
		/// The conjunctive rows that EditDistance_DTD_XML compares with ClassLectureDocuments.ReadingDocument
		/// rows: name without its suffix, depth, cardinality ("?" for an #IMPLIED attribute and for the
		/// members of a choice) and the row number, which the conjunctive sub-tree identity compares.
		/// Attributes come first under their element, where ReadingDocument puts them.
		/// </summary>
		public static string[][] ReadingDTDDocument_ForDocComparison(string FileName, string Chemin)
		{
			ArrayList Tree = new ArrayList(ReadingDTDDocument_ForDTDComparison_Core(FileName, Chemin));
			for (int i = 1; i < Tree.Count; i++)
				if (((string[])Tree[i])[0].EndsWith("_Att"))
				{
					int Parent = i - 1;
					while (Convert.ToInt32(((string[])Tree[Parent])[1]) >= Convert.ToInt32(((string[])Tree[i])[1]))
						Parent--;
					while (Parent + 1 < i && ((string[])Tree[Parent + 1])[0].EndsWith("_Att"))
						Parent++;
					Tree.Insert(Parent + 1, Tree[i]);
					Tree.RemoveAt(i + 1);
				}
			string[][] Doc = new string[Tree.Count][];
			for (int i = 0; i < Doc.Length; i++)
			{
				string[] Row = (string[])Tree[i];
				// The rows hold no groups: a choice or an optional or repeated group passes that on to its members.
				bool Optional = Row[3] == "?" || Row[3] == "*" || Row[3] == "!" || Regex.IsMatch(Row[5], "(^|,)(Or|And[?*])");
				bool Repeated = Row[3] == "+" || Row[3] == "*" || Regex.IsMatch(Row[5], "(^|,)(And|Or)[+*]");
				Doc[i] = new string[] { Regex.Replace(Row[0], "_(PCDATA|EMPTY|ANY|Att)$", ""), Row[1], Optional ? (Repeated ? "*" : "?") : (Repeated ? "+" : ""), i.ToString() };
			}
			// The edit distance reads "?" and "*" alone, so a "+" entry becomes the entry once, required,
			// then again with its sub-tree marked "*" (a+ is a, a*); from the last row, so nested ones come first.
			ArrayList Rows = new ArrayList(Doc);
			for (int i = Rows.Count - 1; i >= 0; i--)
				if (((string[])Rows[i])[2] == "+")
				{
					int End = i + 1;
					while (End < Rows.Count && Convert.ToInt32(((string[])Rows[End])[1]) > Convert.ToInt32(((string[])Rows[i])[1]))
						End++;
					for (int k = End - 1; k >= i; k--)
						Rows.Insert(End, ((string[])Rows[k]).Clone());
					((string[])Rows[i])[2] = "";
					((string[])Rows[End])[2] = "*";
				}
			for (int i = 0; i < Rows.Count; i++)
				((string[])Rows[i])[3] = i.ToString();
			return (string[][])Rows.ToArray(typeof(string[]));
		}

		/// <summary>
		/// Reads the group opening at Model[Pos]. Item 0 is its operator ("And" or "Or") with its
		/// cardinality; then names as string[] {name, cardinality} and nested groups as lists.
		/// Names are also added to Referenced.
		/// </summary>
		static ArrayList ParseGroup(string Model, ref int Pos, ArrayList Referenced)
		{
			if (Model[Pos] != '(')
				throw new Exception();
			ArrayList Group = new ArrayList();
			Group.Add("");
			char Separator = ' ';
			Pos++;
			while (true)
			{
				while (Char.IsWhiteSpace(Model[Pos]))
					Pos++;
				if (Model[Pos] == '(')
					Group.Add(ParseGroup(Model, ref Pos, Referenced));
				else
				{
					int Start = Pos;
					while (!Char.IsWhiteSpace(Model[Pos]) && ",|()?*+".IndexOf(Model[Pos]) == -1)
						Pos++;
					if (Pos == Start)
						throw new Exception();
					string Name = Model.Substring(Start, Pos - Start);
					Group.Add(new string[] { Name, Cardinality(Model, ref Pos) });
					Referenced.Add(Name);
				}
				while (Char.IsWhiteSpace(Model[Pos]))
					Pos++;
				char c = Model[Pos++];
				if (c == ')')
					break;
				if ((c != ',' && c != '|') || (Separator != ' ' && c != Separator))
					throw new Exception();
				Separator = c;
			}
			Group[0] = (Separator == '|' ? "Or" : "And") + Cardinality(Model, ref Pos);
			return Group;
		}

		static string Cardinality(string Model, ref int Pos)
		{
			if (Pos < Model.Length && "?*+".IndexOf(Model[Pos]) != -1)
				return Model[Pos++].ToString();
			return "";
		}

		/// <summary>
		/// Reads "element (name type default)*". Enumerations become "Enumeration"; #REQUIRED and
		/// #FIXED give the cardinality ":", #IMPLIED and a default value "!".
		/// </summary>
		static void ParseAttributes(string Body)
		{
			ArrayList Tokens = new ArrayList();
			foreach (Match t in Regex.Matches(Body, @"\([^)]*\)|""[^""]*""|'[^']*'|[^\s""'()]+"))
				Tokens.Add(t.Value);
			if (!Attributes.Contains(Tokens[0]))
				Attributes.Add(Tokens[0], new ArrayList());
			int i = 1;
			while (i < Tokens.Count)
			{
				string Name = (string)Tokens[i], Type = (string)Tokens[i + 1];
				i += 2;
				if (Type == "NOTATION")
					i++;
				else if (Type.StartsWith("("))
					Type = "Enumeration";
				else if (Array.IndexOf(new string[] { "CDATA", "ID", "IDREF", "IDREFS", "NMTOKEN", "NMTOKENS", "ENTITY", "ENTITIES" }, Type) == -1)
					throw new Exception();
				string Default = (string)Tokens[i++];
				if (Default == "#FIXED")
					i++;
				else if (Default != "#REQUIRED" && Default != "#IMPLIED" && !Default.StartsWith("\"") && !Default.StartsWith("'"))
					throw new Exception();
				if (i > Tokens.Count)
					throw new Exception();
				((ArrayList)Attributes[Tokens[0]]).Add(new string[] { Name, Type, Default == "#REQUIRED" || Default == "#FIXED" ? ":" : "!" });
			}
		}

		/// <summary>
		/// Adds the row of element Name under row ParentRow (-1 for the root), then its children
		/// and attributes. An element already on Path is added without them.
		/// </summary>
		static void AddElement(string Name, string Card, string Connector, int ParentRow, ArrayList Path)
		{
			if (!Models.Contains(Name))
				throw new ClassDetailedException(2, "Element '" + Name + "' is not declared");
			string Depth = ParentRow == -1 ? "0" : Convert.ToString(Convert.ToInt32(((string[])Rows[ParentRow])[1]) + 1);
			string[] Row = { Name, Depth, ParentRow == -1 ? "" : ((string[])Rows[ParentRow])[0], Card, "", Connector, Occurrence(ParentRow) };
			int ThisRow = Rows.Count;
			Rows.Add(Row);
			// A recursive reference is not expanded: it becomes a leaf of type ANY, since the
			// ordering walk descends into every row whose type is "", children or not.
			if (Path.Contains(Name))
			{
				Row[0] = Name + "_ANY";
				Row[4] = "ANY";
				return;
			}

			ArrayList Items = new ArrayList();
			string Type = "";
			if (Models[Name] is string)
				Type = (string)Models[Name];
			else
			{
				Flatten((ArrayList)Models[Name], "", Items);
				if (Items.Count == 0)
					Type = "#PCDATA";
			}
			ArrayList Atts = Attributes.Contains(Name) ? (ArrayList)Attributes[Name] : new ArrayList();
			if (Type != "")
				Row[0] = Name + "_" + Type.TrimStart('#');
			if (Atts.Count == 0)
				Row[4] = Type;
			Path.Add(Name);
			foreach (string[] Item in Items)
				AddElement(Item[0], Item[1], Item[2], ThisRow, Path);
			Path.RemoveAt(Path.Count - 1);
			foreach (string[] Att in Atts)
				Rows.Add(new string[] { Att[0] + "_Att", Convert.ToString(Convert.ToInt32(Depth) + 1), Row[0], Att[2], Att[1], "", Occurrence(ThisRow) });
		}

		/// <summary>
		/// Adds the names of Group as string[] {name, cardinality, connector}, leaving out #PCDATA.
		/// Each group adds its operator, cardinality and number to the connector.
		/// </summary>
		static void Flatten(ArrayList Group, string Connector, ArrayList Items)
		{
			GroupNumber++;
			Connector = Connector + Group[0] + GroupNumber + ",";
			for (int i = 1; i < Group.Count; i++)
				if (Group[i] is ArrayList)
					Flatten((ArrayList)Group[i], Connector, Items);
				else if (((string[])Group[i])[0] != "#PCDATA")
					Items.Add(new string[] { ((string[])Group[i])[0], ((string[])Group[i])[1], Connector });
		}

		/// <summary>
		/// The number of rows before ParentRow with its name and depth ("0" for the root).
		/// </summary>
		static string Occurrence(int ParentRow)
		{
			int Count = 0;
			for (int i = 0; i < ParentRow; i++)
				if (((string[])Rows[i])[0] == ((string[])Rows[ParentRow])[0] && ((string[])Rows[i])[1] == ((string[])Rows[ParentRow])[1])
					Count++;
			return Count.ToString();
		}
	}
}
