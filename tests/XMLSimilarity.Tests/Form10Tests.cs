/*
 * Drives the DTD grammar screen, Form10, end to end: each test uploads a folder of .dtd files
 * written by Files.Folder, picks an algorithm and a comparison type, clicks Compute and checks the
 * trimmed lines of listBox1. A grammar's set is the part of its name before the underscore, so A_1
 * and A_2 form one set and B_1 and B_2 another, which lets clustering be scored. Cluster parsing,
 * user cluster definition and the set-error path come from Form3Tests, since both screens share
 * control names and output lines. Form10.MatcherParameters is static, so the test that changes it
 * shows a new Form10 to put the defaults back.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace XMLSimilarity.Tests
{
	public class Form10Tests
	{
		/// <summary>
		/// Name and content pairs for Files.Folder: A_2 adds d to A_1 and B_2 adds an optional w to
		/// B_1, so each grammar's nearest neighbour is the other grammar of its set.
		/// </summary>
		static readonly string[] Grammars = {
			"A_1.dtd", "<!ELEMENT a (b, c)> <!ELEMENT b (#PCDATA)> <!ELEMENT c (#PCDATA)>",
			"A_2.dtd", "<!ELEMENT a (b, c, d)> <!ELEMENT b (#PCDATA)> <!ELEMENT c (#PCDATA)> <!ELEMENT d (#PCDATA)>",
			"B_1.dtd", "<!ELEMENT x (y+)> <!ELEMENT y (z)> <!ELEMENT z EMPTY>",
			"B_2.dtd", "<!ELEMENT x (y+, w?)> <!ELEMENT y (z)> <!ELEMENT z EMPTY> <!ELEMENT w (#PCDATA)>" };

		/// <summary>Opens Form10 from MainMenu, uploads the grammars and picks the algorithm and mode.</summary>
		static Form10 Upload(string algorithm, string mode, params string[] grammars)
		{
			// The clustering run leaves its log under LogFiles in the working folder, as
			// Form3Tests checks, so the folder is made before any run.
			Directory.CreateDirectory("LogFiles");
			Ui.Menu(new MainMenu(), "XML Grammar Comparison", "Set Comparison and DTD Clustering");
			Form10 form = Ui.Open<Form10>();
			// With no grammars passed, the A and B grammars above are uploaded.
			Ui.Find<TextBox>(form, "textBox4").Text = Files.Folder(grammars.Length > 0 ? grammars : Grammars);
			Ui.Find<ComboBox>(form, "comboBox6").SelectedItem = algorithm;
			Ui.Find<Button>(form, "button3").PerformClick();
			// The algorithm is chosen again after the upload click, so it is the one selected when
			// the mode is picked and Compute runs.
			Ui.Find<ComboBox>(form, "comboBox6").SelectedItem = algorithm;
			Ui.Find<ComboBox>(form, "comboBox3").SelectedItem = mode;
			return form;
		}

		static string[] Compute(Form form)
		{
			// button4 is Compute; the items are trimmed so that lines can be matched with
			// StartsWith and Equal whatever their indentation.
			Ui.Find<Button>(form, "button4").PerformClick();
			return Ui.Find<ListBox>(form, "listBox1").Items.Cast<object>().Select(o => o.ToString().Trim()).ToArray();
		}

		[Theory]
		[InlineData("TCY - DTD Comparison")]
		[InlineData("SDS")]
		[InlineData("XClust")]
		[InlineData("COMA")]
		public void OneAgainstTheRestRanksTheNearGrammarFirst(string algorithm)
		{
			Ui.Run(() =>
			{
				Form10 form = Upload(algorithm, "Comparing a DTD grammar to remaining directory grammars");
				Ui.Find<ComboBox>(form, "comboBox2").SelectedItem = "A_1";
				string[] lines = Compute(form);
				// Only the lines comparing A_1 are kept, in printed order: A_1 against itself
				// scores 1 first, and the same-set A_2 must come next, ahead of B_1 and B_2.
				string[] sims = lines.Where(l => l.StartsWith("Sim(' A_1'")).ToArray();
				Assert.StartsWith("Sim(' A_1', ' A_1') = 1", sims[0]);
				Assert.StartsWith("Sim(' A_1', ' A_2')", sims[1]);
			});
		}

		[Fact]
		public void SingleLevelClusteringFindsTheTwoSetsWithPrecisionOne()
		{
			Ui.Run(() =>
			{
				Form10 form = Upload("TCY - DTD Comparison", "Single-level clustering of DTD grammars");
				// With a threshold of 0.4 and checkBox1 ticked, the clusters must match the A and
				// B sets exactly, giving precision 1.
				Ui.Find<TextBox>(form, "textBox2").Text = "0.4";
				Ui.Find<CheckBox>(form, "checkBox1").Checked = true;
				string[] lines = Compute(form);
				Assert.Equal(new[] { "A_1 A_2", "B_1 B_2" }, Form3Tests.Clusters(lines));
				Assert.Contains("Global Precision = 1", lines);
			});
		}
	
		[Fact]
		public void TheMatcherParametersChangeTheNextRun()
		{
			Ui.Run(() =>
			{
				Form10 form = Upload("SDS", "Comparing a DTD grammar to remaining directory grammars");
				Ui.Find<ComboBox>(form, "comboBox2").SelectedItem = "A_1";
				// The A_1 to A_2 line is kept from a run with the default weights; button6 then
				// opens the matcher parameters dialog.
				string before = Compute(form).First(l => l.StartsWith("Sim(' A_1', ' A_2')"));
				Ui.Find<Button>(form, "button6").PerformClick();
				FormMatcherParameters parameters = Ui.Open<FormMatcherParameters>();
				// The cardinality weight alone: a, b and c keep their cardinalities, d is new.
				Ui.Find<TextBox>(parameters, "textBox1").Text = "0";
				Ui.Find<TextBox>(parameters, "textBox2").Text = "1";
				Ui.Find<Button>(parameters, "button1").PerformClick();
				string after = Compute(form).First(l => l.StartsWith("Sim(' A_1', ' A_2')"));
				Assert.NotEqual(before, after);
				// Confirming the dialog stores the weights in the static Form10.MatcherParameters,
				// whose first two entries now read 0 and 1.
				Assert.Equal(new double[] { 0, 1 }, Form10.MatcherParameters.Take(2));
				// A newly loaded Form10 puts the defaults back for the tests that follow.
				new Form10().Show();
				Assert.Equal(1, Form10.MatcherParameters[0]);
			});
		}

		/// <summary>
		/// Splices one declaration into the next: "title" + PCDATA + "author" gives "title
		/// (#PCDATA)&gt; &lt;!ELEMENT author".
		/// </summary>
		const string PCDATA = " (#PCDATA)> <!ELEMENT ";
		/// <summary>
		/// Seven grammars in three sets, Book, Car and Pet; each set shares its root and most
		/// children.
		/// </summary>
		static readonly string[] Sets = {
			"Book_1.dtd", "<!ELEMENT book (title, author, year)> <!ELEMENT title" + PCDATA + "author" + PCDATA + "year (#PCDATA)>",
			"Book_2.dtd", "<!ELEMENT book (title, author)> <!ELEMENT title" + PCDATA + "author (#PCDATA)>",
			"Book_3.dtd", "<!ELEMENT book (title, author, price)> <!ELEMENT title" + PCDATA + "author" + PCDATA + "price (#PCDATA)>",
			"Car_1.dtd", "<!ELEMENT car (make)> <!ELEMENT make (model)> <!ELEMENT model (#PCDATA)>",
			"Car_2.dtd", "<!ELEMENT car (make, engine)> <!ELEMENT make (model)> <!ELEMENT model" + PCDATA + "engine (#PCDATA)>",
			"Pet_1.dtd", "<!ELEMENT pet (name, kind)> <!ELEMENT name" + PCDATA + "kind (breed)> <!ELEMENT breed (#PCDATA)>",
			"Pet_2.dtd", "<!ELEMENT pet (name, kind)> <!ELEMENT name" + PCDATA + "kind (breed, color)> <!ELEMENT breed" + PCDATA + "color (#PCDATA)>" };

		[Fact]
		public void UserClustersKeepEachGrammarWithItsName()
		{
			Ui.Run(() =>
			{
				Form10 form = Upload("SDS", "Single-level clustering of DTD grammars", Sets);
				Ui.Find<TextBox>(form, "textBox2").Text = "0.5";
				// A null entry clicks New Cluster: Book and Car go into user cluster 0 and Pet
				// into user cluster 1, and each grammar keeps its own name after the UserCluster
				// prefix while still clustering with its own set.
				Form3Tests.DefineUserClusters(form, null, "Book", "Car", null, "Pet");
				Assert.Equal(new[] { "UserCluster0_Book_1 UserCluster0_Book_2 UserCluster0_Book_3", "UserCluster0_Car_1 UserCluster0_Car_2",
					"UserCluster1_Pet_1 UserCluster1_Pet_2" }, Form3Tests.Clusters(Compute(form)));
			});
		}

		[Theory]
		[InlineData("Add before New Cluster")]
		[InlineData("untick and tick again")]
		[InlineData("change the comparison type and back")]
		public void UserClustersStartAfresh(string before)
		{
			Ui.Run(() =>
			{
				Form10 form = Upload("SDS", "Single-level clustering of DTD grammars", Sets);
				Ui.Find<TextBox>(form, "textBox2").Text = "0.5";
				Form3Tests.BuildUserClustersAfter(form, before);
			});
		}

		[Fact]
		public void OneToOneComparisonThroughTheMenuRestoresTheUserClusterNames()
		{
			Ui.Run(() =>
			{
				Form10 form = Upload("TCY - DTD Comparison", "Single-level clustering of DTD grammars");
				Form3Tests.DefineUserClusters(form, null, "A", "B");
				// The folder is read back before leaving the screen, while its files still carry
				// their UserCluster prefixes.
				string folder = Ui.Find<TextBox>(form, "textBox4").Text;
				Ui.Menu(form, "XML Grammar Comparison", "One to One Comparison and Matching");
				// Only the original names remain, so opening the one-to-one screen renamed every
				// file back.
				Assert.Equal(new[] { "A_1.dtd", "A_2.dtd", "B_1.dtd", "B_2.dtd" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
			});
		}

		[Fact]
		public void UploadingAgainRunsTheComparisonTypeItShows()
		{
			Ui.Run(() =>
			{
				Form10 form = Upload("TCY - DTD Comparison", "Single-level clustering of DTD grammars");
				// A second upload sets comboBox3 back to one-against-the-rest, and Compute runs
				// that type, not the clustering chosen before.
				Ui.Find<Button>(form, "button3").PerformClick();
				Assert.Equal("Comparing a DTD grammar to remaining directory grammars", Ui.Find<ComboBox>(form, "comboBox3").SelectedItem);
				Assert.Contains(Compute(form), l => l.StartsWith("Similarity values between DTD grammars ' "));
			});
		}

		[Fact]
		public void SetsNeedAnUnderscoreInEveryNameAndOtherTypesStillRun()
		{
			Ui.Run(() =>
			{
				// Other.dtd has A_1's content but no underscore in its name, so set comparison
				// reports an error while one by one still compares it.
				Form10 form = Upload("TCY - DTD Comparison", "Comparing DTD directory documents, one by one", Grammars.Concat(new[] { "Other.dtd", Grammars[1] }).ToArray());
				Assert.Contains(Form3Tests.SetsThenOneByOne(form), l => l.StartsWith("Sim(' A_1', ' Other')"));
			});
		}
	}
}
