/*
 * Lets the user pick two XML files and an algorithm, reads each file into rows with
 * ClassLectureDocuments.ReadingDocument, shows both as trees, and sends the two row sets to the
 * ClassEditDistance method for that algorithm. Choosing an algorithm in comboBox6 decides which
 * parameter control is visible: comboBox1, comboBox7 or textBox6, which all sit at the same place.
 * comboBox1's handler keeps the CostModel field current, and button4_Click reads CostModel when it
 * runs. button4_Click writes all output to listBox1, so the algorithm's own lines come first and
 * the summary lines after them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
namespace XMLSimilarity
{
	/// <summary>
	/// One to one comparison of two XML documents: each is shown as a tree, and Compute lists the
	/// distance matrix or the edit script of the chosen algorithm, then the distance and the
	/// similarity 1/(1+d).
	/// </summary>
	public class Form2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// comboBox1, comboBox7 and textBox6 share one location, and label7 and label15 share
		/// another, so only the pair that comboBox6 makes visible can be seen.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox1;
		/// <summary>
		/// Cost model index passed to ClassEditDistance.EditDistance and CBS; set from comboBox1.
		/// </summary>
		private int CostModel = 0;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.ComboBox comboBox6;
		private System.Windows.Forms.ComboBox comboBox7;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.TreeView treeView2;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.ComponentModel.IContainer components;

		public Form2()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.comboBox6 = new System.Windows.Forms.ComboBox();
			this.comboBox7 = new System.Windows.Forms.ComboBox();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.treeView2 = new System.Windows.Forms.TreeView();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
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
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Font = new System.Drawing.Font("Sylfaen", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label8.Location = new System.Drawing.Point(24, 8);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(576, 32);
			this.label8.TabIndex = 0;
			this.label8.Text = "Comparing XML Documents : One to One Comparisons";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label1.Location = new System.Drawing.Point(24, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "Document 1";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(112, 48);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(400, 20);
			this.textBox1.TabIndex = 2;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.SteelBlue;
			this.button1.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button1.Location = new System.Drawing.Point(520, 44);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 28);
			this.button1.TabIndex = 3;
			this.button1.Text = "Browse";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label2.Location = new System.Drawing.Point(24, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 20);
			this.label2.TabIndex = 4;
			this.label2.Text = "Document 2";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(112, 80);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(400, 20);
			this.textBox2.TabIndex = 5;
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.SteelBlue;
			this.button2.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button2.Location = new System.Drawing.Point(520, 76);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 28);
			this.button2.TabIndex = 6;
			this.button2.Text = "Browse";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// treeView1
			// 
			this.treeView1.Location = new System.Drawing.Point(24, 112);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(280, 160);
			this.treeView1.TabIndex = 7;
			// 
			// treeView2
			// 
			this.treeView2.Location = new System.Drawing.Point(320, 112);
			this.treeView2.Name = "treeView2";
			this.treeView2.Size = new System.Drawing.Size(280, 160);
			this.treeView2.TabIndex = 8;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label12.Location = new System.Drawing.Point(24, 284);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(72, 20);
			this.label12.TabIndex = 9;
			this.label12.Text = "Algorithm";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBox6
			// 
			this.comboBox6.Items.AddRange(new object[] {
														   "Chawathe",
														   "DCWS",
														   "Nierman & Jagadish",
														   "TCY - Asymetric Combined App.",
														   "TCY - Structural App.",
														   "TCY - Combined App.",
														   "CBS",
														   "Containment"});
			this.comboBox6.Location = new System.Drawing.Point(100, 284);
			this.comboBox6.Name = "comboBox6";
			this.comboBox6.Size = new System.Drawing.Size(168, 21);
			this.comboBox6.TabIndex = 10;
			this.comboBox6.Text = "Chawathe";
			this.comboBox6.SelectedIndexChanged += new System.EventHandler(this.comboBox6_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label7.Location = new System.Drawing.Point(280, 284);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(136, 20);
			this.label7.TabIndex = 11;
			this.label7.Text = "Cost Model";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBox1
			// 
			this.comboBox1.Items.AddRange(new object[] {
														   "Intuitive Cost Model",
														   "Advanced Cost Model",
														   "Semantic Cost Model V1",
														   "Semantic Cost Model HCM",
														   "Semantic Cost Model ECM",
														   "Semantic Cost Model TCM"});
			this.comboBox1.Location = new System.Drawing.Point(424, 284);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(168, 21);
			this.comboBox1.TabIndex = 12;
			this.comboBox1.Text = "Intuitive Cost Model";
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label15.Location = new System.Drawing.Point(280, 284);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(136, 20);
			this.label15.TabIndex = 13;
			this.label15.Text = "Sub-tree Cost Scheme";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label15.Visible = false;
			// 
			// comboBox7
			// 
			this.comboBox7.Items.AddRange(new object[] {
														   "Non-Leaf node TOC",
														   "Leaf node TOC"});
			this.comboBox7.Location = new System.Drawing.Point(424, 284);
			this.comboBox7.Name = "comboBox7";
			this.comboBox7.Size = new System.Drawing.Size(128, 21);
			this.comboBox7.TabIndex = 14;
			this.comboBox7.Text = "Non-Leaf node TOC";
			this.comboBox7.Visible = false;
			// 
			// textBox6
			// 
			this.textBox6.Location = new System.Drawing.Point(424, 284);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(64, 20);
			this.textBox6.TabIndex = 15;
			this.textBox6.Visible = false;
			// 
			// button4
			// 
			this.button4.BackColor = System.Drawing.Color.SteelBlue;
			this.button4.Font = new System.Drawing.Font("Sylfaen", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button4.Location = new System.Drawing.Point(183, 316);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(258, 40);
			this.button4.TabIndex = 16;
			this.button4.Text = "Compute Similarity";
			this.button4.UseVisualStyleBackColor = false;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// listBox1
			// 
			this.listBox1.HorizontalScrollbar = true;
			this.listBox1.Location = new System.Drawing.Point(24, 368);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(576, 238);
			this.listBox1.TabIndex = 17;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "XML documents (*.xml;*.txt)|*.xml;*.txt|All files (*.*)|*.*";
			// 
			// Form2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 620);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.textBox6);
			this.Controls.Add(this.comboBox7);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.comboBox6);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.treeView2);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label8);
			this.Menu = this.mainMenu1;
			this.Name = "Form2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XS3 - XML Documents One to One Comparison";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region comboBox1_SelectedIndexChanged						(Form2)
		/// <summary>
		/// Maps the cost model label to the index given to EditDistance, as Form3 does. V1 and TCM
		/// both select 4.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// CostModel changes only when the selection changes; the starting text "Intuitive Cost
			// Model" agrees with the field's starting value 0.
			switch (comboBox1.SelectedItem.ToString())
			{
				case "Intuitive Cost Model"        : CostModel = 0; break;
				case "Advanced Cost Model"         : CostModel = 1; break;
				case "Semantic Cost Model HCM"     : CostModel = 2; break;
				case "Semantic Cost Model ECM"     : CostModel = 3; break;
				case "Semantic Cost Model TCM"     : CostModel = 4; break;
				case "Semantic Cost Model V1"      : CostModel = 4; break;
				default                            : CostModel = 0; break;
			}
		}
		#endregion

		#region comboBox6_SelectedIndexChanged						(Form2)
		/// <summary>
		/// Shows the parameter the chosen algorithm reads: the cost model for Chawathe and CBS,
		/// the sub-tree cost scheme for the structural approach, alpha for the combined one.
		/// </summary>
		private void comboBox6_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string Algorithm = comboBox6.SelectedItem.ToString();
			// The chained assignment shows or hides the cost model label and combo together; for
			// DCWS, Nierman & Jagadish, the asymmetric approach and Containment, every parameter
			// control stays hidden.
			label7.Visible = comboBox1.Visible = (Algorithm == "Chawathe" || Algorithm == "CBS");
			comboBox7.Visible = (Algorithm == "TCY - Structural App.");
			textBox6.Visible = (Algorithm == "TCY - Combined App.");
			// label15 is shared by the structural scheme combo and the alpha box, so it is visible
			// whenever either one is.
			label15.Visible = comboBox7.Visible || textBox6.Visible;
			if (textBox6.Visible)
			{
				// As in Form3, choosing Combined resets alpha to "0".
				label15.Text = "Sem/Struct alpha";
				textBox6.Text = "0";
			}
			else
			{
				label15.Text = "Sub-tree Cost Scheme";
			}
		}
		#endregion

		#region button1_Click / button2_Click						(Form2)
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				textBox1.Text = openFileDialog1.FileName;
			}
			// Focus moves to the title label whether or not a file was chosen.
			this.label8.Focus();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				textBox2.Text = openFileDialog1.FileName;
			}
			this.label8.Focus();
		}
		#endregion

		#region ReadDocument										(Form2)
		/// <summary>
		/// Reads the document at path and shows it in treeView; name is the file name less its
		/// 4-character extension. A read error is shown as Form3 shows it, and gives null.
		/// </summary>
		private string[][] ReadDocument(string path, TreeView treeView, out string name)
		{
			string folder;
			// The folder comes back through the out parameter, and name plus folder is the pair
			// that ReadingDocument takes.
			name = Form5.FileName(path, out folder);
			// This keeps the text after the last slash or backslash, so "C:\docs\a.xml" gives
			// "a.xml". With no separator, LastIndexOfAny returns -1 and the whole path is kept. It
			// is used only in the error message.
			string file = path.Substring(path.LastIndexOfAny(new char[] {'\\', '/'}) + 1);
			try
			{
				string[][] Document = ClassLectureDocuments.ReadingDocument(name, folder);
				// The tree view is filled only after the rows are read, so a failed read leaves it
				// empty.
				ClassLectureDocuments.BuildXMLTree(Document, treeView);
				return Document;
			}
			catch(ClassException ex)
			{
				string message = "";
				// Only ClassException is caught here, and its FileExists value decides which of
				// the two messages is shown.
				if (ex.FileExists == 0)
				{
					message = "XML-based document ' " + name + " ' is not well formed";
				}
				else
				{
					message = "The file entitled ' " + file + " ' is not an XML document (not of '.xml' or '.txt' extention)";
				}
				string caption = "XML Data Entry Error";
				MessageBoxButtons button = MessageBoxButtons.OK;
				DialogResult result = MessageBox.Show(this, message, caption, button);
				// The message is also kept in listBox1, which stays visible because button4_Click
				// returns without clearing it again.
				listBox1.Items.Add(message);
				return null;
			}
		}
		#endregion

		#region button4_Click                                       (Form2)
		/// <summary>
		/// Reads both documents and runs the algorithm of comboBox6 through its ListBox overload,
		/// which fills listBox1 first (a matrix display must start on an empty list box); the
		/// distance and the similarity 1/(1+d) follow, as Form3 prints them.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			// Old results and trees are cleared before reading, so a failed read never leaves
			// output from an earlier run on screen.
			listBox1.Items.Clear();
			treeView1.Nodes.Clear();
			treeView2.Nodes.Clear();
			string Name1, Name2;
			string[][] Document1 = ReadDocument(textBox1.Text.Trim(), treeView1, out Name1);
			// Both documents are read before the null check, so when both fail, both error
			// messages appear.
			string[][] Document2 = ReadDocument(textBox2.Text.Trim(), treeView2, out Name2);
			if (Document1 == null || Document2 == null) return;

			string Header = "Algorithm : " + comboBox6.Text;
			double Distance = 0;
			string Result = null;
			// The chain compares the combo's text, so text typed in that matches no entry falls
			// through to the final branch, which is Chawathe's EditDistance with CostModel.
			if (comboBox6.Text == "Nierman & Jagadish")
			{
				Distance = ClassEditDistance.EditDistanceNiermanJagadish(Document1, Document2, listBox1);
			}
			else if (comboBox6.Text == "TCY - Structural App.")
			{
				Header = Header + "  --  " + comboBox7.Text;
				if (comboBox7.Text == "Non-Leaf node TOC")
				{
					// The comboBox7 choice is passed as the fourth argument: 0 for "Non-Leaf node
					// TOC", 1 otherwise.
					Distance = ClassEditDistance.EditDistanceDravomexNorlevel(Document1, Document2, 0, 0, listBox1);
				}
				else
				{
					Distance = ClassEditDistance.EditDistanceDravomexNorlevel(Document1, Document2, 0, 1, listBox1);
				}
			}
			else if (comboBox6.Text == "TCY - Combined App.")
			{
				Header = Header + "  --  with Alpha = " + textBox6.Text;
				double Alpha = Convert.ToDouble(textBox6.Text);
				if (Alpha < 0 || Alpha > 1)
				{
					string messageError = "Struct/Sem Parameter should be comprised in the [0, 1] interval";
					string caption = "Parameter entry error";
					MessageBoxButtons button = MessageBoxButtons.OK;
					DialogResult result = MessageBox.Show(this, messageError, caption, button);
					// Returning here leaves the trees shown and adds no summary lines.
					return;
				}
				Distance = ClassEditDistance.EditDistanceDravomexNorlevelCombinedStructuralSemantic(Document1, Document2, Alpha, listBox1);
			}
			else if (comboBox6.Text == "DCWS")
			{
				Distance = ClassEditDistance.EditDistanceDCWS(Document1, Document2, listBox1);
			}
			else if (comboBox6.Text == "TCY - Asymetric Combined App.")
			{
				// This branch always passes cost model 5, whatever comboBox1 holds; comboBox1 is
				// hidden for this algorithm anyway.
				Distance = ClassEditDistance.EditDistance(Document1, Document2, 5, listBox1);
			}
			else if (comboBox6.Text == "CBS")
			{
				// CBS gives the number of nodes the documents share, not a distance.
				Result = "    CBS(' " + Name1 + "', ' " + Name2 + "') = " + ClassEditDistance.CBS(Document1, Document2, CostModel, listBox1) + "  -- Number of common nodes";
			}
			else if (comboBox6.Text == "Containment")
			{
				// Setting Result skips the distance-to-similarity step below, since containment
				// yields no distance.
				Result = "    ' " + Name1 + "' contained in ' " + Name2 + "' : " + ClassEditDistance.ContainedInRelation(Document1, Document2, listBox1);
			}
			else
			{
				Distance = ClassEditDistance.EditDistance(Document1, Document2, CostModel, listBox1);
			}
			// A null Result means one of the distance algorithms ran.
			if (Result == null)
			{
				// The distance is rounded first so the printed similarity agrees with the printed
				// distance: d = 3 gives 1/(1+3) = 0.25, and d = 0 gives 1.
				Distance = Math.Round(Distance, 6);
				// Semantics			                                    S(a,b)   = 1 / (1 + d(a, b))
				double Similarity = Math.Round(1 / (1 + Distance), 6);
				// PadRight(10) keeps the distance text in one column across runs.
				Result = "    Sim(' " + Name1 + "', ' " + Name2 + "') = " + Similarity.ToString().PadRight(10,' ') + "  -- Distance value = " + Distance;
			}
			// A blank line separates the algorithm's own output from the header and the result.
			listBox1.Items.Add("");
			listBox1.Items.Add(Header);
			listBox1.Items.Add(Result);
			this.label8.Focus();
		}
		#endregion

		#region menuItem2_Click / menuItem3_Click					(Form2)
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// Revert to main menu
			MainMenu Menu = new MainMenu();
			// A new main menu form is opened before this one closes.
			Menu.Show();
			Close();
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// Environment.Exit ends the whole process with code 0, not only this form.
			System.Environment.Exit(0);
		}
		#endregion
	}
}
