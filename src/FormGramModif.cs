/*
 * Applies one edit, picked by the combo box text, to a percentage of a DTD grammar's rows and
 * saves each result as a new numbered file in the output folder, logging one line per Apply. Each
 * click reads the grammar, checks the percentage, passes the rows through the matching
 * ClassGrammarModification method and writes the rows that come back. A subclass that sets
 * Documents runs the same steps on an XML document.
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
	/// DTD Definitions Generator &gt; Grammar Modification: applies a ClassGrammarModification
	/// method to a DTD grammar and writes the result as &lt;name&gt;_k.dtd, k counting the Apply
	/// clicks. FormDocModif is the same screen on an XML document.
	/// </summary>
	public class FormGramModif : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		protected System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox1;
		protected System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.ListBox listBox1;
		/// <summary>
		/// True for FormDocModif: an XML document read by
		/// ClassLectureDocuments.ReadingDocumentWithAttributeIdentification and written back as a document.
		/// </summary>
		protected bool Documents = false;
		/// <summary>
		/// Number of files written, which numbers the next one.
		/// </summary>
		private int countFiles = 0;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.ComponentModel.IContainer components;

		public FormGramModif()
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
			this.comboBox1 = new System.Windows.Forms.ComboBox();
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
			this.textBox3.Text = "Modified";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(264, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 20);
			this.label4.TabIndex = 8;
			this.label4.Text = "Percentage";
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(336, 88);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(48, 20);
			this.textBox4.TabIndex = 9;
			this.textBox4.Text = "50";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(400, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 20);
			this.label5.TabIndex = 10;
			this.label5.Text = "Modification";
			// 
			// comboBox1
			// 
			this.comboBox1.Items.AddRange(new object[] {
			"Label Update Up",
			"Label Update Down",
			"Insertion",
			"Deletion Classic",
			"Deletion by Depth"});
			this.comboBox1.Location = new System.Drawing.Point(480, 88);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(120, 21);
			this.comboBox1.TabIndex = 11;
			this.comboBox1.Text = "Label Update Up";
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(256, 124);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(112, 32);
			this.button3.TabIndex = 12;
			this.button3.Text = "Apply";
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
			// FormGramModif
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 400);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.comboBox1);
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
			this.Name = "FormGramModif";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XS3 - DTD Grammar Modification";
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
		/// Reads the grammar into ClassDTD's 8-column rows (a document's rows of name and depth
		/// are widened to 8 columns, the row index as Ref), applies the chosen modification
		/// with the percentage in textBox4 and writes the result.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			string[][] Gram;
			int MaxDepth;
			string Folder, Name = Form5.FileName(textBox1.Text, out Folder);
			try
			{
				if (Documents)
				{
					Gram = ClassLectureDocuments.ReadingDocumentWithAttributeIdentification(Name, Folder);
					for (int i = 0; i < Gram.Length; i++)
						Gram[i] = new string[] { Gram[i][0], Gram[i][1], "", "", "", "", "", i.ToString() };
					// Only the deletion branch uses MaxDepth, which is read from the reader's
					// static field right after the read so it describes this file.
					MaxDepth = ClassLectureDocuments.MaxDepth;
				}
				else
				{
					Gram = ClassDTD.ReadingDTDDocument_ForDTDComparison(Name, Folder);
					MaxDepth = ClassDTD.MaxNodeDepth;
				}
			}
			catch (Exception)
			{
				// Any failure of either reader is logged to the list with no dialog, and nothing
				// is written or counted.
				listBox1.Items.Add(textBox1.Text + " cannot be read");
				return;
			}
			double Percentage = Convert.ToDouble(textBox4.Text);
			if (Percentage < 0 || Percentage > 100)
			{
				MessageBox.Show(this, "Percentage must be in the [0, 100] interval", "Parameter Data Entry Error", MessageBoxButtons.OK);
				return;
			}
			// The combo box is editable, so the dispatch goes by its text: Substring(13) of "Label
			// Update Up" is "Up", Substring(9) of "Deletion by Depth" is "by Depth", and any other
			// text reaches the deletion branch.
			if (comboBox1.Text.StartsWith("Label Update"))
				Gram = ClassGrammarModification.Modif_UpdateLabel(Gram, Percentage, comboBox1.Text.Substring(13));
			else if (comboBox1.Text == "Insertion")
				Gram = ClassGrammarModification.Modif_Insertion(Gram, Percentage);
			else
				Gram = ClassGrammarModification.Modif_Deletion(Gram, MaxDepth, comboBox1.Text.Substring(9), Percentage);
			// Counting up before the name is built makes the first file _1, and the count is never
			// reset, so with the default folder and set name the third successful Apply writes
			// DTDFolder\Modified_3.dtd.
			countFiles++;
			// CreateDirectory adds the folder when it is absent and does nothing when it exists;
			// the default DTDFolder is relative to the current directory.
			Directory.CreateDirectory(textBox2.Text);
			string FileName = textBox2.Text + "\\" + textBox3.Text + "_" + countFiles + (Documents ? ".xml" : ".dtd");
			if (Documents)
				Form4.WriteDocument(Gram, FileName);
			else
				Form8.WriteDTD(Gram, FileName);
			// Gram.Length counts the rows after the modification.
			listBox1.Items.Add(FileName + " : " + comboBox1.Text + " of " + textBox4.Text + " %, " + Gram.Length + " nodes");
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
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
