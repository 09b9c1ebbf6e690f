using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace XMLSimilarity.Tests
{
	public class Form9Tests
	{
		// The worked example of class-dtd.md with an attribute on owner.
		const string Library = "<!ELEMENT library (book+, owner?)>\n<!ELEMENT book (title, author*)>\n<!ATTLIST book isbn CDATA #REQUIRED>\n"
			+ "<!ELEMENT title (#PCDATA)>\n<!ELEMENT author (#PCDATA)>\n<!ELEMENT owner (#PCDATA)>\n<!ATTLIST owner lang CDATA #REQUIRED>";

		/// <summary>Compares the two grammars of the folder on Form9 as a user would; returns the list box.</summary>
		static string[] Compare(string folder, string file1, string file2, string algorithm)
		{
			string[] items = null;
			Directory.CreateDirectory("LogFiles");
			Ui.Run(() =>
			{
				Form9 form = new Form9();
				form.Show();
				Ui.Find<TextBox>(form, "textBox4").Text = Path.Combine(folder, file1);
				Ui.Find<TextBox>(form, "textBox1").Text = Path.Combine(folder, file2);
				Ui.Find<ComboBox>(form, "comboBox6").SelectedItem = algorithm;
				Ui.Find<Button>(form, "button4").PerformClick();
				items = Ui.Find<ListBox>(form, "listBox1").Items.Cast<string>().ToArray();
			});
			return items;
		}

		[Fact]
		public void TCYGivesOneForAGrammarAgainstItselfAndMapsEachLabelToItself()
		{
			string[] items = Compare(Files.Folder("lib.dtd", Library), "lib.dtd", "lib.dtd", "TCY - DTD Comparison");
			Assert.Contains("    Sim(' lib', ' lib') = 1           -- Distance value = 0", items);
			// Every step is an initial match whose destination rows are its source rows, and they hold every label.
			Assert.All(items.Where(i => i.Contains(" -- Cost=")), i => Assert.StartsWith("InitialMatch -- Cost=0 ", i));
			string[] sources = items.Where(i => i.StartsWith("Source")).Select(i => i.Substring(i.IndexOf("):"))).ToArray();
			Assert.Equal(sources, items.Where(i => i.StartsWith("Destination")).Select(i => i.Substring(i.IndexOf("):"))));
			Assert.All(new[] { "library", "book", "title", "author", "isbn", "owner", "lang" }, l => Assert.Contains(sources, s => s.Contains("(" + l + " ")));
		}

		[Fact]
		public void TCYChargesARenamedSubTreeItsOwnUpdateWhenAnEqualPairComesFirst()
		{
			const string Pair = "<!ELEMENT r (a, b)><!ELEMENT a (x, y)><!ELEMENT b (x, y)><!ELEMENT x EMPTY><!ELEMENT y EMPTY>";
			string[] items = Compare(Files.Folder("b.dtd", Pair, "c.dtd", Pair.Replace("b", "c")), "b.dtd", "c.dtd", "TCY - DTD Comparison");
			// The a sub-trees match; b is renamed c, the whole distance, though its x and y equal a's.
			Assert.Contains("    Sim(' b', ' c') = 0.533333    -- Distance value = 0.875", items);
			Assert.Equal("Update -- Cost=0.875  ---  MappingScore= 0.125", items[System.Array.IndexOf(items, "Source node/SubTree (ID = 6): (b 1  Composite <And> 0) -- r,") - 1]);
		}

		[Fact]
		public void RelaxationLabellingMapsTheUnchangedElementsOfARenamedCopyToThemselves()
		{
			string[] items = Compare(Files.Folder("lib.dtd", Library, "ren.dtd", Library.Replace("author", "writer")), "lib.dtd", "ren.dtd", "Relaxation Labelling");
			// Rows were normalised over the columns computed so far, so owner (row) went to book with confidence 1.
			string[] expected = new[] { "library ()", "book (library,)", "title (library,book,)", "isbn (library,book,)", "owner (library,)", "lang (library,owner,)" }
				.Select(e => "  '" + e + "' --- '" + e + "'").Concat(new[] { "  'author (library,book,)' --- 'writer (library,book,)'" }).OrderBy(m => m).ToArray();
			Assert.Equal(expected, items.Where(i => i.Contains(" --- ")).Select(i => i.Substring(0, i.IndexOf(" --- with"))).OrderBy(m => m));
			// Passes go on until no entry moves by the threshold, not until one entry does: the matches end near 1.
			Assert.All(items.Where(i => i.Contains(" --- with")), i => Assert.True(double.Parse(i.Substring(i.LastIndexOf("= ") + 2)) > 0.99, i));
		}
	}
}
