/*
 * Scores how alike two DTD nodes are as a weighted sum of five sub-scores: label, CC character,
 * data type, AC vector and ordinal score. A sub-matcher whose weight is 0 is skipped and counts as
 * 0. The label score mixes two kinds of score: semantic scores, looked up per word pair in
 * database tables through the connection string named WordSimilarity, and syntactic scores from
 * edit distance and n-gram overlap. The static CCT and DCT tables are shared by all callers, and
 * each is filled with defaults on first use unless SetCCT or SetDCT has run. OntologySimMatcher
 * and SynonymHypernymyMatcher use the same word-pair lookup for XML tags.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;

namespace XMLSimilarity
{
	/// <summary>
	///  Class that does matching computation from selected matchers
	/// </summary>
	public class ClassMatchers
	{
		/// <summary>
		/// CC-character similarity table, 6 by 6, indexed by the codes CCMatcher assigns. It stays
		/// empty (Length 0) until SetCCT or InitialazeCCT fills it, and CCMatcher uses that empty
		/// state to load the defaults.
		/// </summary>
		public static double [,] CCT = new double [0,0];
		/// <summary>
		/// Data-type similarity table, 14 by 14, indexed by the codes DataTypeMatcher assigns. It
		/// stays empty until SetDCT or InitialazeDCT fills it, with the same lazy default as CCT.
		/// </summary>
		public static double [,] DCT = new double [0,0];
		
		/// <summary>
		/// Holds no state; every member is static.
		/// </summary>
		public ClassMatchers()
		{
		}

		// ======================================== DTD Matcers ======================================== //

		// Compares two DTD nodes
		public static double DTDNodeSimilarity(string [] node1, string [] node2, double [] MatcherParameters)
		{
			// MatcherParameters holds all weights needed for computation
			// The first part (node1[]) contains information about source DTD node (sources may come from various XML Schemas)
			// The second part (node2[]) contains information about target DTD node

			double		WeightLabel			= MatcherParameters[0],
						WeightCC			= MatcherParameters[1],
						
						WeightDataType		= MatcherParameters[2],
						WeightACVector		= MatcherParameters[3],
						WeightOrdScore		= MatcherParameters[4],
						
						WeightSyntactic		= MatcherParameters[5],
						WeightSemantic		= MatcherParameters[6],
						WeightStringED		= MatcherParameters[7],
						WeightNGram			= MatcherParameters[8],
						WeightWuPalmer		= MatcherParameters[9],
						WeightLin			= MatcherParameters[10];
			// Convert.ToInt32 rounds to the nearest integer, with ties going to even, rather than
			// truncating, so a stored 2.6 gives n-grams of size 3.
			int			NGramTokenSize		= Convert.ToInt32(MatcherParameters[11]);

			// Node arrays are read by position: [0] name, [2] CC character, [3] data type, [4] AC
			// vector, [5] ordinal score; [1] is not read here. Names are lowercased so the label
			// matchers compare case-insensitively.
			string	SourceNodeName		= node1[0].ToLower();
			// An empty CC becomes a space, which CCMatcher maps to its catch-all code 5. Any
			// non-empty value must be exactly one character, or Convert.ToChar throws.
			char	SourceCC			= node1[2]==""? ' ':Convert.ToChar(node1[2]);
			string	SourceDataType		= node1[3],
					SourceACVector		= (node1[4]==null? "":node1[4]);
			double	SourceOrdScore		= Convert.ToDouble(node1[5]);
			string	DestNodeName		= node2[0].ToLower();
			char	DestCC				= node2[2]==""? ' ':Convert.ToChar(node2[2]);
			string	DestDataType		= node2[3],
					DestACVector		= (node2[4]==null? "":node2[4]);
			double	DestOrdScore		= Convert.ToDouble(node2[5]);

			// Matchers ==============================
			double	labelSim = WeightLabel==0?
							0:LabelMatcher (SourceNodeName, DestNodeName, WeightSemantic, WeightWuPalmer, WeightLin, WeightSyntactic, WeightStringED, WeightNGram, NGramTokenSize),
					ccSim = WeightCC==0?
							0:CCMatcher (SourceCC, DestCC),

					dataTypeSim = WeightDataType==0?
							0:DataTypeMatcher (SourceDataType, DestDataType),
					acvSim = WeightACVector==0?
							0:ACVectorMatcher (SourceACVector, DestACVector),
					ordSim = WeightOrdScore==0?
							0:OrdScoreMatcher (SourceOrdScore, DestOrdScore);

			// Sub-scores are not normalized, so the result lies in [0,1] only if the five weights
			// sum to at most 1. Example: weights 0.5, 0.2, 0.1, 0.1, 0.1 with sub-scores 1, 0.5,
			// 1, 0.5, 0.8 give 0.5+0.1+0.1+0.05+0.08 = 0.83.
			double	DTDNodeSimilarityValue =  WeightLabel*labelSim+WeightCC*ccSim+WeightDataType*dataTypeSim+WeightACVector*acvSim+WeightOrdScore*ordSim;

			Console.WriteLine("DTD Node Label Similarity = "+labelSim);
			Console.WriteLine("DTD Node Similarity = "+DTDNodeSimilarityValue);
			return DTDNodeSimilarityValue;
		}

		// ---------------------------------- Label Matcher ---------------------------------- //
		private static double LabelMatcher (string w1, string w2, double WeightSemantic, double WeightWuPalmer, double WeightLin, double WeightSyntactic, double WeightStringED, double WeightNGram, int NGramTokenSize)
		{
			// A zero weight skips the matcher entirely, which for the semantic branch also avoids
			// its database queries.
			double	semanticSim = WeightSemantic==0?
							0:SemanticMatcher (w1,w2, WeightWuPalmer, WeightLin),
					syntacticSim = WeightSyntactic==0?
							0:SyntacticMatcher (w1,w2, WeightStringED, WeightNGram, NGramTokenSize);

			// Both sub-scores are in [0,1], so the sum stays in [0,1] while the two weights add up
			// to at most 1.
			double	labelSim =   WeightSemantic * semanticSim + WeightSyntactic * syntacticSim;
			
			return (labelSim);
		}

		// ---------------------- Semantic Matcher --------------------------------- //
		private static double SemanticMatcher (string w1, string w2, double WeightWP, double WeightLin)
		{
			// Each non-zero weight costs one database round trip per call, because no looked-up
			// pair is cached here.
			double WuPalmerSim	= WeightWP==0?
								0:WuPalmerSemanticMatcher (w1,w2);
			double LinSim		= WeightLin==0?
								0:LinSemanticMatcher (w1,w2);
			double semanticSim = WeightWP * WuPalmerSim + WeightLin * LinSim;
			
			return (semanticSim);
		}

		// ---------------------- Wu-Palmer Semantic Similarity --------------------------------- //
		private static double WuPalmerSemanticMatcher (string w1, string w2)
		{
			// Equal words short-circuit to 1 without a query; the caller has already lowercased
			// both.
			if (w1==w2)
			{
				Console.WriteLine("WuPalmer semantic similarity = "+ 1.0);
				return 1;
			}
			// Matches the pair in either column order. The ? markers are positional OLE DB
			// parameters, so the four values below bind by their order, not their names, and must
			// stay w1, w2, w1, w2.
			string	ChkSQL = "SELECT * FROM tbl_word_similarity_wupalmer WHERE " +
							"( lower(Word1) LIKE ? AND Lower(Word2) LIKE ?" +
							") OR ( lower(Word2) LIKE ? AND Lower(Word1) LIKE ?)";
			// A new connection is built on each call. If the configuration has no connection
			// string named WordSimilarity, the indexer returns null and this line throws.
			OleDbConnection	ChkCon = new OleDbConnection (System.Configuration.ConfigurationManager.ConnectionStrings["WordSimilarity"].ConnectionString);
			OleDbCommand ChkCom = new OleDbCommand(ChkSQL, ChkCon);
			ChkCom.Parameters.AddWithValue("@w1a", w1.ToLower());
			ChkCom.Parameters.AddWithValue("@w2a", w2.ToLower());
			ChkCom.Parameters.AddWithValue("@w1b", w1.ToLower());
			ChkCom.Parameters.AddWithValue("@w2b", w2.ToLower());
			// The adapter reuses this command; Fill opens and closes the connection itself when it
			// finds it closed.
			OleDbDataAdapter ChkDap = new OleDbDataAdapter(ChkCom);

			WordSimilarity	simds = new WordSimilarity();
			BindingContext	ctx = new BindingContext();

			ChkCon.Open();
			ChkCom.ExecuteNonQuery();
			ChkCon.Close();

			simds.Clear();
			// Rows land in the dataset table named tbl_word_similarity, the same name the row
			// count below reads.
			ChkDap.Fill (simds,"tbl_word_similarity");

			double	r1;
			// The BindingContext yields a CurrencyManager over that table, whose Count is its row
			// count; a pair with no stored row scores 0.
			if (ctx[simds,"tbl_word_similarity"].Count==0)
				r1 = 0.0;
			else
			{
				// Only the first returned row is used. Its third column is taken as the score,
				// parsed through its string form with the current culture.
				r1 = Convert.ToDouble(simds.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString());
			}
			Console.WriteLine("WuPalmer semantic similarity = "+ r1);
			return r1;
		}

		//---------------------- Semantic Similarity Based on Corpus-Based and Edge-Based Method --------------------------------- //
		private static double LinSemanticMatcher (string w1, string w2)
		{
			// Same lookup as WuPalmerSemanticMatcher, against the Lin table; equal words return 1
			// with no query and no console output.
			if (w1==w2) return 1;
			double	r2;
			string	ChkSQL = "SELECT * FROM tbl_word_similarity_lin WHERE " +
							"( lower(Word1) LIKE ? AND Lower(Word2) LIKE ?"
							+ ") OR ( lower(Word2) LIKE ? AND Lower(Word1) LIKE ?)";
			OleDbConnection	ChkCon = new OleDbConnection (System.Configuration.ConfigurationManager.ConnectionStrings["WordSimilarity"].ConnectionString);
			OleDbCommand ChkCom = new OleDbCommand(ChkSQL, ChkCon);
			ChkCom.Parameters.AddWithValue("@w1a", w1.ToLower());
			ChkCom.Parameters.AddWithValue("@w2a", w2.ToLower());
			ChkCom.Parameters.AddWithValue("@w1b", w1.ToLower());
			ChkCom.Parameters.AddWithValue("@w2b", w2.ToLower());
			OleDbDataAdapter ChkDap = new OleDbDataAdapter(ChkCom);

			WordSimilarity	simds = new WordSimilarity();
			BindingContext	ctx = new BindingContext();

			ChkCon.Open();
			ChkCom.ExecuteNonQuery();
			ChkCon.Close();

			simds.Clear();
			ChkDap.Fill (simds,"tbl_word_similarity");

			if (ctx[simds,"tbl_word_similarity"].Count==0)
				r2 = 0.0;
			else
				r2 = Convert.ToDouble(simds.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString());
			
			Console.WriteLine("Lin semantic similarity = "+ r2);
			return r2;
		}

		// ---------------------- Syntactic Matcher --------------------------------- //
		private static double SyntacticMatcher (string w1, string w2, double WeightSEED, double WeightNGram, int NGramTokenSize)
		{
			// Same zero-weight skipping as the other combiners; NGramTokenSize is passed through
			// unchanged.
			double	seedSim = WeightSEED==0?
								0:StringED(w1,w2),
					ngramSim = WeightNGram==0?
								0:NGramMatcher(w1,w2,NGramTokenSize);
			double	syntacticSim =	WeightSEED * seedSim + WeightNGram * ngramSim;
			
			return (syntacticSim);
		}

		// *********************** String Edit Distance *********************** 
		public static double StringED (string A, string B)
		{
			// Turns the Levenshtein distance into a similarity. The equality shortcut returns the
			// same 1 the formula gives for distance 0.
			if (A==B) return 1;
			// d[i,j] holds the least number of single-character edits that turn the first i
			// characters of A into the first j of B.
			int[,] d = new int[A.Length+1,B.Length+1];

			d[0,0]=0;
			for (int driA=1; driA<=A.Length; driA++)
			{
				// Border cells: turning a prefix into an empty string costs one edit per
				// character.
				d[driA,0]=d[driA-1,0]+1;
			}
			for (int driB=1; driB<=B.Length; driB++)
			{
				d[0,driB]=d[0,driB-1]+1;
			}
			for (int driA=1; driA<=A.Length; driA++)
			{
				for (int driB=1; driB<=B.Length; driB++)
				{
					// Substitution is free when the characters match; insert and delete each cost
					// 1.
					int opSubst = d[driA-1,driB-1] + (A[driA-1]==B[driB-1]? 0:1),
						opInsert = d[driA-1,driB] + 1,
						opDelete = d[driA,driB-1] + 1;
					d[driA,driB] = Math.Min(opSubst,Math.Min (opInsert,opDelete));
				}
			}
			// Maps the distance d to 1/(1+d), in (0,1]. Example: "cat" vs "cut" has d=1 and gives
			// 0.5; "" vs "abc" has d=3 and gives 0.25.
			double	EditDistSim = 1/(1+Convert.ToDouble(d[A.Length,B.Length]));
			return EditDistSim;
		}

		// -------------------- N-Gram Matcher ------------------------------------------ //
		public static double NGramMatcher (string s1, string s2, int TokenSize)
		{
			// Equal strings return 1 directly. Otherwise the score is the Jaccard ratio of the two
			// sets of distinct n-grams.
			if (s1==s2) return 1;

			ArrayList gst1 = GenerateStringTokens(s1, TokenSize);
			ArrayList gst2 = GenerateStringTokens(s2, TokenSize);

			double	intersection=0, union=0;

			// Sizes are captured before the loop below removes matched tokens from both lists.
			int lengthgst1=gst1.Count , lengthgst2=gst2.Count;

			// Each pass finds the first token common to both lists, removes it from both and
			// starts over; a pass with no match ends the loop. Each list holds distinct tokens, so
			// intersection ends as the number of shared n-grams.
			bool found = true;
			while (found)
			{
				found = false;
				for (int s=0; s<gst1.Count && !found; s++)
					for (int t=0; t<gst2.Count; t++)
					{
						if (gst1[s].ToString() == gst2[t].ToString())
						{
							intersection++;
							gst1.RemoveAt(s);
							gst2.RemoveAt(t);
							found = true;
							break;
						}
					}
			}
			// Example with size 2: "night" gives ni, ig, gh, ht and "nacht" gives na, ac, ch, ht.
			// They share one token, so the score is 1/(4+4-1) ≈ 0.143.
			union = lengthgst1 + lengthgst2 - intersection;
			double NGramSim = intersection/union;
			return NGramSim;
		}
	
		// -------------------- Generate String Token ---------------------------------- //
		private static ArrayList GenerateStringTokens (string s, int TokenSize)
		{
			// Each window is built by restarting at tokenStartIndex and appending characters until
			// TokenSize are collected; then the start slides one place.
			int		currentCharIndex = 0,
					tokenLength = 1;

			int		tokenStartIndex = 0;

			ArrayList alToken = new ArrayList();
			string	currentToken = "";
			
			while (currentCharIndex < s.Length)
			{
				currentToken = currentToken + s[currentCharIndex].ToString();
				if (tokenLength==TokenSize)
				{
					// A repeated window is kept once, e.g. "aaa" with size 2 yields only "aa".
					if (alToken.Contains(currentToken)==false) 
						alToken.Add(currentToken);

					tokenStartIndex++;
					currentCharIndex = tokenStartIndex;
					tokenLength=1;
					currentToken="";
				}
				else
				{
					currentCharIndex++;
					tokenLength++;
				}
			}
			// Once at least one full token exists, the leftover partial window is dropped: "abcd"
			// with size 2 yields ab, bc, cd and not "d". A TokenSize below 1 never equals
			// tokenLength, so the whole string becomes the single token. An empty string yields
			// one empty token.
			if (alToken.Count==0)		// for cases where string length less than size of desired N-gram
				alToken.Add(currentToken);
			
			return alToken;
		}

		// -------------------- CC Matcher--------------------------------- //
		public static double CCMatcher (char cc1, char cc2)
		{
			// Equal characters score 1 even when they are not in the table.
			if (cc1==cc2) return 1;

			// Codes: ? 0, * 1, + 2, ! 3, : 4. Anything else, including the space used for a
			// missing character, gets 5.
			int input = 5, current = 5;
			switch(cc1)
			{
				case '?' :	input = 0;
							break;
				case '*' :	input = 1;
							break;
				case '+' :	input = 2;
							break;
				case '!' :	input = 3;
							break;
				case ':' :	input = 4;
							break;
				default :	input = 5;
							break;
			}

			switch (cc2)
			{
				case '?' :	current = 0;
							break;
				case '*' :	current = 1;
							break;
				case '+' :	current = 2;
							break;
				case '!' :	current = 3;
							break;
				case ':' :	current = 4;
							break;
				default :	current = 5;
							break;
			}

			// Defaults are loaded on first use only; a table set earlier through SetCCT is kept.
			if (CCT.Length == 0) InitialazeCCT ();

			// With the defaults, '?' vs '*' gives CCT[0,1] = 0.5 and '+' vs ' ' gives CCT[2,5] =
			// 0.5. The default table is symmetric, so argument order does not change the result.
			return (CCT[input,current]);
		}

		// set customized CC matrix
		public static void SetCCT (double [,] tab)
		{
			// Copies into a new array, so later changes to tab do not reach CCT. tab must be at
			// least 6 by 6, or the copy throws IndexOutOfRangeException.
			CCT = new double [6,6];

			for (int x=0 ; x<6 ; x++)
				for (int y=0 ; y<6 ; y++)
				{
					CCT[x,y]=tab[x,y];
				}
		}
		
		// initial CC matriks
		public static void InitialazeCCT ()
		{
			// Replaces any table set by SetCCT. Entries are written for the upper triangle only,
			// and the loop at the end mirrors them.
			CCT = new double [6,6];

			// upper triangle including the diagonal
			CCT[0,0]=1;
			CCT[0,1]=0.5;
			CCT[0,2]=0.5;
			CCT[0,3]=1;
			CCT[0,4]=0.8;
			CCT[0,5]=0.8;
	
			CCT[1,1]=1;
			CCT[1,2]=0.8;
			CCT[1,3]=0.5;
			CCT[1,4]=0.5;
			CCT[1,5]=0.5;
	
			CCT[2,2]=1;
			CCT[2,3]=0.5;
			CCT[2,4]=0.5;
			CCT[2,5]=0.5;
	
			CCT[3,3]=1;
			CCT[3,4]=0.8;
			CCT[3,5]=0.8;

			CCT[4,4]=1;
			CCT[4,5]=1;

			CCT[5,5]=1;

			// fill the lower triangle symmetrically
			for (int driCol=1 ; driCol<6 ; driCol++)
				for (int driRow=0 ; driRow<driCol ; driRow++)
				{
					// Mirroring makes CCT[c,r] equal to CCT[r,c], e.g. CCT[3,0] receives CCT[0,3]
					// = 1.
					CCT[driCol,driRow]=CCT[driRow,driCol];
				}
		}		

		// -------------------- ACVector Matcher --------------------------------- //
		private static double ACVectorMatcher (string acvector1, string acvector2)
		{
			// Converts acvector1 and acvector2 into arrays of size (x , 2)
			// x is the number of comma separated elements in the vector
			// the first column holds the element name, the second column the cc character : ?,* or +

			string [][] acvector1new = GenerateACVector (acvector1);	// array from source acvector (acvector1)
			string [][] acvector2new = GenerateACVector (acvector2);	// array from target acvector (acvector2)

			double	insertEditRule, deleteEditRule, substEditRule;
			// Same edit-distance table as StringED, but over AC vector elements and with
			// fractional substitution costs.
			double[,] d = new double[acvector1new.Length+1,acvector2new.Length+1];

			d[0,0]=0;

			for (int driA=1; driA<=acvector1new.Length; driA++)
			{
				d[driA,0]=d[driA-1,0]+1;
			}

			for (int driB=1; driB<=acvector2new.Length; driB++)
			{
				d[0,driB]=d[0,driB-1]+1;
			}

			for (int driA=1; driA<=acvector1new.Length; driA++)
			{
				for (int driB=1; driB<=acvector2new.Length; driB++)
				{
					// when element names differ the substitution costs 1,
					// otherwise the cost depends on how different the cc characters are
					if (acvector1new[driA-1][0]!=acvector2new[driB-1][0])
						substEditRule = d[driA-1,driB-1] + 1;
					else
						substEditRule = d[driA-1,driB-1] + (1-CCMatcher (Convert.ToChar(acvector1new[driA-1][1]),Convert.ToChar(acvector2new[driB-1][1])));

					// Inserting or deleting a whole element costs 1.
					insertEditRule = d[driA-1,driB] + 1;
					deleteEditRule = d[driA,driB-1] + 1;
					d[driA,driB] = Math.Min(substEditRule,Math.Min (insertEditRule,deleteEditRule));
				}
			}
			// Example: "a?,b" vs "a*,b". The step a? to a* costs 1 - CCT[0,1] = 0.5 with the
			// defaults, and b to b costs 0 because both CC values are a space. So d = 0.5 and the
			// score is 1/1.5 ≈ 0.667. Two empty vectors give d = 0 and a score of 1.
			double	EditDistSim = 1/(1+Convert.ToDouble(d[acvector1new.Length,acvector2new.Length]));
			return EditDistSim;
		}

		// from a string separated by comma, e.g. DTDNode.AcV = "a?,b,f*,e+"
		// to an array where each element is split into its name and its CC character
		public static string [][] GenerateACVector (string acv)
		{
			if (acv != "")																// if acv != ""
			{
				// Split keeps whitespace, so "a, b" yields the name " b", which does not equal
				// "b".
				string [] tmpACV = acv.Split(',');										// separate string acv using comma
				string [][] retACV = new string [tmpACV.Length][];						// [x][y] : x = amount of sting element in tmpACV, y = name + CC
				char [] CCs = {'?','*','+'};											// 3 are CC characters
				int CCindex;

				for(int driAC=0; driAC<tmpACV.Length; driAC++)							// looping as x of retACV[x][y] size
				{
					retACV[driAC] = new string[2];										// y of retACV[x][y] size

					// Finds only the first ?, * or +. The marks '!' and ':' are not searched for,
					// so they stay inside the name.
					CCindex = tmpACV[driAC].IndexOfAny(CCs);							// searching about CC char from tmpACV
					Console.WriteLine("CCindex "+CCindex);
					if (CCindex == -1)													// -1 means there is no CC char from tmpACV
					{
						retACV[driAC][0]=tmpACV[driAC];									// add node as string with no CC char
						// After Convert.ToChar in ACVectorMatcher this becomes the CC ' ', which
						// CCMatcher maps to code 5.
						retACV[driAC][1]=" ";											// then, CC char will be empty space
					}
					else																// node with CC char
					{
						retACV[driAC][0]=tmpACV[driAC].Remove(CCindex);					// node name without CC char
						// Keeps everything from the CC character on. ACVectorMatcher converts this
						// with Convert.ToChar, which throws unless it is exactly one character, so
						// the CC character must end the element.
						retACV[driAC][1]=tmpACV[driAC].Substring(CCindex);				// CC char
					}
				}
				return retACV;
			}
			else
				return (new string [0][]);
		}
		// -------------------- Data Type Matcher --------------------------------- //
		public static double DataTypeMatcher (string t1, string t2)
		{
			// Equal names score 1 before any mapping, even names outside the list.
			if (t1==t2) return 1;

			// Names are matched case-sensitively. Unknown names get code 1, the same as ANY, and
			// EMPTY takes the last code, 13.
			int input=1, current=1;
			switch(t1)
			{
				case "#PCDATA":		input=0;			break;
				case "ANY":			input=1;			break;
				case "EMPTY":		input=13;			break;
				case "Composite":	input=2;			break;
				case "CDATA":		input=3;			break;
				case "ID":			input=4;			break;
				case "IDREF":		input=5;			break;
				case "IDREFS":		input=6;			break;
				case "NMTOKEN":		input=7;			break;
				case "NMTOKENS":	input=8;			break;
				case "ENTITY":		input=9;			break;
				case "ENTITIES":	input=10;			break;
				case "NOTATION":	input=11;			break;
				case "Enumeration":	input=12;			break;
				default:			input=1;			break;
			}

			switch(t2)
			{
				case "#PCDATA":		current=0;			break;
				case "ANY":			current=1;			break;
				case "EMPTY":		current=13;			break;
				case "Composite":	current=2;			break;
				case "CDATA":		current=3;			break;
				case "ID":			current=4;			break;
				case "IDREF":		current=5;			break;
				case "IDREFS":		current=6;			break;
				case "NMTOKEN":		current=7;			break;
				case "NMTOKENS":	current=8;			break;
				case "ENTITY":		current=9;			break;
				case "ENTITIES":	current=10;			break;
				case "NOTATION":	current=11;			break;
				case "Enumeration":	current=12;			break;
				default:			current=1;			break;
			}

			// Defaults load on first use only; a table set through SetDCT is kept.
			if (DCT.Length == 0) InitialazeDCT ();

			// With the defaults, "#PCDATA" vs "CDATA" gives DCT[0,3] = 0.8, and "ID" vs "IDREF"
			// gives DCT[4,5] = 0.7.
			return (DCT[input,current]);
		}

		// set customized DC matrix
		public static void SetDCT (double [,] tab)
		{
			// Copies into a new 14 by 14 array; tab must be at least that large or the copy
			// throws.
			DCT = new double [14,14];

			for (int x=0 ; x<14 ; x++)
				for (int y=0 ; y<14 ; y++)
				{
					DCT[x,y]=tab[x,y];
				}
		}

		// initial DCT matrix
		public static void InitialazeDCT ()
		{
			// Rows and columns follow DataTypeMatcher's codes. Only the upper triangle is written
			// here, and code 13 scores 0.1 against every other code.
			DCT = new double [14,14];

			// diagonal matrix
			DCT[0,0]=1;
			
			DCT[0,1]=0.6; DCT[0,2]=0.5; DCT[0,3]=0.8; DCT[0,4]=0.4;
			DCT[0,5]=0.3; DCT[0,6]=0.2; DCT[0,7]=0.3; DCT[0,8]=0.2;
			DCT[0,9]=0.3; DCT[0,10]=0.2; DCT[0,11]=0.2; DCT[0,12]=0.5;
			DCT[0,13]=0.1;

			DCT[1,1]=1;
			DCT[1,2]=0.8; DCT[1,3]=0.7; DCT[1,4]=0.5; DCT[1,5]=0.5;
			DCT[1,6]=0.5; DCT[1,7]=0.5; DCT[1,8]=0.5; DCT[1,9]=0.5;
			DCT[1,10]=0.5; DCT[1,11]=0.5; DCT[1,12]=0.5; DCT[1,13]=0.1;

			DCT[2,2]=1;
			DCT[2,3]=0.4; DCT[2,4]=0.4; DCT[2,5]=0.4; DCT[2,6]=0.4;
			DCT[2,7]=0.4; DCT[2,8]=0.4; DCT[2,9]=0.4; DCT[2,10]=0.4;
			DCT[2,11]=0.4; DCT[2,12]=0.4; DCT[2,13]=0.1;

			DCT[3,3]=1;
			DCT[3,4]=0.5; DCT[3,5]=0.4; DCT[3,6]=0.3; DCT[3,7]=0.4;
			DCT[3,8]=0.3; DCT[3,9]=0.5; DCT[3,10]=0.4; DCT[3,11]=0.3;
			DCT[3,12]=0.4; DCT[3,13]=0.1;

			DCT[4,4]=1;
			DCT[4,5]=0.7; DCT[4,6]=0.6; DCT[4,7]=0.4; DCT[4,8]=0.3;
			DCT[4,9]=0.5; DCT[4,10]=0.4; DCT[4,11]=0.3; DCT[4,12]=0.4;
			DCT[4,13]=0.1;

			DCT[5,5]=1;
			DCT[5,6]=0.8; DCT[5,7]=0.4; DCT[5,8]=0.3; DCT[5,9]=0.4;
			DCT[5,10]=0.3; DCT[5,11]=0.3; DCT[5,12]=0.3; DCT[5,13]=0.1;

			DCT[6,6]=1;
			DCT[6,7]=0.3; DCT[6,8]=0.4; DCT[6,9]=0.3; DCT[6,10]=0.4;
			DCT[6,11]=0.2; DCT[6,12]=0.3; DCT[6,13]=0.1;

			DCT[7,7]=1;
			DCT[7,8]=0.8; DCT[7,9]=0.4; DCT[7,10]=0.3; DCT[7,11]=0.3;
			DCT[7,12]=0.3; DCT[7,13]=0.1;

			DCT[8,8]=1;
			DCT[8,9]=0.3; DCT[8,10]=0.4; DCT[8,11]=0.2; DCT[8,12]=0.3;
			DCT[8,13]=0.1;

			DCT[9,9]=1;
			DCT[9,10]=0.8; DCT[9,11]=0.3; DCT[9,12]=0.4; DCT[9,13]=0.1;

			DCT[10,10]=1;
			DCT[10,11]=0.3; DCT[10,12]=0.3; DCT[10,13]=0.1;

			DCT[11,11]=1;
			DCT[11,12]=0.1; DCT[11,13]=0.1;

			DCT[12,12]=1;
			DCT[12,13]=0.1;

			DCT[13,13]=1;

			// fill the lower diagonal based on symmetric upper diagonal
			// similar with CCT
			for (int driCol=1 ; driCol<14 ; driCol++)
				for (int driRow=0 ; driRow<driCol ; driRow++)
				{
					// Mirroring makes DCT symmetric, e.g. DCT[5,4] receives DCT[4,5] = 0.7.
					DCT[driCol,driRow]=DCT[driRow,driCol];
				}
		}
		
		// -------------------- OrdScore Matcher --------------------------------- //
		private static double OrdScoreMatcher (double Ord1, double Ord2)
		{
			// The result stays in [0,1] while the two scores differ by at most 2; e.g. 0.2 vs 0.8
			// gives 1 - 0.6/2 = 0.7.
			double OrdSim = 1-Math.Abs(Ord1-Ord2)/2;
			return OrdSim;
		}

		// ========================================= XML Matchers ================================== //
		// For compute tag level semantic similarity
		public static double OntologySimMatcher (string w1, string w2)
		{
			// Unlike the DTD path, this method lowercases both words itself for the equality check
			// and the query. Otherwise the query, the first-row rule and the zero on a missing
			// pair work as in WuPalmerSemanticMatcher, against the ontology table and with no
			// console output.
			if (w1.ToLower()==w2.ToLower()) return 1;
			string	ChkSQL = "SELECT * FROM tbl_word_similarity_ontosim WHERE " +
						"( lower(Word1) LIKE ? AND Lower(Word2) LIKE ?" +
						") OR ( lower(Word2) LIKE ? AND Lower(Word1) LIKE ?)";
			OleDbConnection	ChkCon = new OleDbConnection (System.Configuration.ConfigurationManager.ConnectionStrings["WordSimilarity"].ConnectionString);
			OleDbCommand ChkCom = new OleDbCommand(ChkSQL, ChkCon);
			ChkCom.Parameters.AddWithValue("@w1a", w1.ToLower());
			ChkCom.Parameters.AddWithValue("@w2a", w2.ToLower());
			ChkCom.Parameters.AddWithValue("@w1b", w1.ToLower());
			ChkCom.Parameters.AddWithValue("@w2b", w2.ToLower());
			OleDbDataAdapter ChkDap = new OleDbDataAdapter(ChkCom);

			WordSimilarity	simds = new WordSimilarity();
			BindingContext	ctx = new BindingContext();

			ChkCon.Open();
			ChkCom.ExecuteNonQuery();
			ChkCon.Close();

			simds.Clear();
			ChkDap.Fill (simds,"tbl_word_similarity");

			double	r1;
			if (ctx[simds,"tbl_word_similarity"].Count==0)
				r1 = 0.0;
			else
			{
				r1 = Convert.ToDouble(simds.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString());
			}
			return r1;
		}

		//---------------------- Synonym and Hypernymy Similarity --------------------------------- //
		public static double SynonymHypernymyMatcher (string w1, string w2)
		{
			// Same pattern as OntologySimMatcher, against the SynHypSim table; a missing pair
			// scores 0.
			if (w1.ToLower()==w2.ToLower()) return 1;
			string	ChkSQL = "SELECT * FROM tbl_word_similarity_SynHypSim WHERE " +
						"( lower(Word1) LIKE ? AND Lower(Word2) LIKE ?"
						+ ") OR ( lower(Word2) LIKE ? AND Lower(Word1) LIKE ?)";
			OleDbConnection	ChkCon = new OleDbConnection (System.Configuration.ConfigurationManager.ConnectionStrings["WordSimilarity"].ConnectionString);
			OleDbCommand ChkCom = new OleDbCommand(ChkSQL, ChkCon);
			ChkCom.Parameters.AddWithValue("@w1a", w1.ToLower());
			ChkCom.Parameters.AddWithValue("@w2a", w2.ToLower());
			ChkCom.Parameters.AddWithValue("@w1b", w1.ToLower());
			ChkCom.Parameters.AddWithValue("@w2b", w2.ToLower());
			OleDbDataAdapter ChkDap = new OleDbDataAdapter(ChkCom);

			WordSimilarity	simds = new WordSimilarity();
			BindingContext	ctx = new BindingContext();

			ChkCon.Open();
			ChkCom.ExecuteNonQuery();
			ChkCon.Close();

			simds.Clear();
			ChkDap.Fill (simds,"tbl_word_similarity");

			double	r2;
			if (ctx[simds,"tbl_word_similarity"].Count==0)
				r2 = 0.0;
			else
				r2 = Convert.ToDouble(simds.TBL_WORD_SIMILARITY.Rows[0].ItemArray[2].ToString());
			
			return r2;
		}		
	}
}
