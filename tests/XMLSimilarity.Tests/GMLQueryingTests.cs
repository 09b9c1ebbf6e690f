/*
 * Runs the GML data querying screen through MainMenu. Rank writes two Paris documents that differ
 * only in population, plus a schema and a query on that population, fills the query, data folder
 * and schema boxes, and ranks with the chosen algorithm. The ranking lines from listBox1 show
 * which document the condition favours; the error test checks that the screen stays open when the
 * folder is missing.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace XMLSimilarity.Tests
{
	public class GMLQueryingTests
	{
		const string Schema = "<schema>\n<element name=\"city\" type=\"CityType\"/>\n<complexType name=\"CityType\">\n"
			+ "<element name=\"name\" type=\"string\"/>\n<element name=\"population\" type=\"number\"/>\n</complexType>\n</schema>";

		/// <summary>
		/// Builds one data document for a city with the given name and population, laid out as the
		/// schema declares.
		/// </summary>
		static string City(string name, string population)
		{
			return "<city>\n<name>" + name + "</name>\n<population>" + population + "</population>\n</city>";
		}

		/// <summary>Ranks the folder's Paris documents against a query on Paris' population; returns the ranking lines.</summary>
		static string[] Rank(string condition, int algorithm)
		{
			string[] ranking = null;
			Ui.Run(() =>
			{
				string data = Files.Folder("Big.xml", City("Paris", "2000000"), "Small.xml", City("Paris", "500000"));
				// The query sits in its own folder with the schema, so the data folder holds only
				// the two documents to rank.
				string other = Files.Folder("City.xsd", Schema, "Query.xml", "<city&>\n<name>\n<|Paris></|Paris>\n</name>\n<population>\n<:"
					+ condition + "></:" + condition + ">\n</population>\n</city&>");
				new MainMenu().Show();
				Ui.Menu(Ui.Open<MainMenu>(), "GML Querying", "GML Data Querying");
				FormGMLQuerying form = Ui.Open<FormGMLQuerying>();
				Ui.Find<TextBox>(form, "textBox1").Text = Path.Combine(other, "Query.xml");
				Ui.Find<TextBox>(form, "textBox2").Text = data;
				Ui.Find<TextBox>(form, "textBox3").Text = Path.Combine(other, "City.xsd");
				Ui.Find<ComboBox>(form, "comboBox1").SelectedIndex = algorithm;
				Ui.Find<Button>(form, "button4").PerformClick();
				ListBox list = Ui.Find<ListBox>(form, "listBox1");
				// The lines are copied into ranking, which is declared outside the lambda, so they
				// can be checked once the lambda has run.
				ranking = new string[list.Items.Count];
				list.Items.CopyTo(ranking, 0);
				Assert.NotEmpty(Ui.Find<ListBox>(form, "listBox2").Items);
				Assert.Equal("city", Ui.Find<TreeView>(form, "treeView1").Nodes[0].Text);
				Assert.Equal("city", Ui.Find<TreeView>(form, "treeView2").Nodes[0].Text);
			});
			return ranking;
		}

		[Theory]
		[InlineData(0)]
		[InlineData(1)]
		[InlineData(2)]
		public void TheDocumentThatSatisfiesTheQueryRanksFirst(int algorithm)
		{
			// Only Big's 2000000 lies above 1000000, so every algorithm must rank Big first of the
			// two.
			string[] ranking = Rank("ht 1000000", algorithm);
			Assert.Equal(2, ranking.Length);
			Assert.StartsWith("1. Big", ranking[0]);
		}

		[Fact]
		public void TheConditionOnTheOtherSideOfItsBoundReversesTheRank()
		{
			// Only Small's 500000 lies below 1000000, so Small ranks first.
			Assert.StartsWith("1. Small", Rank("lt 1000000", 0)[0]);
		}

		[Fact]
		public void AMissingFolderIsReportedAndTheScreenStaysOpen()
		{
			Ui.Run(() =>
			{
				new MainMenu().Show();
				Ui.Menu(Ui.Open<MainMenu>(), "GML Querying", "GML Data Querying");
				FormGMLQuerying form = Ui.Open<FormGMLQuerying>();
				Ui.Find<TextBox>(form, "textBox2").Text = Path.Combine(Files.Folder(), "none");
				// The message box is read and closed as a user would, once it shows.
				string shown = null;
				Timer timer = new Timer();
				// The message is read from the box's private msgbox_text field before the box is
				// closed.
				timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text == "GML Data Entry Error").ToList())
					{ shown = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f); f.Close(); } };
				timer.Start();
				Ui.Find<Button>(form, "button4").PerformClick();
				timer.Stop();
				Assert.Equal("The specified directory does not exist", shown);
				// The querying screen is still among the open forms after the error.
				Assert.Contains(form, Application.OpenForms.Cast<Form>());
			});
		}
	}
}
