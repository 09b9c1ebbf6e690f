/*
 * Covers the XML document set-comparison screen, Form3, and holds helpers that Form10Tests reuses
 * for the grammar screen. Upload opens the screen from a new MainMenu, uploads with button3 and
 * then chooses the algorithm and mode; Compute clicks button4 and returns the trimmed lines of
 * listBox1; Clusters turns those lines into an order-free list of clusters. DefineUserClusters,
 * BuildUserClustersAfter and SetsThenOneByOne click the user cluster and comparison type controls
 * as a user would, so their clicks must keep their order. Documents are named set_number, and the
 * expected clusters follow those sets.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace XMLSimilarity.Tests
{
	public class Form3Tests
	{
		/// <summary>Opens Form3 from MainMenu, uploads the folder and picks the algorithm and mode.</summary>
		static Form3 Upload(string folder, string algorithm, string mode)
		{
			Directory.CreateDirectory("LogFiles");
			Ui.Menu(new MainMenu(), "XML Document Comparison", "Set Comparisons and XML Documents Clustering");
			Form3 form = Ui.Open<Form3>();
			// A null folder keeps the screen's default folder, XMLFolder in the working folder.
			if (folder != null) Ui.Find<TextBox>(form, "textBox4").Text = folder;
			// The upload comes before the mode is chosen, because a fresh upload sets comboBox3
			// back to one-against-the-rest, as UploadingAgainRunsTheComparisonTypeItShows checks.
			Ui.Find<Button>(form, "button3").PerformClick();
			Ui.Find<ComboBox>(form, "comboBox6").SelectedItem = algorithm;
			Ui.Find<ComboBox>(form, "comboBox3").SelectedItem = mode;
			return form;
		}

		internal static string[] Compute(Form form)
		{
			Ui.Find<Button>(form, "button4").PerformClick();
			return Ui.Find<ListBox>(form, "listBox1").Items.Cast<object>().Select(o => o.ToString().Trim()).ToArray();
		}

		/// <summary>The printed clusters, each its sorted document names.</summary>
		public static string[] Clusters(string[] lines)
		{
			// Each line containing " comprises of the following " starts a cluster, and the lines
			// after it, up to a blank line or the next line starting with "Cluster", are its
			// members, sorted and joined by spaces. The clusters are then sorted, so members
			// printed as B_2 then B_1 compare as "B_1 B_2", whatever order the screen used.
			return lines.Select((l, i) => l.Contains(" comprises of the following ")
					? string.Join(" ", lines.Skip(i + 1).TakeWhile(d => d != "" && !d.StartsWith("Cluster")).OrderBy(d => d)) : null)
				.Where(c => c != null).OrderBy(c => c).ToArray();
		}

		[Fact]
		public void OneAgainstTheRestRanksTheNearCopyFirst()
		{
			Ui.Run(() =>
			{
				// A_2 is A_1 without d, and B_1 shares no label with either, so Chawathe scores
				// A_2 at 0.5 and lists it right after A_1 itself; one line per document gives 3.
				string folder = Files.Folder("A_1.xml", "<a><b/><c/><d/></a>", "A_2.xml", "<a><b/><c/></a>", "B_1.xml", "<x><y><z/></y></x>");
				Form3 form = Upload(folder, "Chawathe", "Comparing an XML document to remaining directory documents");
				Ui.Find<ComboBox>(form, "comboBox2").SelectedItem = "A_1";
				string[] sims = Compute(form).Where(l => l.StartsWith("Sim(' A_1'")).ToArray();
				Assert.StartsWith("Sim(' A_1', ' A_1') = 1", sims[0]);
				Assert.StartsWith("Sim(' A_1', ' A_2') = 0.5", sims[1]);
				Assert.Equal(3, sims.Length);
			});
		}

		[Fact]
		public void SingleLevelClusteringFindsTheTwoSetsWithPrecisionOne()
		{
			Ui.Run(() =>
			{
				string folder = Files.Folder("A_1.xml", "<a><b/><c/></a>", "A_2.xml", "<a><b/><c/><d/></a>",
					"B_1.xml", "<x><y><z/></y></x>", "B_2.xml", "<x><y><z/><w/></y></x>");
				Form3 form = Upload(folder, "Chawathe", "Single-level clustering of XML documents");
				Ui.Find<TextBox>(form, "textBox2").Text = "0.4";
				Ui.Find<CheckBox>(form, "checkBox1").Checked = true;
				string[] lines = Compute(form);
				Assert.Equal(new[] { "A_1 A_2", "B_1 B_2" }, Clusters(lines));
				Assert.Contains("Global Precision = 1", lines);
				// The clustering run leaves its log at LogFiles/testLog1.txt, relative to the
				// working folder that Upload prepared.
				Assert.True(File.Exists(@"LogFiles/testLog1.txt"));
			});
		}
	
		[Fact]
		public void UserClustersRenameTheFilesOfTheDefaultRelativeFolder()
		{
			Ui.Run(() =>
			{
				// The screen's default folder, XMLFolder, in the working folder.
				if (Directory.Exists("XMLFolder")) Directory.Delete("XMLFolder", true);
				Directory.CreateDirectory("XMLFolder");
				File.WriteAllText("XMLFolder/A_1.xml", "<a><b/></a>");
				File.WriteAllText("XMLFolder/B_1.xml", "<x><y/></x>");
				Form3 form = Upload(null, "Chawathe", "Single-level clustering of XML documents");
				// checkBox2 enables user clusters. button1 starts a new cluster and button2 is
				// clicked twice with comboBox9 left as it is; after that, both files carry the
				// UserCluster0_ prefix on disk and in the run's output.
				Ui.Find<CheckBox>(form, "checkBox2").Checked = true;
				Ui.Find<Button>(form, "button1").PerformClick();
				Ui.Find<Button>(form, "button2").PerformClick();
				Ui.Find<Button>(form, "button2").PerformClick();
				Assert.Equal(new[] { "UserCluster0_A_1.xml", "UserCluster0_B_1.xml" }, Directory.GetFiles("XMLFolder").Select(Path.GetFileName).OrderBy(f => f));
				Assert.Equal(new[] { "UserCluster0_A_1 UserCluster0_B_1" }, Clusters(Compute(form)));
			});
		}

		/// <summary>Defines user clusters as a user would: New Cluster, then Add for each set, in that order (null for New Cluster).</summary>
		internal static void DefineUserClusters(Form form, params string[] sets)
		{
			// User clusters are enabled first. A null entry clicks New Cluster (button1), and any
			// other entry is typed into comboBox9 and added with button2, so the array order is
			// the order of clicks.
			Ui.Find<CheckBox>(form, "checkBox2").Checked = true;
			foreach (string set in sets)
			{
				if (set != null) Ui.Find<ComboBox>(form, "comboBox9").Text = set;
				Ui.Find<Button>(form, set == null ? "button1" : "button2").PerformClick();
			}
		}

		/// <summary>
		/// Seven documents in three sets, Book, Car and Pet, for checking user clusters against the
		/// sets their names give.
		/// </summary>
		static readonly string[] Sets = {
			"Book_1.xml", "<book><title/><author/><year/></book>", "Book_2.xml", "<book><title/><author/></book>",
			"Book_3.xml", "<book><title/><author/><price/></book>", "Car_1.xml", "<car><make><model/></make></car>",
			"Car_2.xml", "<car><make><model/></make><engine/></car>", "Pet_1.xml", "<pet><name/><kind><breed/></kind></pet>",
			"Pet_2.xml", "<pet><name/><kind><breed/><color/></kind></pet>" };

		[Fact]
		public void UserClustersKeepEachDocumentWithItsName()
		{
			Ui.Run(() =>
			{
				Form3 form = Upload(Files.Folder(Sets), "Chawathe", "Single-level clustering of XML documents");
				Ui.Find<TextBox>(form, "textBox2").Text = "0.4";
				Ui.Find<CheckBox>(form, "checkBox1").Checked = true;
				DefineUserClusters(form, null, "Book", "Car", null, "Pet");
				string[] lines = Compute(form);
				Assert.Equal(new[] { "UserCluster0_Book_1 UserCluster0_Book_2 UserCluster0_Book_3", "UserCluster0_Car_1 UserCluster0_Car_2",
					"UserCluster1_Pet_1 UserCluster1_Pet_2" }, Clusters(lines));
				Assert.Contains("Global Recall = 0.714286", lines);
			});
		}

		/// <summary>
		/// In single-level clustering, does the step named by before (an Add before New Cluster, or a definition of Book left
		/// half done), then defines Book and Car, then Pet, and checks the clusters of the run.
		/// </summary>
		internal static void BuildUserClustersAfter(Form form, string before)
		{
			ComboBox types = Ui.Find<ComboBox>(form, "comboBox3");
			object singleLevel = types.SelectedItem;
			// Either an Add with no New Cluster before it, or a New Cluster with Book added and
			// the definition left unfinished.
			DefineUserClusters(form, before == "Add before New Cluster" ? new[] { "Book" } : new[] { null, "Book" });
			if (before == "untick and tick again") Ui.Find<CheckBox>(form, "checkBox2").Checked = false;
			if (before == "change the comparison type and back")
			{
				// Moves comboBox3 to index 4 and then back to the saved single-level item.
				types.SelectedIndex = 4;
				types.SelectedItem = singleLevel;
			}
			DefineUserClusters(form, null, "Book", "Car", null, "Pet");
			// The clusters must be the same as from a fresh definition: nothing from the earlier
			// step carries over.
			Assert.Equal(new[] { "UserCluster0_Book_1 UserCluster0_Book_2 UserCluster0_Book_3", "UserCluster0_Car_1 UserCluster0_Car_2",
				"UserCluster1_Pet_1 UserCluster1_Pet_2" }, Clusters(Compute(form)));
		}

		[Theory]
		[InlineData("Add before New Cluster")]
		[InlineData("untick and tick again")]
		[InlineData("change the comparison type and back")]
		public void UserClustersStartAfresh(string before)
		{
			Ui.Run(() =>
			{
				Form3 form = Upload(Files.Folder(Sets), "Chawathe", "Single-level clustering of XML documents");
				Ui.Find<TextBox>(form, "textBox2").Text = "0.4";
				BuildUserClustersAfter(form, before);
			});
		}

		[Fact]
		public void UploadingAgainRunsTheComparisonTypeItShows()
		{
			Ui.Run(() =>
			{
				Form3 form = Upload(Files.Folder(Sets), "Chawathe", "Single-level clustering of XML documents");
				// A second upload resets comboBox3 to comparing one document against the rest, and
				// Compute prints that comparison.
				Ui.Find<Button>(form, "button3").PerformClick();
				Assert.Equal("Comparing an XML document to remaining directory documents", Ui.Find<ComboBox>(form, "comboBox3").SelectedItem);
				Assert.Contains(Compute(form), l => l.StartsWith("Similarity values between XML-based document ' "));
			});
		}

		[Fact]
		public void SetsNeedAnUnderscoreInEveryNameAndOtherTypesStillRun()
		{
			Ui.Run(() =>
			{
				// Other.xml has no underscore in its name, so set comparison fails, while one by
				// one still compares A_1 and A_2.
				Form3 form = Upload(Files.Folder("A_1.xml", "<a><b/></a>", "A_2.xml", "<a><b/><c/></a>", "Other.xml", "<x/>"), "Chawathe",
					"Comparing XML directory documents, one by one");
				Assert.Contains(SetsThenOneByOne(form), l => l.StartsWith("Sim(' A_1', ' A_2')"));
			});
		}

		/// <summary>
		/// Chooses two sets, whose error's message box is closed as a user would once it shows, and checks that Compute is
		/// gone; then runs one by one.
		/// </summary>
		internal static string[] SetsThenOneByOne(Form form)
		{
			// The modal error box blocks the selection until it is closed. The Windows Forms
			// timer's Tick is still raised during the modal loop, so it closes the box and lets
			// the next line run.
			Timer timer = new Timer();
			timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text == "XML Data Entry Error").ToList()) f.Close(); };
			timer.Start();
			// Index 2 is the set comparison that reports the error; afterwards Compute (button4)
			// is hidden, and index 1, one by one, is selected before Compute.
			Ui.Find<ComboBox>(form, "comboBox3").SelectedIndex = 2;
			timer.Stop();
			Assert.False(Ui.Find<Button>(form, "button4").Visible);
			Ui.Find<ComboBox>(form, "comboBox3").SelectedIndex = 1;
			return Compute(form);
		}
	}
}
