/*
 * Drives the Doc/Gram screens as a user would and checks their listings line by line. Each test
 * writes its grammars and documents with Files.Folder, whose returned folder the paths are built
 * from, and works inside Ui.Run. Run opens the screen from a new MainMenu, fills the two paths,
 * clicks button4 and returns listBox1's lines. The expected scores fit Sim = 1/(1 + distance): 0
 * gives 1, 3 gives 0.25 and 6 gives 0.142857.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace XMLSimilarity.Tests
{
	public class DocGramTests
	{
		/// <summary>
		/// Grammar that Book follows: one or more books, each with a title, any number of authors
		/// and a required isbn, then an optional owner.
		/// </summary>
		const string Library = "<!ELEMENT library (book+, owner?)><!ELEMENT book (title, author*)><!ATTLIST book isbn CDATA #REQUIRED>"
			+ "<!ELEMENT title (#PCDATA)><!ELEMENT author (#PCDATA)><!ELEMENT owner (#PCDATA)>";
		/// <summary>
		/// Shares no element name with Library, so scoring Book against it needs relabelling and
		/// insertions.
		/// </summary>
		const string Shop = "<!ELEMENT shop (item*)><!ELEMENT item (name, price)><!ELEMENT name (#PCDATA)><!ELEMENT price (#PCDATA)>";
		/// <summary>
		/// Two-level grammar whose leaves are all EMPTY; pairs.xml follows it except for w in place
		/// of z.
		/// </summary>
		const string Pair = "<!ELEMENT r (a, b)><!ELEMENT a (x, y)><!ELEMENT b (z)><!ELEMENT x EMPTY><!ELEMENT y EMPTY><!ELEMENT z EMPTY>";
		// Follows Library: its attribute, two authors for author*, no owner.
		const string Book = "<library><book isbn=\"1\"><title>t</title><author>a</author><author>b</author></book></library>";

		/// <summary>Opens the screen from MainMenu, fills its two paths and clicks Compute; gives its list.</summary>
		static string[] Run<T>(string item, string path1, string path2) where T : Form
		{
			MainMenu menu = new MainMenu();
			menu.Show();
			Ui.Menu(menu, "Doc/Gram Comparison", item);
			T form = Ui.Open<T>();
			Ui.Find<TextBox>(form, "textBox1").Text = path1;
			Ui.Find<TextBox>(form, "textBox2").Text = path2;
			Ui.Find<Button>(form, "button4").PerformClick();
			return Ui.Find<ListBox>(form, "listBox1").Items.Cast<string>().ToArray();
		}

		static string[] Compare(string folder, string dtd, string xml)
		{
			// The grammar path goes into the first box and the document path into the second.
			return Run<Form5>("One to One Comparisons", Path.Combine(folder, dtd), Path.Combine(folder, xml));
		}

		[Fact]
		public void ADocumentIsCloserToItsGrammarThanToAnUnrelatedOne()
		{
			Ui.Run(() =>
			{
				string folder = Files.Folder("lib.dtd", Library, "shop.dtd", Shop, "book.xml", Book);
				// A document scored against the grammar it follows gives Sim 1 at distance 0.
				Assert.Equal("    Sim(' lib', ' book') = 1           -- Distance value = 0", Compare(folder, "lib.dtd", "book.xml").Last());
				// bed+ takes two beds, the second without its plant*, free; a garden with no bed is still charged for one.
				string garden = Files.Folder("garden.dtd", "<!ELEMENT garden (bed+, shed?)><!ELEMENT bed (plant*, label)><!ATTLIST bed size CDATA #REQUIRED>"
					+ "<!ELEMENT plant (#PCDATA)><!ELEMENT label (#PCDATA)><!ELEMENT shed EMPTY>", "none.xml", "<garden><shed/></garden>", "beds.xml",
					"<garden><bed size=\"2\"><plant>rose</plant><label>A</label></bed><bed size=\"1\"><label>B</label></bed><shed/></garden>");
				string[] items = Compare(garden, "garden.dtd", "beds.xml");
				Assert.Equal("    Sim(' garden', ' beds') = 1           -- Distance value = 0", items.Last());
				// No step of the edit script costs anything.
				Assert.All(items.Where(l => l.Contains("Cost=")), l => Assert.EndsWith("Cost=0", l));
				Assert.Equal("    Sim(' garden', ' none') = 0.25        -- Distance value = 3", Compare(garden, "garden.dtd", "none.xml").Last());
				// The roots are relabelled, shop's item* is left out, the book is inserted whole.
				items = Compare(folder, "shop.dtd", "book.xml");
				// items[3] is the script's first matched pair, the two roots.
				Assert.Equal("Source node/SubTree: shop 0  (ID = 0) - Destination node/SubTree: library 0 (ID =0)", items[3]);
				Assert.Equal("    Sim(' shop', ' book') = 0.142857    -- Distance value = 6", items.Last());
			});
		}

		[Fact]
		public void TheEditScriptNamesTheGrammarNodesAndLeavesOutOptionalOnesFree()
		{
			Ui.Run(() =>
			{
				string folder = Files.Folder("lib.dtd", Library, "pair.dtd", Pair, "book.xml", Book, "pairs.xml", "<r><a><x/><y/></a><b><w/></b></r>");
				string[] items = Compare(folder, "lib.dtd", "book.xml");
				// The line just above owner's entry names its operation: the absent optional owner
				// is deleted at no cost.
				Assert.Equal("TreeDeletion -- Cost=0", items[System.Array.IndexOf(items, "Source node/SubTree: owner 1 ?, (ID= 3)") - 1]);
				// z is the last of b's sub-trees, not a's root, which has the same (no) cardinality.
				items = Compare(folder, "pair.dtd", "pairs.xml");
				Assert.Equal("Source node/SubTree: z 2  (ID = 7) - Destination node/SubTree: w 2 (ID =7)", items[3]);
				// The other branch of a choice is left out free as well.
				folder = Files.Folder("choice.dtd", "<!ELEMENT r (a | b)><!ELEMENT a EMPTY><!ELEMENT b EMPTY>", "c.xml", "<r><a/></r>");
				Assert.EndsWith("-- Distance value = 0", Compare(folder, "choice.dtd", "c.xml").Last());
			});
		}

		[Fact]
		public void Form7GivesEachDocumentToTheGrammarItWasWrittenFrom()
		{
			Ui.Run(() =>
			{
				string grammars = Files.Folder("lib.dtd", Library, "shop.dtd", Shop, "pair.dtd", Pair);
				string documents = Files.Folder("d1.xml", "<shop><item><name>n</name><price>1</price></item></shop>", "d2.xml", Book,
					"d3.xml", "<r><a><x/><y/></a><b><w/></b></r>");
				// The listing is also compared with LogFiles/testLog1.txt, so the folder is
				// created first.
				Directory.CreateDirectory("LogFiles");
				string[] items = Run<Form7>("Set Comparisons and XML Documents Classification", grammars, documents);
				Assert.Equal(10, items.Length);
				// The line after each grammar heading names the document placed under that grammar
				// and its score.
				Assert.Equal("    Sim(' shop', ' d1') = 1", items[System.Array.IndexOf(items, "  DTD grammar ' shop' :") + 1]);
				Assert.Equal("    Sim(' lib', ' d2') = 1", items[System.Array.IndexOf(items, "  DTD grammar ' lib' :") + 1]);
				// d3 has w where Pair has z, a distance of 1, which gives 0.5.
				Assert.Equal("    Sim(' pair', ' d3') = 0.5", items[System.Array.IndexOf(items, "  DTD grammar ' pair' :") + 1]);
				Assert.Equal(items, File.ReadAllLines(Path.Combine("LogFiles", "testLog1.txt")));
			});
		}
	}
}
