using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace XMLSimilarity.Tests
{
	public class GeneratorTests
	{
		// Two choices (one nested in a sequence), "+", "*", "?", a required and an implied attribute, EMPTY, recursion.
		const string Library = "<!ELEMENT library (book+, (owner | keeper)*)>\n<!ELEMENT book (title, (author | editor)+, chapter*)>\n"
			+ "<!ATTLIST book isbn ID #REQUIRED kind (novel|essay) #IMPLIED>\n<!ELEMENT chapter (title, chapter?)>\n<!ELEMENT title (#PCDATA)>\n"
			+ "<!ELEMENT author (#PCDATA)>\n<!ELEMENT editor EMPTY>\n<!ELEMENT owner (#PCDATA)>\n<!ELEMENT keeper (#PCDATA)>";

		/// <summary>Opens the screen from MainMenu's generator menu, sets its controls (name, text) and clicks button3.</summary>
		static T Run<T>(string menu, string item, params string[] controls) where T : Form
		{
			MainMenu main = new MainMenu();
			main.Show();
			Ui.Menu(main, "Synthetic XML/DTD Generator", menu, item);
			T form = Ui.Open<T>();
			for (int i = 0; i < controls.Length; i += 2)
				Ui.Find<Control>(form, controls[i]).Text = controls[i + 1];
			Ui.Find<Button>(form, "button3").PerformClick();
			return form;
		}

		static string Strip(string name)
		{
			return Regex.Replace(name, "_(PCDATA|EMPTY|ANY|Att)$", "");
		}

		/// <summary>The names of row i's children (the later rows one level deeper, before the next row at its depth or above).</summary>
		static string[] Children(string[][] rows, int i)
		{
			int depth = int.Parse(rows[i][1]);
			return rows.Skip(i + 1).TakeWhile(r => int.Parse(r[1]) > depth).Where(r => int.Parse(r[1]) == depth + 1).Select(r => r[0]).ToArray();
		}

		[Fact]
		public void Form4WritesDocumentsThatFollowTheGrammar()
		{
			string folder = Files.Folder("lib.dtd", Library);
			Ui.Run(() => Assert.Equal(5, Ui.Find<ListBox>(Run<Form4>("XML Documents Generator", "Generator", "textBox1", Path.Combine(folder, "lib.dtd"),
				"textBox2", folder, "textBox3", "Lib", "textBox4", "5"), "listBox1").Items.Count));

			// ReadingDocument makes attributes child elements, so they are checked as pairs too.
			string[] allowed = ClassDTD.ReadingDTDDocument_ForDTDComparison_Core("lib", folder).Skip(1).Select(r => Strip(r[2]) + "/" + Strip(r[0])).ToArray();
			for (int k = 1; k <= 5; k++)
			{
				string[][] doc = ClassLectureDocuments.ReadingDocument("Lib_" + k, folder);
				Assert.Equal("library", doc[0][0]);
				for (int i = 1; i < doc.Length; i++)
					Assert.Contains(doc.Take(i).Last(r => int.Parse(r[1]) == int.Parse(doc[i][1]) - 1)[0] + "/" + doc[i][0], allowed);
				Assert.Contains("book", Children(doc, 0));
				for (int i = 0; i < doc.Length; i++)
					if (doc[i][0] == "book")
					{
						string[] children = Children(doc, i);
						Assert.Equal(new[] { 1, 1 }, new[] { children.Count(c => c == "isbn"), children.Count(c => c == "title") });
						Assert.Contains(children, c => c == "author" || c == "editor");
					}
			}
		}

		[Fact]
		public void Form4ReadsABareFileNameFromTheWorkingFolder()
		{
			File.WriteAllText("lib.dtd", Library);
			string folder = Files.Folder();
			Ui.Run(() => Run<Form4>("XML Documents Generator", "Generator", "textBox1", "lib.dtd", "textBox2", folder, "textBox3", "Lib", "textBox4", "1"));
			Assert.True(File.Exists(Path.Combine(folder, "Lib_1.xml")));
		}

		[Theory]
		[InlineData("a, b, c, d, e, f,\ng, h, i, j, k, l")]
		// Empty slots give no label.
		[InlineData("a, b, c, d, e, f,,\ng, h, i, j, k, l,")]
		public void Form8WritesGrammarsOfTheVocabularyWithinDepthAndFanOut(string words)
		{
			string folder = Files.Folder("words.txt", words);
			Ui.Run(() => Run<Form8>("DTD Definitions Generator", "Generator", "textBox1", Path.Combine(folder, "words.txt"), "textBox2", folder,
				"textBox3", "Gen", "textBox4", "3", "textBox6", "2", "textBox7", "3"));
			for (int k = 1; k <= 3; k++)
			{
				string[][] gram = ClassDTD.ReadingDTDDocument_ForDTDComparison_Core("Gen_" + k, folder);
				Assert.True(ClassDTD.MaxNodeDepth <= 2 && gram.Length > 1);
				Assert.Equal(gram.Length, gram.Select(r => Strip(r[0])).Intersect("abcdefghijkl".Select(c => c.ToString())).Count());
				Assert.All(gram.Select((r, i) => Children(gram, i).Length), n => Assert.True(n <= 3));
			}
		}

		[Fact]
		public void FormGramModifDeletingHalfByDepthLeavesTheRuleCount()
		{
			// 12 rows: 50 % deletes Floor(6) = 6 of them, the two at depth 3 and then four at depth 2.
			string folder = Files.Folder("lib.dtd", Library);
			Ui.Run(() => Run<FormGramModif>("DTD Definitions Generator", "Grammar Modification", "textBox1", Path.Combine(folder, "lib.dtd"),
				"textBox2", folder, "textBox3", "Mod", "comboBox1", "Deletion by Depth"));
			Assert.Equal(6, ClassDTD.ReadingDTDDocument_ForDTDComparison_Core("Mod_1", folder).Length);
			Assert.Equal(2, ClassDTD.MaxNodeDepth);
		}

		[Fact]
		public void FormDocModifRelabelsTheLastNodes()
		{
			// 5 nodes (the attribute x is one): 50 % relabels Floor(2.5) = 2, the last two.
			string folder = Files.Folder("doc.xml", "<a><b x=\"1\"><c>t</c></b><d/></a>");
			Ui.Run(() => Run<FormDocModif>("XML Documents Generator", "Document Modification", "textBox1", Path.Combine(folder, "doc.xml"),
				"textBox2", folder, "textBox3", "Mod"));
			Assert.Equal(new[] { "a0", "b1", "x2", "Dummy2", "Dummy1" }, ClassLectureDocuments.ReadingDocument("Mod_1", folder).Select(r => r[0] + r[1]));
		}

		[Theory]
		[InlineData("<shelf colour=\"red\"><jar/><jar/></shelf>")]
		// A single-quoted value and a trailing space, as in an expanded <jar />.
		[InlineData("<shelf colour='red' ><jar /><jar/></shelf>")]
		public void FormDocModifWritesAttributesBackAsAttributes(string shelf)
		{
			// 4 nodes (the attribute colour is one): 10 % deletes Ceiling(0.4) = 1, the last jar.
			string folder = Files.Folder("shelf.xml", shelf);
			Ui.Run(() => Run<FormDocModif>("XML Documents Generator", "Document Modification", "textBox1", Path.Combine(folder, "shelf.xml"),
				"textBox2", folder, "textBox3", "Mod", "comboBox1", "Deletion Classic", "textBox4", "10"));
			Assert.Equal(new[] { "shelf0", "@colour1", "jar1" }, ClassLectureDocuments.ReadingDocumentWithAttributeIdentification("Mod_1", folder).Select(r => r[0] + r[1]));
		}
	}
}
