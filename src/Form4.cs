/*
 * Generates random XML documents that follow a DTD grammar. button3_Click parses the grammar into
 * rows with ClassDTD, then for each document starts AddElement at row 0. AddElement emits the
 * element and attribute rows and passes the element's direct children to AddGroup, which expands
 * connector groups recursively, calling back into AddElement and using Repetitions for the ?, *
 * and + marks. The rows pile up in pre-order in one ArrayList that WriteDocument turns into
 * indented XML. One Random serves every call, so grammar and seed fix the whole set, and
 * reordering R.Next calls can change it.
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
	/// XML Documents Generator: writes N XML documents that follow a DTD grammar, named
	/// &lt;name&gt;_1.xml to &lt;name&gt;_N.xml so that Form3 takes them as one set.
	/// </summary>
	public class Form4 : System.Windows.Forms.Form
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
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.ComponentModel.IContainer components;

		public Form4()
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
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.textBox5 = new System.Windows.Forms.TextBox();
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
			this.label1.Text = "DTD Grammar";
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
			this.textBox2.Text = "XMLFolder";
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
			this.textBox3.Text = "Doc";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(264, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 20);
			this.label4.TabIndex = 8;
			this.label4.Text = "Documents";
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
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(256, 124);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(112, 32);
			this.button3.TabIndex = 12;
			this.button3.Text = "Generate";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// listBox1
			// 
			this.listBox1.HorizontalScrollbar = true;
			this.listBox1.Location = new System.Drawing.Point(24, 168);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(576, 212);
			this.listBox1.TabIndex = 13;
			// 
			// Form4
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 400);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.button3);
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
			this.Name = "Form4";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XS3 - XML Documents Generator";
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
		/// Reads the grammar into ClassDTD's 7-column rows and writes the documents, each one
		/// drawn from the same Random seeded by textBox5.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			listBox1.Items.Clear();
			string[][] Tree;
			string Folder;
			try
			{
				// Form5.FileName strips the extension and returns the folder separately; only
				// ClassDetailedException is caught here, so other read errors leave the handler.
				Tree = ClassDTD.ReadingDTDDocument_ForDTDComparison_Core(Form5.FileName(textBox1.Text, out Folder), Folder);
			}
			catch (ClassDetailedException ex)
			{
				listBox1.Items.Add("DTD grammar " + textBox1.Text + " is not well formed: " + ex.ExceptionMessage);
				return;
			}
			Random R = new Random(Convert.ToInt32(textBox5.Text));
			Directory.CreateDirectory(textBox2.Text);
			for (int i = 1; i <= Convert.ToInt32(textBox4.Text); i++)
			{
				ArrayList Doc = new ArrayList();
				AddElement(Tree, 0, R, Doc);
				// With folder XMLFolder, set name Doc and i = 3 this gives XMLFolder\Doc_3.xml; an
				// existing file of that name is overwritten.
				string FileName = textBox2.Text + "\\" + textBox3.Text + "_" + i + ".xml";
				WriteDocument((string[][])Doc.ToArray(typeof(string[])), FileName);
				// The count includes attribute rows, not only elements.
				listBox1.Items.Add(FileName + " : " + Doc.Count + " nodes");
			}
		}

		/// <summary>
		/// Adds the element of grammar row r (its name without the kind suffix, its depth, a short
		/// text when it is #PCDATA), its attributes (the #REQUIRED ones always, the #IMPLIED ones one
		/// time in two, as "@name" rows) and then its children.
		/// </summary>
		private static void AddElement(string[][] Tree, int r, Random R, ArrayList Doc)
		{
			// For "title_PCDATA" the row is title, its depth and a text such as Text42; R is drawn
			// here only for #PCDATA rows.
			Doc.Add(new string[] { Regex.Replace(Tree[r][0], "_(PCDATA|EMPTY|ANY)$", ""), Tree[r][1], Tree[r][0].EndsWith("_PCDATA") ? "Text" + R.Next(100) : "" });
			int Depth = Convert.ToInt32(Tree[r][1]);
			ArrayList Kids = new ArrayList();
			// The loop stops at the first row whose depth is not greater than Depth, which ends
			// r's subtree; deeper rows are skipped so only direct children are taken.
			for (int k = r + 1; k < Tree.Length && Convert.ToInt32(Tree[k][1]) > Depth; k++)
			{
				if (Convert.ToInt32(Tree[k][1]) != Depth + 1)
					continue;
				// Attribute rows go into Doc before any child element, so WriteDocument finds them
				// inside the element's subtree; a column 3 of ":" keeps the attribute without
				// drawing from R, and Substring drops the four characters of _Att.
				if (!Tree[k][0].EndsWith("_Att"))
					Kids.Add(k);
				else if (Tree[k][3] == ":" || R.Next(2) == 0)
					Doc.Add(new string[] { "@" + Tree[k][0].Substring(0, Tree[k][0].Length - 4), Tree[k][1], "Value" + R.Next(100) });
			}
			if (Kids.Count > 0)
				AddGroup(Tree, Kids, 0, R, Doc);
		}

		/// <summary>
		/// Kids all lie in the group named by token Level of their connectors ("And1", "Or*2"). Its
		/// items are the kids whose connector ends there and the nested groups, in order. Each
		/// repetition of the group adds all its items, or one drawn item for an Or group.
		/// </summary>
		private static void AddGroup(string[][] Tree, ArrayList Kids, int Level, Random R, ArrayList Doc)
		{
			ArrayList Items = new ArrayList();
			string Nested = null;
			foreach (int k in Kids)
			{
				// Column 5 lists connector tokens, outer group first, such as "And1,Or*2,"; the
				// trailing comma is dropped before splitting.
				string[] Tokens = Tree[k][5].TrimEnd(',').Split(',');
				string Token = Tokens.Length > Level + 1 ? Tokens[Level + 1] : null;
				// Consecutive kids sharing the next-level token form one item, and a kid with no
				// deeper token is an item alone: tokens null, Or*2, Or*2, null give items [k1],
				// [k2, k3], [k4].
				if (Token == null || Token != Nested)
					Items.Add(new ArrayList());
				Nested = Token;
				((ArrayList)Items[Items.Count - 1]).Add(k);
			}
			// The group's mark is the first ?, * or + in its token: "Or*2" gives "*" and 0 to 2
			// passes, "And1" gives no mark and one pass.
			string Group = Tree[(int)Kids[0]][5].Split(',')[Level];
			for (int n = Repetitions(Regex.Match(Group, "[?*+]").Value, R); n > 0; n--)
			{
				// Pick is drawn on every pass, also for And groups, where it is not used.
				int Pick = R.Next(Items.Count);
				for (int i = 0; i < Items.Count; i++)
				{
					if (Group.StartsWith("Or") && i != Pick)
						continue;
					ArrayList Item = (ArrayList)Items[i];
					// An item whose first kid has a token past Level is a nested group and
					// recurses one level down; otherwise it is a single element repeated by its
					// own column-3 mark.
					if (Tree[(int)Item[0]][5].TrimEnd(',').Split(',').Length > Level + 1)
						AddGroup(Tree, Item, Level + 1, R, Doc);
					else
						for (int m = Repetitions(Tree[(int)Item[0]][3], R); m > 0; m--)
							AddElement(Tree, (int)Item[0], R, Doc);
				}
			}
		}

		/// <summary>
		/// "?" gives 0 or 1, "*" 0 to 2, "+" 1 or 2, no mark 1.
		/// </summary>
		private static int Repetitions(string Cardinality, Random R)
		{
			return Cardinality == "?" ? R.Next(2) : Cardinality == "*" ? R.Next(3) : Cardinality == "+" ? 1 + R.Next(2) : 1;
		}

		/// <summary>
		/// Writes rows of name, depth and text in pre-order as an XML document, one element a line.
		/// A row named "@name" is an attribute of the element one level up, its text the value.
		/// </summary>
		public static void WriteDocument(string[][] Rows, string FileName)
		{
			string Text = "";
			Stack Open = new Stack();
			for (int i = 0; i < Rows.Length; i++)
			{
				int Depth = Convert.ToInt32(Rows[i][1]);
				// Attribute rows are skipped here and written inside their owner's start tag
				// below.
				if (Rows[i][0].StartsWith("@"))
					continue;
				// The stack size equals the depth of the element last opened, so popping down to
				// Depth closes every finished element: at depths 0, 1, 2, 1 the last row finds
				// three open tags and closes two.
				while (Open.Count > Depth)
					Text += "</" + Open.Pop() + ">";
				// Each start tag begins a new line indented one tab per depth; closing tags stay
				// on the line of the content before them.
				Text += (i == 0 ? "" : Environment.NewLine) + new string('\t', Depth) + "<" + Rows[i][0];
				for (int j = i + 1; j < Rows.Length && Convert.ToInt32(Rows[j][1]) > Depth; j++)
					if (Rows[j][0].StartsWith("@") && Convert.ToInt32(Rows[j][1]) == Depth + 1)
						Text += " " + Rows[j][0].Substring(1) + "=\"" + Rows[j][2] + "\"";
				Text += ">" + Rows[i][2];
				Open.Push(Rows[i][0]);
			}
			// Elements still open at the end are closed innermost first.
			while (Open.Count > 0)
				Text += "</" + Open.Pop() + ">";
			File.WriteAllText(FileName, Text + Environment.NewLine);
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// Opens a new main menu window and closes this form.
			MainMenu Menu = new MainMenu();
			Menu.Show();
			Close();
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// Ends the whole process with exit code 0.
			System.Environment.Exit(0);
		}
	}
}
