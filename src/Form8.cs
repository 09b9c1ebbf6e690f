/*
 * Generate reads the vocabulary labels, then for each requested grammar grows a random element
 * tree with AddNode and passes its rows to WriteDTD. AddNode appends rows in pre-order, and
 * WriteDTD relies on that order to find each row's parent and children by depth alone. WriteDTD
 * also handles attribute rows and several connectors per parent, which AddNode never produces. One
 * Random is shared by all grammars of a run, so the seed fixes the whole set.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
namespace XMLSimilarity
{
	/// <summary>
	/// DTD Definitions Generator: writes N DTD grammars of elements labelled from a vocabulary,
	/// named &lt;name&gt;_1.dtd to &lt;name&gt;_N.dtd so that Form10 takes them as one set.
	/// </summary>
	public class Form8 : System.Windows.Forms.Form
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
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.TextBox textBox7;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.ComponentModel.IContainer components;

		public Form8()
		{
			InitializeComponent();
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
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.textBox7 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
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
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Vocabulary";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(128, 24);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(366, 20);
			this.textBox1.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(500, 23);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 22);
			this.button1.TabIndex = 2;
			this.button1.Text = "Browse";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 20);
			this.label2.TabIndex = 3;
			this.label2.Text = "Output Folder";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(128, 56);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(366, 20);
			this.textBox2.TabIndex = 4;
			this.textBox2.Text = "DTDFolder";
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(500, 55);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 22);
			this.button2.TabIndex = 5;
			this.button2.Text = "Browse";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 20);
			this.label3.TabIndex = 6;
			this.label3.Text = "Set Name";
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(128, 88);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(120, 20);
			this.textBox3.TabIndex = 7;
			this.textBox3.Text = "Gram";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(264, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 20);
			this.label4.TabIndex = 8;
			this.label4.Text = "Grammars";
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(336, 88);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(48, 20);
			this.textBox4.TabIndex = 9;
			this.textBox4.Text = "10";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(408, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 20);
			this.label5.TabIndex = 10;
			this.label5.Text = "Seed";
			// 
			// textBox5
			// 
			this.textBox5.Location = new System.Drawing.Point(448, 88);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(48, 20);
			this.textBox5.TabIndex = 11;
			this.textBox5.Text = "1";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(24, 120);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 20);
			this.label6.TabIndex = 12;
			this.label6.Text = "Maximum Depth";
			// 
			// textBox6
			// 
			this.textBox6.Location = new System.Drawing.Point(128, 120);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(48, 20);
			this.textBox6.TabIndex = 13;
			this.textBox6.Text = "3";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(200, 120);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(104, 20);
			this.label7.TabIndex = 14;
			this.label7.Text = "Maximum Fan-out";
			// 
			// textBox7
			// 
			this.textBox7.Location = new System.Drawing.Point(304, 120);
			this.textBox7.Name = "textBox7";
			this.textBox7.Size = new System.Drawing.Size(48, 20);
			this.textBox7.TabIndex = 15;
			this.textBox7.Text = "3";
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(256, 156);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(112, 32);
			this.button3.TabIndex = 16;
			this.button3.Text = "Generate";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// listBox1
			// 
			this.listBox1.HorizontalScrollbar = true;
			this.listBox1.Location = new System.Drawing.Point(24, 200);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(576, 212);
			this.listBox1.TabIndex = 17;
			// 
			// Form8
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 432);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.textBox7);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.textBox6);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textBox5);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox4);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "Form8";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XS3 - DTD Definitions Generator";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				textBox1.Text = openFileDialog1.FileName;
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				textBox2.Text = folderBrowserDialog1.SelectedPath;
			}
		}

		/// <summary>
		/// Reads the comma-separated labels and writes the grammars, each one drawn from the same
		/// Random seeded by textBox5.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			listBox1.Items.Clear();
			string[] Labels;
			string Folder;
			try
			{
				// Any exception in locating or reading the vocabulary is reported and ends the run
				// before any folder or file is made.
				Labels = ClassLectureDocuments.ReadingTaxonomyFile(Form5.FileName(textBox1.Text, out Folder), Folder);
			}
			catch (Exception)
			{
				listBox1.Items.Add("Vocabulary " + textBox1.Text + " cannot be read");
				return;
			}
			Random R = new Random(Convert.ToInt32(textBox5.Text));
			// An existing folder is kept, and same-named files in it are replaced.
			Directory.CreateDirectory(textBox2.Text);
			for (int i = 1; i <= Convert.ToInt32(textBox4.Text); i++)
			{
				// Each grammar copies the full vocabulary, so labels repeat across grammars but
				// never within one.
				ArrayList Free = new ArrayList(Labels);
				ArrayList Gram = new ArrayList();
				AddNode(Free, 0, Convert.ToInt32(textBox6.Text), Convert.ToInt32(textBox7.Text), R, Gram);
				string FileName = textBox2.Text + "\\" + textBox3.Text + "_" + i + ".dtd";
				WriteDTD((string[][])Gram.ToArray(typeof(string[])), FileName);
				listBox1.Items.Add(FileName + " : " + Gram.Count + " elements");
			}
		}

		/// <summary>
		/// Adds a row of label, depth, cardinality, type and connector with a label drawn from Free (each label
		/// is used once in a grammar), then, above MaxDepth, up to FanOut children (at least one for
		/// the root) while labels last.
		/// </summary>
		private static void AddNode(ArrayList Free, int Depth, int MaxDepth, int FanOut, Random R, ArrayList Gram)
		{
			// Free must be non-empty on entry; only the root call is unguarded, so the vocabulary
			// needs at least one label.
			int l = R.Next(Free.Count);
			// Only non-root rows draw a cardinality, each of the four equally likely; the shared
			// And connector makes each parent's children one comma sequence in WriteDTD.
			Gram.Add(new string[] { (string)Free[l], Depth.ToString(), Depth == 0 ? "" : new string[] { "", "?", "*", "+" }[R.Next(4)], "#PCDATA", "And" });
			Free.RemoveAt(l);
			// Below MaxDepth the root draws 1 to FanOut children and other rows 0 to FanOut, so no
			// row is deeper than MaxDepth; FanOut 0 still gives the root one child, as Next(1, 1)
			// returns 1.
			for (int n = Depth < MaxDepth ? R.Next(Depth == 0 ? 1 : 0, FanOut + 1) : 0; n > 0 && Free.Count > 0; n--)
				AddNode(Free, Depth + 1, MaxDepth, FanOut, R, Gram);
		}

		/// <summary>
		/// Writes rows of label, depth, cardinality, type and connector (the first five columns of
		/// ClassDTD's 8-column tree) in pre-order as a DTD. A label is declared by its first row
		/// under a declared row (rows under a repeated label add nothing, so no declaration is left
		/// unreferenced to be taken for the root): its children are the later rows one level deeper,
		/// up to the next row at its depth or above; without children its type ((#PCDATA) unless
		/// ANY or EMPTY). Children of one connector
		/// ("And", "And,Or*") form one group, the last operator and cardinality of the connector;
		/// the first gives those of the whole model. Rows marked "!" or ":" are attributes, #IMPLIED
		/// or #REQUIRED ("Enumeration" becomes CDATA).
		/// </summary>
		public static void WriteDTD(string[][] Rows, string FileName)
		{
			StreamWriter Writer = new StreamWriter(FileName);
			ArrayList Declared = new ArrayList();
			// A row is skipped when its parent row was not expanded, which drops the whole subtree
			// under a repeated label or an attribute row.
			bool[] Expanded = new bool[Rows.Length];
			for (int i = 0; i < Rows.Length; i++)
			{
				int Depth = Convert.ToInt32(Rows[i][1]);
				// In pre-order, the nearest earlier row of smaller depth is the enclosing element.
				int Parent = i - 1;
				while (Parent >= 0 && Convert.ToInt32(Rows[Parent][1]) >= Depth)
					Parent--;
				if (Rows[i][2] == "!" || Rows[i][2] == ":" || Declared.Contains(Rows[i][0]) || (Parent >= 0 && !Expanded[Parent]))
					continue;
				Expanded[i] = true;
				Declared.Add(Rows[i][0]);
				string Content = "", Attributes = "";
				ArrayList Connectors = new ArrayList();
				Hashtable Items = new Hashtable();
				// The scan ends at the first later row at this depth or above, so it covers just
				// this subtree; deeper rows are passed over here and handled when the outer loop
				// reaches them.
				for (int j = i + 1; j < Rows.Length && Convert.ToInt32(Rows[j][1]) > Depth; j++)
				{
					if (Convert.ToInt32(Rows[j][1]) != Depth + 1)
						continue;
					// For example, a ":" child id of type CDATA adds " id CDATA #REQUIRED";
					// content children are grouped by connector string, and the groups are kept in
					// first-seen order.
					if (Rows[j][2] == "!" || Rows[j][2] == ":")
						Attributes += " " + Rows[j][0] + " " + (Rows[j][3] == "Enumeration" ? "CDATA" : Rows[j][3]) + (Rows[j][2] == ":" ? " #REQUIRED" : " #IMPLIED");
					else if (Items.Contains(Rows[j][4]))
						Items[Rows[j][4]] = Items[Rows[j][4]] + (Rows[j][4].Substring(Rows[j][4].LastIndexOf(',') + 1).StartsWith("Or") ? " | " : ", ") + Rows[j][0] + Rows[j][2];
					else
					{
						Connectors.Add(Rows[j][4]);
						Items[Rows[j][4]] = Rows[j][0] + Rows[j][2];
					}
				}
				// Example: x and y under "And,Or*" form "(x | y)*", since the Substring keeps the
				// comma and the regex takes the *; the first part "And" adds nothing, giving "((x
				// | y)*)"; AddNode's a? and b* give "(a?, b*)".
				foreach (string Connector in Connectors)
					Content += (Content == "" ? "" : Connector.StartsWith("Or") ? " | " : ", ")
						+ (Connector.Contains(",") ? "(" + Items[Connector] + ")" + Regex.Match(Connector.Substring(Connector.LastIndexOf(',')), "[?*+]").Value : Items[Connector]);
				// An element whose children are all attributes counts as childless here.
				if (Content != "")
					Content = "(" + Content + ")" + Regex.Match(((string)Connectors[0]).Split(',')[0], "[?*+]").Value;
				else
					Content = Rows[i][3] == "ANY" || Rows[i][3] == "EMPTY" ? Rows[i][3] : "(#PCDATA)";
				Writer.WriteLine("<!ELEMENT " + Rows[i][0] + " " + Content + ">");
				if (Attributes != "")
					Writer.WriteLine("<!ATTLIST " + Rows[i][0] + Attributes + ">");
			}
			Writer.Close();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// Unlike Form7, leaving here never prompts or deletes files.
			MainMenu Menu = new MainMenu();
			Menu.Show();
			Close();
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			System.Environment.Exit(0);
		}
	}
}
