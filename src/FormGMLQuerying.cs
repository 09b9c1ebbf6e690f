/*
 * Ranks the files of a folder by their similarity to a query document and shows any ranked
 * document beside the query. Compute reads the query into QueryTree and each file, against the
 * schema, into DataDocuments and DataNames. It scores each document through Similarity and sorts
 * the scores into Ranking, whose order fills listBox1. Choosing a line maps its rank back to a
 * document index through Ranking and calls Similarity again with listBox2, so the algorithm writes
 * its work there.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
namespace XMLSimilarity
{
	/// <summary>
	/// Ranks the GML data documents of a folder, read against one schema, by their similarity to a
	/// GML query document.
	/// </summary>
	public class FormGMLQuerying : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.ListBox listBox2;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.TreeView treeView2;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The query read on the last Compute, the data documents and their names in folder order,
		/// and the ranking: double[]{-similarity, document index}, best first.
		/// </summary>
		private string[][] QueryTree;
		private ArrayList DataDocuments = new ArrayList();
		private ArrayList DataNames = new ArrayList();
		private ArrayList Ranking = new ArrayList();

		public FormGMLQuerying()
		{
			InitializeComponent();
			// The tree views' images 0 to 7 are blank placeholders.
			for (int i = 0; i < 8; i++) imageList1.Images.Add(new Bitmap(16, 16));
			// Setting the index raises comboBox1_SelectedIndexChanged, which enables the Alpha box
			// and the template check box.
			comboBox1.SelectedIndex = 0;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.treeView2 = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem2,
																					  this.menuItem3});
			this.menuItem1.Text = "File";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "Main Menu";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "Exit";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "GML Query";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(110, 16);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(400, 20);
			this.textBox1.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.SteelBlue;
			this.button1.Location = new System.Drawing.Point(520, 15);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 22);
			this.button1.TabIndex = 2;
			this.button1.Text = "Browse";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(16, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 20);
			this.label2.TabIndex = 3;
			this.label2.Text = "Directory";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(110, 44);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(400, 20);
			this.textBox2.TabIndex = 4;
			this.textBox2.Text = "GMLFolder";
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.SteelBlue;
			this.button2.Location = new System.Drawing.Point(520, 43);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 22);
			this.button2.TabIndex = 5;
			this.button2.Text = "Browse";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(16, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 20);
			this.label3.TabIndex = 6;
			this.label3.Text = "GML Schema";
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(110, 72);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(400, 20);
			this.textBox3.TabIndex = 7;
			// 
			// button3
			// 
			this.button3.BackColor = System.Drawing.Color.SteelBlue;
			this.button3.Location = new System.Drawing.Point(520, 71);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 22);
			this.button3.TabIndex = 8;
			this.button3.Text = "Browse";
			this.button3.UseVisualStyleBackColor = false;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(16, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 20);
			this.label4.TabIndex = 9;
			this.label4.Text = "Algorithm";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Items.AddRange(new object[] {
														   "Tree Edit Distance",
														   "Constrained Bottom-Up Similarity",
														   "Semantic Resemblance"});
			this.comboBox1.Location = new System.Drawing.Point(110, 103);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(220, 21);
			this.comboBox1.TabIndex = 10;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(345, 104);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(45, 20);
			this.label5.TabIndex = 11;
			this.label5.Text = "Alpha";
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(395, 104);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(50, 20);
			this.textBox4.TabIndex = 12;
			this.textBox4.Text = "1";
			// 
			// checkBox1
			// 
			this.checkBox1.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox1.Location = new System.Drawing.Point(455, 103);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(145, 22);
			this.checkBox1.TabIndex = 13;
			this.checkBox1.Text = "Template Querying";
			// 
			// button4
			// 
			this.button4.BackColor = System.Drawing.Color.SteelBlue;
			this.button4.Font = new System.Drawing.Font("Sylfaen", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button4.Location = new System.Drawing.Point(218, 136);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(176, 32);
			this.button4.TabIndex = 14;
			this.button4.Text = "Compute";
			this.button4.UseVisualStyleBackColor = false;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// listBox1
			// 
			this.listBox1.HorizontalScrollbar = true;
			this.listBox1.Location = new System.Drawing.Point(16, 176);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(580, 108);
			this.listBox1.TabIndex = 15;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// listBox2
			// 
			this.listBox2.HorizontalScrollbar = true;
			this.listBox2.Location = new System.Drawing.Point(16, 292);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(580, 160);
			this.listBox2.TabIndex = 16;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(16, 460);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(285, 20);
			this.label6.TabIndex = 17;
			this.label6.Text = "GML Query";
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(311, 460);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(285, 20);
			this.label7.TabIndex = 18;
			this.label7.Text = "GML Data Document";
			// 
			// treeView1
			// 
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.Location = new System.Drawing.Point(16, 484);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(285, 200);
			this.treeView1.TabIndex = 19;
			// 
			// treeView2
			// 
			this.treeView2.ImageList = this.imageList1;
			this.treeView2.Location = new System.Drawing.Point(311, 484);
			this.treeView2.Name = "treeView2";
			this.treeView2.Size = new System.Drawing.Size(285, 200);
			this.treeView2.TabIndex = 20;
			// 
			// FormGMLQuerying
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(612, 700);
			this.Controls.Add(this.treeView2);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.listBox2);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.textBox4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "FormGMLQuerying";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XS3 - GML Data Querying";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The value of the chosen algorithm between the query and a data document, higher when
		/// closer: 1/(1+d) for the edit distance, the count of matched nodes that CBS_GML returns,
		/// the semantic resemblance in [0,1]. Given a list box, the call's ListBox overload shows its
		/// work there.
		/// </summary>
		private double Similarity(string[][] DataTree, ListBox Output)
		{
			double Alpha = Convert.ToDouble(textBox4.Text);
			switch (comboBox1.SelectedIndex)
			{
				case 1 : return Output == null ? ClassEditDistance.CBS_GML(QueryTree, DataTree) : ClassEditDistance.CBS_GML(QueryTree, DataTree, Output);
				case 2 : return Output == null ? ClassEditDistance.SemanticResemblanceBetweenSubTrees_GML(QueryTree, 0, DataTree, 0, checkBox1.Checked)
							 : ClassEditDistance.SemanticResemblanceBetweenSubTrees_GML(QueryTree, 0, DataTree, 0, checkBox1.Checked, Output);
				// Index 0, and any index the switch doesn't list, takes the edit distance; a
				// distance of 0 maps to the top value 1 and larger distances map to smaller ones,
				// so a higher value means closer.
				default : return 1 / (1 + (Output == null ? ClassEditDistance.EditDistance_GML(QueryTree, DataTree, Alpha, checkBox1.Checked)
							  : ClassEditDistance.EditDistance_GML(QueryTree, DataTree, Alpha, checkBox1.Checked, Output)));
			}
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			double Alpha = Convert.ToDouble(textBox4.Text);
			// Alpha is checked before anything is cleared, so an out-of-range Alpha leaves the
			// previous results on screen, whichever algorithm is chosen.
			if (Alpha < 0 || Alpha > 1)
			{
				MessageBox.Show(this, "Struct/Sem Parameter should be comprised in the [0, 1] interval", "Parameter entry error", MessageBoxButtons.OK);
				return;
			}
			// Emptying listBox1 here means no line can be selected while Ranking still holds the
			// previous run's entries.
			listBox1.Items.Clear(); listBox2.Items.Clear(); treeView1.Nodes.Clear(); treeView2.Nodes.Clear();
			DataDocuments.Clear(); DataNames.Clear();
			if (!Directory.Exists(textBox2.Text) || !File.Exists(textBox1.Text) || !File.Exists(textBox3.Text))
			{
				MessageBox.Show(this, Directory.Exists(textBox2.Text) ? "A GML document could not be found" : "The specified directory does not exist", "GML Data Entry Error", MessageBoxButtons.OK);
				return;
			}
			// The readers take a file name less its extension and its folder, in full: Mono finds
			// a relative path joined with a backslash nowhere.
			DirectoryInfo DataFolder = new DirectoryInfo(textBox2.Text);
			// FileName starts as the query path so that a ClassException raised while reading the
			// query names it; the loop then sets it to each data file in turn.
			string FileName = textBox1.Text;
			try
			{
				QueryTree = ClassReadingGML.GeneratingGMLQueryTree(Path.GetFileNameWithoutExtension(textBox1.Text), Path.GetDirectoryName(Path.GetFullPath(textBox1.Text)));
				// GetFiles is given no pattern, so every file directly in the folder is read as a
				// data document against the same schema.
				foreach (FileInfo DataFile in DataFolder.GetFiles())
				{
					FileName = DataFile.Name;
					DataNames.Add(Path.GetFileNameWithoutExtension(DataFile.Name));
					DataDocuments.Add(ClassReadingGML.GeneratingGMLTree(Path.GetFileNameWithoutExtension(DataFile.Name), DataFolder.FullName, Path.GetFileNameWithoutExtension(textBox3.Text), Path.GetDirectoryName(Path.GetFullPath(textBox3.Text))));
				}
			}
			catch (ClassDetailedException ex)
			{
				MessageBox.Show(this, ex.ExceptionMessage, "GML Data Entry Error", MessageBoxButtons.OK);
				return;
			}
			catch (ClassException ex)
			{
				// A FileExists of 0 is reported as a badly formed document, and any other value as
				// a missing file.
				MessageBox.Show(this, (ex.FileExists == 0 ? "A GML document is not well formed" : "A GML document could not be found: ' " + FileName + " '"), "GML Data Entry Error", MessageBoxButtons.OK);
				return;
			}
			// MergeSort_GML puts the smallest value first, so sorting on the negated similarity
			// puts the most similar document first.
			ArrayList Scores = new ArrayList();
			// Each entry carries its document index as a double, cast back to int when read.
			// Example: similarities 0.5 for document 0 and 0.8 for document 1 give -0.5 and -0.8,
			// sorted to -0.8 then -0.5, so the first line shows document 1 with Similarity = 0.8.
			for (int i = 0; i < DataDocuments.Count; i++)
				Scores.Add(new double[] {-Similarity((string[][]) DataDocuments[i], null), i});
			Ranking = ClassSort.MergeSort_GML(Scores);
			for (int i = 0; i < Ranking.Count; i++)
				listBox1.Items.Add((i + 1) + ". " + DataNames[(int) ((double[]) Ranking[i])[1]] + "  --  Similarity = " + Math.Round(-((double[]) Ranking[i])[0], 6));
			ClassReadingGML.BuildGMLQueryTree(QueryTree, treeView1);
			// Selecting the first line raises listBox1_SelectedIndexChanged to show the best
			// document; an empty folder leaves nothing selected.
			if (Ranking.Count > 0) listBox1.SelectedIndex = 0;
		}

		/// <summary>
		/// Shows the chosen document of the ranking (the best one after Compute) against the query.
		/// </summary>
		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// An index of -1 means nothing is selected, as once listBox1 has been cleared.
			if (listBox1.SelectedIndex < 0) return;
			int Chosen = (int) ((double[]) Ranking[listBox1.SelectedIndex])[1];
			listBox2.Items.Clear(); treeView2.Nodes.Clear();
			// The return value is dropped: the call is made for the work written to listBox2, with
			// the algorithm, Alpha and template setting current now rather than those of the last
			// Compute.
			Similarity((string[][]) DataDocuments[Chosen], listBox2);
			ClassReadingGML.BuildGMLDataTree((string[][]) DataDocuments[Chosen], treeView2);
			label7.Text = "GML Data Document: " + DataNames[Chosen];
		}

		/// <summary>
		/// Alpha is taken by the edit distance only, template querying by all but CBS.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 enables both inputs, index 1 disables both, and index 2 enables only the
			// check box.
			textBox4.Enabled = comboBox1.SelectedIndex == 0;
			checkBox1.Enabled = comboBox1.SelectedIndex != 1;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK) textBox1.Text = openFileDialog1.FileName;
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK) textBox2.Text = folderBrowserDialog1.SelectedPath;
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK) textBox3.Text = openFileDialog1.FileName;
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// MainMenu resolves to this namespace's own form type rather than
			// System.Windows.Forms.MainMenu, since the enclosing namespace takes precedence over
			// the using directive; it is shown before this form closes.
			MainMenu Menu = new MainMenu();
			Menu.Show();
			Close();
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// Environment.Exit ends the process at once with code 0, whatever forms are open.
			System.Environment.Exit(0);
		}
	}
}
