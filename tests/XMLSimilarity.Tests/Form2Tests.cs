/*
 * Runs one-to-one XML document comparisons on Form2, reached from a shown MainMenu through its
 * menu. Each test writes two small documents, puts their paths in textBox1 and textBox2, picks an
 * algorithm and clicks button4, then reads listBox1 and the tree views. The expected lines pin the
 * operation names, costs, node levels and sub-tree IDs that the screen prints.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace XMLSimilarity.Tests
{
	public class Form2Tests
	{
		static Form2 Open(string path1, string path2)
		{
			MainMenu menu = new MainMenu();
			menu.Show();
			Ui.Menu(menu, "XML Document Comparison", "One to One Comparisons");
			Form2 form = Ui.Open<Form2>();
			Ui.Find<TextBox>(form, "textBox1").Text = path1;
			Ui.Find<TextBox>(form, "textBox2").Text = path2;
			return form;
		}

		[Fact]
		public void DCWSInsertsTheSubTreeTheSecondDocumentAdds()
		{
			Ui.Run(() =>
			{
				// d2 adds the sub-tree c(e) under a; the output reports it as one TreeInsertion of
				// cost 2, with its nodes at levels 1 and 2, and a similarity of 0.333333 for that
				// distance.
				string folder = Files.Folder("d1.xml", "<a><b/></a>", "d2.xml", "<a><b/><c><e/></c></a>");
				Form2 form = Open(Path.Combine(folder, "d1.xml"), Path.Combine(folder, "d2.xml"));
				Ui.Find<ComboBox>(form, "comboBox6").SelectedItem = "DCWS";
				Ui.Find<Button>(form, "button4").PerformClick();
				// a and b match; the sub-tree c(e) is inserted whole, one unit per node: d = 2.
				string[] items = Ui.Find<ListBox>(form, "listBox1").Items.Cast<string>().ToArray();
				Assert.Equal("TreeInsertion -- Cost=2", items[2]);
				Assert.Equal("Source node/SubTree: c 1, e 2,  (ID= 2)", items[3]);
				Assert.Equal("    Sim(' d1', ' d2') = 0.333333    -- Distance value = 2", items.Last());
				// treeView2 shows the second document: root a, with c as its second child, holding
				// e.
				TreeNode root = Ui.Find<TreeView>(form, "treeView2").Nodes[0];
				Assert.Equal("e", root.Nodes[1].Nodes[0].Text);
			});
		}

		[Fact]
		public void NiermanJagadishNamesTheWholeFirstDocumentAsTheOneHoldingAnInsertedSubTree()
		{
			Ui.Run(() =>
			{
				// d1 is d(b), found in d2 only below the new root c; the destination line directly
				// follows the source line and names all of d1, at its own levels 0 and 1, with ID
				// -1.
				string folder = Files.Folder("d1.xml", "<d><b/></d>", "d2.xml", "<c><d><b/></d><a/></c>");
				Form2 form = Open(Path.Combine(folder, "d1.xml"), Path.Combine(folder, "d2.xml"));
				Ui.Find<ComboBox>(form, "comboBox6").SelectedItem = "Nierman & Jagadish";
				Ui.Find<Button>(form, "button4").PerformClick();
				// d(b) is found in no sub-tree of d1, only in d1 as a whole (ID -1).
				string[] items = Ui.Find<ListBox>(form, "listBox1").Items.Cast<string>().ToArray();
				Assert.Equal("Destination node/SubTree (s): d 0, b 1, (ID= -1)", items[System.Array.IndexOf(items, "Source node/SubTree: d 1, b 2,  (ID= 1)") + 1]);
			});
		}

		[Fact]
		public void AMissingDocumentIsReportedNotThrown()
		{
			Ui.Run(() =>
			{
				string folder = Files.Folder("d1.xml", "<a/>");
				Form2 form = Open(Path.Combine(folder, "d1.xml"), Path.Combine(folder, "none.xml"));
				// The error's message box is closed as a user would, once it shows.
				Timer timer = new Timer();
				timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text == "XML Data Entry Error").ToList()) f.Close(); };
				timer.Start();
				Ui.Find<Button>(form, "button4").PerformClick();
				timer.Stop();
				// The failure is the only line in listBox1, and it names the file without its
				// folder.
				Assert.Equal("The file entitled ' none.xml ' is not an XML document (not of '.xml' or '.txt' extention)", Ui.Find<ListBox>(form, "listBox1").Items.Cast<string>().Single());
			});
		}
	}
}
