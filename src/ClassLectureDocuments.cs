/*
 * Turns an XML-like text file into flat arrays of element rows and can show such rows in a
 * TreeView. Each tree reader loads the file through ReadingXMLFile and strips processing
 * instructions, comments and DOCTYPE with CommentsElimination. It can then rewrite attributes and
 * text values into extra child elements, and it scans the tags character by character, checking
 * each closing tag against a stack of open tags to give every element its depth. Rows stay in
 * document order, so a row's parent is the nearest earlier row with a smaller depth; BuildXMLTree
 * and the path builders rely on this. Bad nesting raises ClassException(0) and a missing file
 * raises ClassException(1), while the static NbAttributs, MaxDepth and AveDepth hold only the
 * figures of the latest call that sets them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace XMLSimilarity
{
	public class ClassLectureDocuments 
	{
		public ClassLectureDocuments()
		{
			
		}//end = constructor
		
		
		/// <summary>
		/// Number of attributes turned into elements by the latest DetectionAttributs or
		/// DetectionAttributsExplicite call; only attributes whose quoted value was closed are
		/// counted.
		/// </summary>
		public static int NbAttributs;
		/// <summary>
		/// Largest row depth of the latest document read; the root has depth 0.
		/// </summary>
		public static int MaxDepth;
		/// <summary>
		/// Mean of all row depths of the latest document, e.g. depths 0, 1, 2, 1 give 4 / 4 = 1.0.
		/// </summary>
		public static double AveDepth;

		/// <summary>
		/// Returns one row per element in document order: name, depth as a string, and position as
		/// a string. Attributes are first turned into child elements, so they get rows and depths
		/// like any other element.
		/// </summary>
		public static string[][] ReadingDocument (string FileName, string chemin)
		{
			string txtSep0;
			txtSep0 = ReadingXMLFile(FileName, chemin);
			
			txtSep0 = CommentsElimination(txtSep0);
			System.Console.WriteLine("End Reading File");
			
			txtSep0 = DetectionAttributs(txtSep0);
			System.Console.WriteLine(txtSep0);
			System.Console.WriteLine("End Reading Attributes");

			// With empty text the array below would have no slot 0. '<>' gives one nameless
			// element that never gets a depth, so the call ends in ClassException(0) below.
			if(txtSep0 == "")
			{
				txtSep0 = "<>";
			}

			// There is at most one row per '<', so the text length is always enough. Slot [0] is
			// the name being read and [1] the depth, set once the element closes.
			string[][] txtSep = new string[txtSep0.Length][];
			txtSep[0] = new string[2];


			string[][] Doc;  //After
			
			// Used as a stack of tags: each slot holds a name and "O" for opening or "F" for
			// closing, and indexH is the first free slot. An opening is pushed at indexH; a
			// closing name is built in slot indexH and compared with slot indexH-1.
			string[,] Hash = new string[txtSep0.Length,2];
			bool startB = false;
			bool endB = false;
			int index=0;
			int indexH=0;
			// Stays true until the root closes; after that, a close that pops further means a
			// second top-level element and is rejected.
			bool statusDepth = true;

			for(int i = 0;i<txtSep0.Length;i++)
			{
				char item = txtSep0[i];
				// A '/' marks the current tag as a closing tag until its '>' is reached.
				if(item.Equals('/'))
				{
					endB=true;
				}
				// Characters of an opening tag build up the name of the current row.
				if ((startB == true) && (!item.Equals('>')) && (!endB))
				{
					txtSep[index][0] = txtSep[index][0]+item;
				}
				else if ((startB == true) && (item.Equals('>')) && (!endB))
				{
					// The opening tag is complete: push its name, start the next row and leave the
					// tag.
					Hash[indexH,0] = txtSep[index][0];
					Hash[indexH,1] = "O";
					Console.WriteLine("Balise d'ouverture (hash) : "+Hash[indexH,0]+" * ");

					index = index + 1;
					txtSep[index] = new string[2];
					indexH = indexH + 1;
					startB = false;
				}


				// Characters after '</' build the closing name in the free slot; the '/' itself is
				// left out.
				if ((startB == true) && (!item.Equals('>')) && (endB == true) && (!item.Equals('/')))
				{
					Hash[indexH,0] = Hash[indexH,0]+item;
					Hash[indexH,1] = "F";
					Console.WriteLine("Balise de fermeture (hash) : "+Hash[indexH,0]+" - "+Hash[indexH,1]);
					Console.WriteLine("hash length = "+indexH);
				}
				else if ((startB == true) && (item.Equals('>')) && (endB == true))
				{
					// A closing tag with nothing open before it is malformed.
					if (indexH < 1)
					{
						throw new ClassException(0);
					}

					// The closing name must equal the top open tag; otherwise the nesting is wrong
					// and ClassException(0) is thrown.
					if((Hash[indexH-1,0] == Hash[indexH,0]) && (Hash[indexH-1,1] == "O"))
					{
						Console.WriteLine("y["+(index-1)+"].depth ("+txtSep[index-1][0]+") ="+indexH+"-"+"1");

						// Scanning back finds the nearest earlier row with this name and no depth
						// yet, which is the element being closed. Its depth is indexH-1: in
						// <a><b></b></a>, </b> is read at indexH 2, so b gets 1, and </a> at
						// indexH 1, so a gets 0.
						for (int j = index-1;j >= 0;j--)
						{
							if ((txtSep[j][0] == Hash[indexH,0]) && (txtSep[j][1] == null))
							{
								txtSep[j][1] = System.Convert.ToString(indexH-1);
								break;
							}
						}

						// Both slots are cleared because closing names are appended into a slot; a
						// leftover "b" would turn the next closing "a" into "ba".
						Hash[indexH,0]=Hash[indexH-1,0]="";

						// Popping steps indexH back by two and the increment below adds one back,
						// so </b> at indexH 2 leaves indexH 1. The root's close at indexH 1 is not
						// stepped back and leaves indexH at 2.
						if (indexH > 1)
						{
							indexH = indexH-2;
							if (statusDepth == false)
							{
								throw new ClassException(0);
							}
						}
						else
						{
							// The root has closed; any further pop now throws above.
							statusDepth = false;
						}
					}
					else
					{
						throw new ClassException(0);
					}
					indexH = indexH + 1;
					endB = false;
					startB = false;
				}

				if (item.Equals('<'))
				{
					startB = true;
				}
			}//end = for
			// After one well-formed root, indexH ends at 2, so a larger value means tags were left
			// open. Open tags that leave fewer slots in use are caught by the missing-depth check
			// below.
			if (indexH > 2)
			{
				throw new ClassException(0);
			}
			// index equals the number of opening tags read, so the spare row started after the
			// last one is left out.
			Doc = new string[index][];
			int maxDepth = 0;
			double aveDepth = 0;
			
			for (index = 0; index < Doc.Length;index++)
			{
				Doc[index] = new string[3];
				Doc[index][0] = txtSep[index][0];
				Doc[index][1] = txtSep[index][1];
				Doc[index][2] = index.ToString();
				// Convert.ToInt32 turns a null string into 0, so the max and the sum run before
				// the null test can throw.
				if(maxDepth < Convert.ToInt32(Doc[index][1]))
				{
					maxDepth = Convert.ToInt32(Doc[index][1]);
				}
				aveDepth = aveDepth + Convert.ToInt32(Doc[index][1]);

				// A null depth means the element was never closed.
				if (Doc[index][1] == null)
				{
					Console.WriteLine("mamma");
					throw new ClassException(0);
				}
				Console.Write("x["+index+"] = "+Doc[index][0]+", "+Doc[index][1]+" ");
			}
			AveDepth = aveDepth / Doc.Length;
			MaxDepth = maxDepth;
			Console.WriteLine(" ");
			
			
			return Doc;
		}//end = function

		//Path Identification accounted (Experiment Section 7.4.4)
		public static string[][] ReadingDocument_PathIdentification (string FileName, string chemin)
		{
			// Like ReadingDocument, but text values become elements too, and each row is name,
			// depth, parent path and position. The root's path is "" and the others end in "/".
			// For a(0), b(1), c(2), d(1) the paths are "", "/a/", "/a/b/", "/a/".
			string txtSep0;
			Console.WriteLine("here???");
			txtSep0 = ReadingXMLFile(FileName, chemin);
			txtSep0 = CommentsElimination(txtSep0);
			
			txtSep0 = DetectionAttributs(txtSep0);
			// Runs after DetectionAttributs, so attribute values, now text inside their new
			// elements, also become ':' value elements.
			txtSep0 = ConsideringValues(txtSep0);
			if(txtSep0 == "")
			{
				txtSep0 = "<>";
			}

			// The tag scan is the same as in ReadingDocument, with the same depth rules and
			// exceptions.
			string[][] txtSep = new string[txtSep0.Length][];
			txtSep[0] = new string[2];


			string[][] Doc;  //After
			
			string[,] Hash = new string[txtSep0.Length,2];
			bool startB = false;
			bool endB = false;
			int index=0;
			int indexH=0;
			bool statusDepth = true;

			for(int i = 0;i<txtSep0.Length;i++)
			{
				char item = txtSep0[i];
				if(item.Equals('/'))
				{
					endB=true;
				}
				if ((startB == true) && (!item.Equals('>')) && (!endB))
				{
					txtSep[index][0] = txtSep[index][0]+item;
				}
				else if ((startB == true) && (item.Equals('>')) && (!endB))
				{
					Hash[indexH,0] = txtSep[index][0];
					Hash[indexH,1] = "O";
					Console.WriteLine("Balise d'ouverture (hash) : "+Hash[indexH,0]+" * ");

					index = index + 1;
					txtSep[index] = new string[2];
					indexH = indexH + 1;
					startB = false;
				}


				if ((startB == true) && (!item.Equals('>')) && (endB == true) && (!item.Equals('/')))
				{
					Hash[indexH,0] = Hash[indexH,0]+item;
					Hash[indexH,1] = "F";
					Console.WriteLine("Balise de fermeture (hash) : "+Hash[indexH,0]+" - "+Hash[indexH,1]);
					Console.WriteLine("hash length = "+indexH);
				}
				else if ((startB == true) && (item.Equals('>')) && (endB == true))
				{
					if (indexH < 1)
					{
						throw new ClassException(0);
					}

					if((Hash[indexH-1,0] == Hash[indexH,0]) && (Hash[indexH-1,1] == "O"))
					{
						Console.WriteLine("y["+(index-1)+"].depth ("+txtSep[index-1][0]+") ="+indexH+"-"+"1");

						for (int j = index-1;j >= 0;j--)
						{
							if ((txtSep[j][0] == Hash[indexH,0]) && (txtSep[j][1] == null))
							{
								txtSep[j][1] = System.Convert.ToString(indexH-1);
								break;
							}
						}

						Hash[indexH,0]=Hash[indexH-1,0]="";

						if (indexH > 1)
						{
							indexH = indexH-2;
							if (statusDepth == false)
							{
								throw new ClassException(0);
							}
						}
						else
						{
							statusDepth = false;
						}
					}
					else
					{
						throw new ClassException(0);
					}
					indexH = indexH + 1;
					endB = false;
					startB = false;
				}

				if (item.Equals('<'))
				{
					startB = true;
				}
			}//end = for
			if (indexH > 2)
			{
				throw new ClassException(0);
			}
			Doc = new string[index][];
			int maxDepth = 0;
			double aveDepth = 0;
			string pathParent = "";
			
			for (index = 0; index < Doc.Length;index++)
			{
				Doc[index] = new string[4];
				Doc[index][0] = txtSep[index][0];
				Doc[index][1] = txtSep[index][1];
				if (index > 0)
				{
					// Only the root's path is empty. Setting "/" before row 1 makes that row's
					// path "/a/".
					if(pathParent == "")
					{
						pathParent = "/";
					}
					// A deeper row is a child of the previous row, whose name is appended. A row
					// at the same depth is a sibling and keeps the path unchanged.
					if (Convert.ToInt32(Doc[index][1]) > Convert.ToInt32(Doc[index-1][1]))
					{
						pathParent = pathParent + Doc[index-1][0] + "/";
					}
					else if (Convert.ToInt32(Doc[index][1]) < Convert.ToInt32(Doc[index-1][1]))
					{
						// Going up k levels drops the last k "/name" segments and then puts the
						// trailing "/" back. From "/a/b/" to depth 1: k = 1, the segments are "/a"
						// and "/b", pathRem is "/b/", and removing 3 of 5 characters leaves "/a",
						// then "/a/".
						int stepTreeToUp = Convert.ToInt32(Doc[index-1][1]) - Convert.ToInt32(Doc[index][1]);
						Regex rex = new Regex(@"\/[^\/]+");
						MatchCollection mCol = rex.Matches(pathParent);
						string pathRem = "";
						for (int j = mCol.Count-stepTreeToUp;j < mCol.Count;j++)
						{
							pathRem = pathRem + mCol[j].Value;
							Console.WriteLine("PathRem " + pathRem);
						}
						pathRem = pathRem + "/";
						Console.WriteLine("PathRem " + pathRem);
						pathParent = pathParent.Remove(pathParent.Length - pathRem.Length);
						pathParent = pathParent + "/";
					}
				}
				// Row layout: [0] name, [1] depth, [2] parent path, [3] position.
				Doc[index][2] = pathParent;
				Doc[index][3] = index.ToString();

				if (maxDepth < Convert.ToInt32(Doc[index][1]))
				{
					maxDepth = Convert.ToInt32(Doc[index][1]);
				}
				aveDepth = aveDepth + Convert.ToInt32(Doc[index][1]);

				if (Doc[index][1] == null)
				{
					Console.WriteLine("mamma");
					throw new ClassException(0);
				}
				Console.WriteLine("x["+index+"] = "+Doc[index][0]+", "+Doc[index][1]+" "+Doc[index][2]);
			}

			AveDepth = aveDepth / Doc.Length;
			MaxDepth = maxDepth;
			Console.WriteLine(" ");
			
			
			return Doc;
		}//end = function

		/// <summary>
		/// Query variant with no attribute or value rewriting. Paths have no trailing slash: "",
		/// "/a", "/a/b", "/a" for the same a, b, c, d.
		/// </summary>
		public static string[][] ReadingQuery_PathIdentification (string FileName, string chemin)
		{
			string txtSep0;
			txtSep0 = ReadingXMLFile(FileName, chemin);
			txtSep0 = CommentsElimination(txtSep0);
			// Attributes and values are not rewritten, so an opening tag's row keeps its whole
			// text, such as a x="1", until its close renames it below.
			if(txtSep0 == "")
			{
				txtSep0 = "<>";
			}

			string[][] txtSep = new string[txtSep0.Length][];
			txtSep[0] = new string[2];


			string[][] Doc;  //After
			
			string[,] Hash = new string[txtSep0.Length,2];
			bool startB = false;
			bool endB = false;
			int index=0;
			int indexH=0;
			bool statusDepth = true;

			for(int i = 0;i<txtSep0.Length;i++)
			{
				char item = txtSep0[i];
				if(item.Equals('/'))
				{
					endB=true;
				}
				if ((startB == true) && (!item.Equals('>')) && (!endB))
				{
					txtSep[index][0] = txtSep[index][0]+item;
				}
				else if ((startB == true) && (item.Equals('>')) && (!endB))
				{
					Hash[indexH,0] = txtSep[index][0];
					Hash[indexH,1] = "O";
					Console.WriteLine("Balise d'ouverture (hash) : "+Hash[indexH,0]+" * ");

					index = index + 1;
					txtSep[index] = new string[2];
					indexH = indexH + 1;
					startB = false;
				}


				if ((startB == true) && (!item.Equals('>')) && (endB == true) && (!item.Equals('/')))
				{
					Hash[indexH,0] = Hash[indexH,0]+item;
					Hash[indexH,1] = "F";
					Console.WriteLine("Balise de fermeture (hash) : "+Hash[indexH,0]+" - "+Hash[indexH,1]);
					Console.WriteLine("hash length = "+indexH);
				}
				else if ((startB == true) && (item.Equals('>')) && (endB == true))
				{
					if (indexH < 1)
					{
						throw new ClassException(0);
					}

					// A label such as ":lt 5" is closed whole. A tag closed by its first word alone, as
					// <a x="1"> by </a> or an expanded <a />, is named by that word.
					if(((Hash[indexH-1,0] + " ").StartsWith(Hash[indexH,0] + " ")) && (Hash[indexH-1,1] == "O"))
					{
						Console.WriteLine("y["+(index-1)+"].depth ("+txtSep[index-1][0]+") ="+indexH+"-"+"1");

						for (int j = index-1;j >= 0;j--)
						{
							// The open row still holds the full opening text, so it is found by
							// that text, renamed to the closing name and then given its depth.
							if ((txtSep[j][0] == Hash[indexH-1,0]) && (txtSep[j][1] == null))
							{
								txtSep[j][0] = Hash[indexH,0];
								txtSep[j][1] = System.Convert.ToString(indexH-1);
								break;
							}
						}

						Hash[indexH,0]=Hash[indexH-1,0]="";

						if (indexH > 1)
						{
							indexH = indexH-2;
							if (statusDepth == false)
							{
								throw new ClassException(0);
							}
						}
						else
						{
							statusDepth = false;
						}
					}
					else
					{
						throw new ClassException(0);
					}
					indexH = indexH + 1;
					endB = false;
					startB = false;
				}

				if (item.Equals('<'))
				{
					startB = true;
				}
			}//end = for
			if (indexH > 2)
			{
				throw new ClassException(0);
			}
			Doc = new string[index][];
			int maxDepth = 0;
			double aveDepth = 0;
			string pathParent = "";
			
			for (index = 0; index < Doc.Length;index++)
			{
				Doc[index] = new string[4];
				Doc[index][0] = txtSep[index][0];
				Doc[index][1] = txtSep[index][1];
				if (index > 0)
				{
					// A child of the previous row adds "/" and that row's name; siblings keep the
					// path.
					if (Convert.ToInt32(Doc[index][1]) > Convert.ToInt32(Doc[index-1][1]))
					{
						pathParent = pathParent + "/" + Doc[index-1][0];
					}
					else if (Convert.ToInt32(Doc[index][1]) < Convert.ToInt32(Doc[index-1][1]))
					{
						// Going up k levels drops the last k "/name" segments: from "/a/b" to
						// depth 1, k = 1 and pathRem is "/b", which leaves "/a".
						int stepTreeToUp = Convert.ToInt32(Doc[index-1][1]) - Convert.ToInt32(Doc[index][1]);
						Regex rex = new Regex(@"\/[^\/]+");
						MatchCollection mCol = rex.Matches(pathParent);
						string pathRem = "";
						for (int j = mCol.Count-stepTreeToUp;j < mCol.Count;j++)
						{
							pathRem = pathRem + mCol[j].Value;
							Console.WriteLine("PathTem " + pathRem);
						}
						pathParent = pathParent.Remove(pathParent.Length - pathRem.Length);
					}
				}
				Doc[index][2] = pathParent;
				Doc[index][3] = index.ToString();

				if (maxDepth < Convert.ToInt32(Doc[index][1]))
				{
					maxDepth = Convert.ToInt32(Doc[index][1]);
				}
				aveDepth = aveDepth + Convert.ToInt32(Doc[index][1]);

				if (Doc[index][1] == null)
				{
					Console.WriteLine("mamma");
					throw new ClassException(0);
				}
				Console.WriteLine("x["+index+"] = "+Doc[index][0]+", "+Doc[index][1]+" "+Doc[index][2]);
			}

			AveDepth = aveDepth / Doc.Length;
			MaxDepth = maxDepth;
			Console.WriteLine(" ");
			
			
			return Doc;
		}//end = function
		
		/// <summary>
		/// Turns each text run between tags into an empty element named ':' plus the trimmed text,
		/// put where the text was, so &lt;a&gt;hi&lt;/a&gt; becomes
		/// &lt;a&gt;&lt;:hi&gt;&lt;/:hi&gt;&lt;/a&gt;. Only runs made of letters, digits, '-', '_',
		/// whitespace, apostrophes, dots and commas match; other runs stay as text.
		/// </summary>
		private static string ConsideringValues (string doc)
		{
			Regex rX = new Regex(@"\>[a-zA-Z0-9-_\s\'\.\,]+\<");
			MatchCollection s = rX.Matches(doc);
			string NewText = doc;
			// Edits go from the last match to the first, so each earlier match's stored Index
			// still points to the same place in doc.
			for (int i = s.Count-1;i >= 0;i--)
			{
				Console.WriteLine(s[i].Value);
				// Strip the enclosing '>' and '<', then trim. Whitespace-only runs, such as the
				// spaces that join lines, trim to empty and are left alone.
				string ConKw = s[i].Value.Remove(s[i].Value.Length-1,1);
				ConKw = ConKw.Remove(0, 1);
				ConKw = ConKw.Trim();
				if (ConKw != "")
				{
					string Node1="<:";
					Node1 = Node1+ConKw+"></:";
					Node1 = Node1+ConKw+">";
					// Insert the new element just after '>' and remove the text that now follows
					// it. For '>hi<' at Index 3, Node1 is "<:hi></:hi>" (11 characters) inserted
					// at 4, and the 2 characters at 15 are removed.
					doc = doc.Insert(s[i].Index+1,Node1);
					doc = doc.Remove(s[i].Index+Node1.Length+1, ConKw.Length);
					Console.WriteLine("update " + doc);
				}
			}
			System.Console.WriteLine("new doc");
			System.Console.WriteLine(doc);
			return doc;
		}
		
		/// <summary>
		/// Moves attributes into child elements written right after their opening tag: &lt;a x="1"
		/// y='2'&gt;t&lt;/a&gt; becomes
		/// &lt;a&gt;&lt;x&gt;1&lt;/x&gt;&lt;y&gt;2&lt;/y&gt;t&lt;/a&gt;. Spaces inside opening tags
		/// are dropped, closing tags and text are copied, and the count of emitted attributes goes
		/// to NbAttributs.
		/// </summary>
		private static string DetectionAttributs(string doc)
		{
			bool startB=false;
			bool endB=false;
			bool startOfAttrs = false;
			bool startValue = false;
			// The quote, " or ', that opened the value being read.
			char quote = '"';
			string [,] Attrs = new string[doc.Length,2];
			int indexAttrs = 0;
			int nbAttrs = 0;
			string newDoc = "";
			
			
			for(int i=0;i<doc.Length;i++)
			{
				char item = doc[i];
				// A '/' inside a quoted value is kept as value text; elsewhere it is copied and
				// marks a closing tag.
				if(item.Equals('/') && !startValue)
				{
					newDoc = newDoc +item;
					endB = true;
				}
				if ((startB == true) && (!item.Equals('>')) &&(!endB))
				{
					// In the attribute part, before a value opens, characters form the attribute
					// name; '=' and quotes are skipped.
					if (startOfAttrs && !startValue)
					{
						if (!item.Equals('=') && !item.Equals('"') && !item.Equals('\''))
						{
							Attrs[indexAttrs,0] = Attrs[indexAttrs,0] + item;
						}
					}
					else if (startOfAttrs && startValue && !item.Equals(quote))
					{
						Attrs[indexAttrs, 1] = Attrs[indexAttrs, 1] + item;
					}
					else if (startOfAttrs && startValue && item.Equals(quote))
					{
						// The matching quote ends the value, and the next attribute is collected
						// in the next slot.
						startOfAttrs = false;
						startValue = false;
						indexAttrs++;
					}
					else if (!item.Equals(' '))
					{
						// Characters of the tag name itself are copied, except spaces.
						newDoc = newDoc +item;
					}
				}
				else if ((startB == true) &&(item.Equals('>'))&&(!endB))
				{
					// At '>' the tag is closed first and then each collected attribute follows as
					// a child element, so the parser gives it a depth one below the tag.
					newDoc = newDoc +item;
					for (int j=0;j<indexAttrs;j++)
					{
						if (Attrs[j,0] != null)
						{
							// An empty quoted value, x="", leaves the value null and becomes the
							// empty element <x></x>.
							if (Attrs[j,1] == null)
							{
								newDoc = newDoc + "<"+Attrs[j,0].Trim()+"></"+Attrs[j,0].Trim()+">";
								nbAttrs++;
							}
							else
							{
								newDoc = newDoc + "<"+Attrs[j,0].Trim()+">"+Attrs[j,1].Trim()+"</"+Attrs[j,0].Trim()+">";
								nbAttrs++;
							}
						}
						// Slots are reset to empty strings, so on reuse the else branch runs; an
						// empty value then still yields <x></x> after Trim.
						Attrs[j,0] = "";
						Attrs[j,1] = "";
					}
					indexAttrs = 0;
					// The attribute part ends with the tag, also after a trailing space as in an
					// expanded <a />.
					startOfAttrs = false;
					startB = false;
				}

				// Characters of a closing tag after its '/' are copied; the '/' was copied at the
				// top.
				if ((startB == true) && (!item.Equals('>')) && (endB == true) && (!item.Equals('/')))
				{
					newDoc = newDoc +item;
				}
				else if ((startB == true) && (item.Equals('>')) && (endB == true))
				{
					newDoc = newDoc + item;
					endB = false;
					startB = false;
				}
				
				
				if (item.Equals('<'))
				{
					startB = true;
					newDoc = newDoc +item;

				}
				


				// A space inside an opening tag starts the attribute part.
				if ((startB == true) && (item.Equals(' ')))
				{
					startOfAttrs = true;
				}
	
				// A quote in the attribute part opens a value, and only the same quote character
				// closes it, so a ' can appear inside a "-quoted value.
				if ((startB == true) && (startOfAttrs == true) && (!startValue) && (item.Equals('"') || item.Equals('\'')))
				{
					startValue = true;
					quote = item;
				}
				
				
				// Text outside tags is copied as it is.
				if ((!startB) && (!endB) && (!item.Equals('<')) && (!item.Equals('>')))
				{
					newDoc = newDoc +item;
				}					
			}//end = for
			Console.WriteLine("nbAttributs "+nbAttrs);
			NbAttributs = nbAttrs;
			return newDoc;
		}//end=function
		
		
		/// <summary>
		/// Removes each "&lt;?...?&gt;", then each "&lt;!--...--&gt;", then each
		/// "&lt;!DOCTYPE...&gt;", cutting from the first start marker through the first end marker
		/// found in the text; for "&lt;?x?&gt;" at 0, fin is 3 and 3 + 2 = 5 characters go. Each
		/// loop repeats until no start marker is left.
		/// </summary>
		public static string CommentsElimination (string txt)
		{
			Console.WriteLine("Are we here?");
			//Elminates Comments & <?>
			while ((txt.IndexOf("<?")) != -1)
			{
				Console.WriteLine("<? trouve");
				int deb = txt.IndexOf("<?");
				int fin = txt.IndexOf("?>");
				txt=txt.Remove(deb,((fin-deb)+2));
			}
			
			while ((txt.IndexOf("<!--")) != -1)
			{
				int deb = txt.IndexOf("<!--");
				int fin = txt.IndexOf("-->");
				txt=txt.Remove(deb,((fin-deb)+3));
			}
			while ((txt.IndexOf("<!DOCTYPE")) != -1)
			{
				int deb = txt.IndexOf("<!DOCTYPE");
				int fin = txt.IndexOf(">");
				txt=txt.Remove(deb,((fin-deb)+1));
			}
			return txt;	
		}//end=function
		
		/// <summary>
		/// Reads Ch\FileName with the first of .txt, .xml, .dtd or .xsd that exists, in that order,
		/// and returns all lines joined, each preceded by a space. Without any such file it throws
		/// ClassException(1); self-closing tags are not expanded here.
		/// </summary>
		public static string ReadingFile(string FileName,string Ch)
		{
			// Under Mono a relative folder joined with a backslash is not found; a full one is.
			Ch = Path.GetFullPath(Ch);
			string txtFile = Ch+"\\"+FileName+".txt";
			string xmlFile = Ch+"\\"+FileName+".xml";
			string dtdFile = Ch+"\\"+FileName+".dtd";
			string xsdFile = Ch+"\\"+FileName+".xsd";
			string chemin;
			if (File.Exists(txtFile))
			{
				chemin = ".txt";
			}
			else if (File.Exists(xmlFile))
			{
				chemin = ".xml";
			}
			else if (File.Exists(dtdFile))
			{
				chemin = ".dtd";
			}
			else if (File.Exists(xsdFile))
			{
				chemin = ".xsd";
			}
			else
			{
				chemin = "";
			}
			
			
			if (chemin != "")
			{
				string Reading="";
				string Texte;
				string filenamepath = Ch+"\\"+FileName+chemin;
				StreamReader objReader = new StreamReader(filenamepath);
				
				
				while ((Texte=objReader.ReadLine())!=null)
				{
					Console.WriteLine(Texte);
					Reading=Reading+" "+Texte;
				}
				Console.WriteLine(Reading);
				objReader.Close();
				return Reading;
			}
			else
			{
			    throw new ClassException(1); 
			}
		}//end = function
		/// <summary>
		/// Reads FileName.txt, or else FileName.xml, from folder Ch, joining lines with a leading
		/// space each, and throws ClassException(1) when neither exists. Self-closing tags on a
		/// line are expanded into an opening and closing pair before the line is added.
		/// </summary>
		private static string ReadingXMLFile(string FileName,string Ch)
		{
			// Under Mono a relative folder joined with a backslash is not found; a full one is.
			Ch = Path.GetFullPath(Ch);
			Console.WriteLine("ououuuuuuuuuuuu");
			string txtFile = Ch+"\\"+FileName+".txt";
			string xmlFile = Ch+"\\"+FileName+".xml";

			string Texte;
			string reading = "";
            if (File.Exists(txtFile))
			{
				StreamReader objReader = new StreamReader(txtFile);
				while ((Texte=objReader.ReadLine())!=null)
				{
					// Matches a whole tag ending in "/>" that holds no other '<' or '>' on the
					// same line, so a tag split over lines is not expanded.
					Regex rX = new Regex(@"\<[^\<\>]*\/\>");
					MatchCollection titer = rX.Matches(Texte);
					for(int i=0;i<titer.Count;i++)
					{
						// The first token after '<' and its trailing spaces give the name: for <a
						// x="1"/> it matches "<a ", Substring drops '<' to give "a ", and the tag
						// becomes <a x="1"></a>.
						Regex rX2 = new Regex(@"\<\s*[^\s]+\s*");
						string vali = rX2.Match(titer[i].Value).Value;
						if (vali != "")
						{
							vali = vali.Substring(1,vali.Length-1);
							String newer = titer[i].Value.Replace("/>",">")+"</"+vali.Trim()+">";
							Texte = Texte.Replace(titer[i].Value, newer);
						}
					}
					Console.WriteLine("result "+Texte);
					reading=reading+" "+Texte;
				}
				Console.WriteLine(reading);
				objReader.Close();
				return reading;	
			}
			else if (File.Exists(xmlFile))
			{
				StreamReader objReader = new StreamReader(xmlFile);
				while ((Texte=objReader.ReadLine())!=null)
				{
					Regex rX = new Regex(@"\<[^\<\>]*\/\>");
					MatchCollection titer = rX.Matches(Texte);
					for(int i=0;i<titer.Count;i++)
					{
						Regex rX2 = new Regex(@"\<\s*[^\s]+\s*");
						string vali = rX2.Match(titer[i].Value).Value;
						if (vali != "")
						{
							vali = vali.Substring(1,vali.Length-1);
							String newer = titer[i].Value.Replace("/>",">")+"</"+vali.Trim()+">";
							Texte = Texte.Replace(titer[i].Value, newer);
						}
					}
					Console.WriteLine("result " + Texte);
					reading = reading+" "+Texte;
				}
				Console.WriteLine(reading);
				objReader.Close();
				return reading;	
			}
			else
			{
				Console.WriteLine("fff");
				throw new ClassException(1);
			}

		}//end = function

		/// <summary>
		/// Splits the text read by ReadingFile at commas into trimmed labels. For " x, y,,z," the
		/// slots are " x", " y" and "z", giving x, y and z; a slot holding only spaces is not null,
		/// so it yields an empty label.
		/// </summary>
		public static string[] ReadingTaxonomyFile(string FileName,string chemin)
		{
			string reading = ReadingFile(FileName,chemin);
			string[] temp = new string[reading.Length];
			string[] Label;
			int index=0;
			
			foreach(char item in reading)
			{
				if(!item.Equals(','))
				{
					temp[index] = temp[index]+item;
				}
				// A comma after an empty slot, as in "x,,y", starts no new label.
				else if (temp[index] != null)
				{
					index++;
				}
			}//end = foreach
			
			// A last slot left empty by a final comma holds no label.
			Label = new string[temp[index] == null ? index : index+1];
			for (index = 0;index<Label.Length; index++)
			{
				Label[index] = temp[index].Trim();
			}
			return Label;
		}//end = function
		
		
		/// <summary>
		/// Like ReadingDocument, but attributes become elements whose names start with '@', which
		/// BuildXMLTree shows with its own icon, and each row holds only name and depth.
		/// </summary>
		public static string[][] ReadingDocumentWithAttributeIdentification (string FileName, string chemin)
		{
			string txtSep0;
			txtSep0 = ReadingXMLFile(FileName, chemin);
			txtSep0 = CommentsElimination(txtSep0);
			
			txtSep0 = DetectionAttributsExplicite(txtSep0);
			
			Console.WriteLine(txtSep0);

			if(txtSep0 == "")
			{
				txtSep0 = "<>";
			}

			string[][] txtSep = new string[txtSep0.Length][];
			txtSep[0] = new string[2];


			string[][] Doc;  //After
			
			string[,] Hash = new string[txtSep0.Length,2];
			bool startB = false;
			bool endB = false;
			int index=0;
			int indexH=0;
			bool statusDepth = true;

			for(int i = 0;i<txtSep0.Length;i++)
			{
				char item = txtSep0[i];
				if(item.Equals('/'))
				{
					endB=true;
				}
				if ((startB == true) && (!item.Equals('>')) && (!endB))
				{
					txtSep[index][0] = txtSep[index][0]+item;
				}
				else if ((startB == true) && (item.Equals('>')) && (!endB))
				{
					Hash[indexH,0] = txtSep[index][0];
					Hash[indexH,1] = "O";
					Console.WriteLine("Balise d'ouverture (hash) : "+Hash[indexH,0]+" * ");

					index = index + 1;
					txtSep[index] = new string[2];
					indexH = indexH + 1;
					startB = false;
				}


				if ((startB == true) && (!item.Equals('>')) && (endB == true) && (!item.Equals('/')))
				{
					Hash[indexH,0] = Hash[indexH,0]+item;
					Hash[indexH,1] = "F";
					Console.WriteLine("Balise de fermeture (hash) : "+Hash[indexH,0]+" - "+Hash[indexH,1]);
					Console.WriteLine("hash length = "+indexH);
				}
				else if ((startB == true) && (item.Equals('>')) && (endB == true))
				{
					if (indexH < 1)
					{
						throw new ClassException(0);
					}

					if((Hash[indexH-1,0] == Hash[indexH,0]) && (Hash[indexH-1,1] == "O"))
					{
						Console.WriteLine("y["+(index-1)+"].depth ("+txtSep[index-1][0]+") ="+indexH+"-"+"1");

						for (int j = index-1;j >= 0;j--)
						{
							if ((txtSep[j][0] == Hash[indexH,0]) && (txtSep[j][1] == null))
							{
								txtSep[j][1] = System.Convert.ToString(indexH-1);
								break;
							}
						}

						Hash[indexH,0]=Hash[indexH-1,0]="";

						if (indexH > 1)
						{
							indexH = indexH-2;
							if (statusDepth == false)
							{
								throw new ClassException(0);
							}
						}
						else
						{
							statusDepth = false;
						}
					}
					else
					{
						throw new ClassException(0);
					}
					indexH = indexH + 1;
					endB = false;
					startB = false;
				}

				if (item.Equals('<'))
				{
					startB = true;
				}
			}//end = for
			if (indexH > 2)
			{
				throw new ClassException(0);
			}
			Doc = new string[index][];
			int maxDepth = 0;
			double aveDepth = 0;
			
			for (index = 0; index < Doc.Length;index++)
			{
				Doc[index] = new string[2];
				Doc[index][0] = txtSep[index][0];
				Doc[index][1] = txtSep[index][1];
				if(maxDepth < Convert.ToInt32(Doc[index][1]))
				{
					maxDepth = Convert.ToInt32(Doc[index][1]);
				}
				aveDepth = aveDepth + Convert.ToInt32(Doc[index][1]);

				if (Doc[index][1] == null)
				{
					Console.WriteLine("mamma");
					throw new ClassException(0);
				}
				Console.Write("x["+index+"] = "+Doc[index][0]+", "+Doc[index][1]+" ");
			}
			AveDepth = aveDepth / Doc.Length;
			MaxDepth = maxDepth;
			Console.WriteLine(" ");
			
			
			return Doc;
		}//end = function

		private static string DetectionAttributsExplicite (string doc)
		{
			bool startB=false;
			bool endB=false;
			bool startOfAttrs = false;
			bool startValue = false;
			// The quote, " or ', that opened the value being read.
			char quote = '"';
			string [,] Attrs = new string[doc.Length,2];
			int indexAttrs = 0;
			int nbAttrs = 0;
			string newDoc = "";


			for(int i=0;i<doc.Length;i++)
			{
				char item = doc[i];
				if(item.Equals('/') && !startValue)
				{
					newDoc = newDoc +item;
					endB = true;
				}
				if ((startB == true) && (!item.Equals('>')) &&(!endB))
				{
					if (startOfAttrs && !startValue)
					{
						if (!item.Equals('=') && !item.Equals('"') && !item.Equals('\''))
						{
							Attrs[indexAttrs,0] = Attrs[indexAttrs,0] + item;
						}
					}
					else if (startOfAttrs && startValue && !item.Equals(quote))
					{
						Attrs[indexAttrs, 1] = Attrs[indexAttrs, 1] + item;
					}
					else if (startOfAttrs && startValue && item.Equals(quote))
					{
						startOfAttrs = false;
						startValue = false;
						indexAttrs++;
					}
					else if (!item.Equals(' '))
					{
						newDoc = newDoc +item;
					}
				}
				else if ((startB == true) &&(item.Equals('>'))&&(!endB))
				{
					newDoc = newDoc +item;
					for (int j=0;j<indexAttrs;j++)
					{
						if (Attrs[j,0] != null)
						{
							if (Attrs[j,1] == null)
							{
								newDoc = newDoc + "<@"+Attrs[j,0].Trim()+"></@"+Attrs[j,0].Trim()+">";
								nbAttrs++;
							}
							else
							{
								newDoc = newDoc + "<@"+Attrs[j,0].Trim()+">"+Attrs[j,1].Trim()+"</@"+Attrs[j,0].Trim()+">";
								nbAttrs++;
							}
						}
						Attrs[j,0] = "";
						Attrs[j,1] = "";
					}
					indexAttrs = 0;
					// The attribute part ends with the tag, also after a trailing space as in an
					// expanded <a />.
					startOfAttrs = false;
					startB = false;
				}
				if ((startB == true) && (!item.Equals('>')) && (endB == true) && (!item.Equals('/')))
				{
					newDoc = newDoc +item;
				}
				else if ((startB == true) && (item.Equals('>')) && (endB == true))
				{
					newDoc = newDoc + item;
					endB = false;
					startB = false;
				}
				
				
				if (item.Equals('<'))
				{
					startB = true;
					newDoc = newDoc +item;

				}
				


				if ((startB == true) && (item.Equals(' ')))
				{
					startOfAttrs = true;
				}
	
				if ((startB == true) && (startOfAttrs == true) && (!startValue) && (item.Equals('"') || item.Equals('\'')))
				{
					startValue = true;
					quote = item;
				}
			}//end = for
			Console.WriteLine("nbAttributs "+nbAttrs);
			NbAttributs = nbAttrs;
			return newDoc;
		}//end=function
		
		

		/// <summary>
		/// Fills treeView from rows in document order, using [0] as the label and [1] as the depth.
		/// Row 0 becomes the root, and each later row goes under the nearest earlier row with a
		/// smaller depth; for depths 0, 1, 2, 1 the third row goes under the second and the fourth
		/// under the first.
		/// </summary>
		public static void BuildXMLTree(string[][] doc,TreeView treeView)
		{
			TreeNode[] TN = new TreeNode[doc.Length];
			TN[0] = new TreeNode(doc[0][0],0,0);
			treeView.Nodes.Add(TN[0]);
			for (int a=1;a<doc.Length;a++)
			{
				for (int i=a-1;i>=0;i--)
				{
					if (Convert.ToInt32(doc[i][1])<Convert.ToInt32(doc[a][1]))
					{
						// Names starting with '@' are shown without it and with image index 1;
						// other elements use image index 0.
						if (doc[a][0].Substring(0,1) == "@")
						{
							TN[a] = new TreeNode(doc[a][0].Substring(1,doc[a][0].Length-1),1,1);
						}
						else
						{
							TN[a] = new TreeNode(doc[a][0],0,0);
						}
						TN[i].Nodes.Add(TN[a]);
						break;
					}
				}//end = for
				Console.WriteLine(doc[a][0]);
			}//end = for
			treeView.ExpandAll();
		}//end = function
	}//end = class

}//end = namespace
