/*
 * Classify Documents reads every grammar through Form5.Read, then reads each document in turn. It
 * scores each document against each grammar with ClassEditDistance.EditDistance_DTD_XML and lists
 * the grammars with the documents they won. Each completed run copies the list box into a new
 * numbered file under LogFiles. The run counter is the only state that the classify and leave
 * handlers share, and it decides whether leaving first asks to clear that folder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
namespace XMLSimilarity
{
	/// <summary>
	/// Classifies a folder of XML documents by a folder of DTD grammars: Compute compares every
	/// document with every grammar (EditDistance_DTD_XML) and lists each grammar with the documents
	/// most similar to it.
	/// </summary>
	public class Form7 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		/// <summary>
		/// Number of Compute runs. It numbers each run's log file, and when non-zero, leaving the
		/// form asks before deleting the log files.
		/// </summary>
		private int countTests = 0;
		private System.ComponentModel.IContainer components;

		public Form7()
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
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
			this.label8.Text = "Doc/Gram Comparison : XML Documents Classification";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label1.Location = new System.Drawing.Point(24, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "DTD Directory";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(128, 48);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(384, 20);
			this.textBox1.TabIndex = 2;
			this.textBox1.Text = "DTDFolder";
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
			this.label2.Size = new System.Drawing.Size(104, 20);
			this.label2.TabIndex = 4;
			this.label2.Text = "XML Directory";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(128, 80);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(384, 20);
			this.textBox2.TabIndex = 5;
			this.textBox2.Text = "XMLFolder";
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
			// button4
			// 
			this.button4.BackColor = System.Drawing.Color.SteelBlue;
			this.button4.Font = new System.Drawing.Font("Sylfaen", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button4.Location = new System.Drawing.Point(183, 116);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(258, 40);
			this.button4.TabIndex = 7;
			this.button4.Text = "Classify Documents";
			this.button4.UseVisualStyleBackColor = false;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// listBox1
			// 
			this.listBox1.HorizontalScrollbar = true;
			this.listBox1.Location = new System.Drawing.Point(24, 168);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(576, 316);
			this.listBox1.TabIndex = 8;
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.ShowNewFolderButton = false;
			// 
			// Form7
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 500);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label8);
			this.Menu = this.mainMenu1;
			this.Name = "Form7";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XS3 - XML Documents Classification by DTD Grammars";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region button1_Click / button2_Click						(Form7)
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				textBox1.Text = folderBrowserDialog1.SelectedPath;
			}
			this.label8.Focus();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				textBox2.Text = folderBrowserDialog1.SelectedPath;
			}
			this.label8.Focus();
		}
		#endregion

		#region button4_Click                                       (Form7)
		/// <summary>
		/// Reads every grammar and every document (names less their 4-character extension, as in
		/// Form3), gives each document to the grammar of highest similarity 1/(1+d), the first one
		/// on a tie, and lists each grammar with its documents. The list is saved as the run's
		/// numbered log file, as Form3 does.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			string DTDPath = textBox1.Text.Trim();
			string XMLPath = textBox2.Text.Trim();
			// A bad path stops here, before the list is cleared or the counter is raised.
			if (!Directory.Exists(DTDPath) || !Directory.Exists(XMLPath))
			{
				MessageBox.Show(this, "The specified directory does not exist", "Data Entry Error", MessageBoxButtons.OK);
				return;
			}
			// Every file is taken whatever its extension; the order GetFiles returns fixes the
			// grammar indices, and so decides which grammar wins a tie.
			FileInfo[] DTDFiles = new DirectoryInfo(DTDPath).GetFiles();
			FileInfo[] XMLFiles = new DirectoryInfo(XMLPath).GetFiles();
			string[][][] DTDs = new string[DTDFiles.Length][][];
			for (int i = 0; i < DTDFiles.Length; i++)
			{
				// File names must end in a 4-character extension such as .dtd, which is cut off
				// here; a null result ends the run with the old list still shown and nothing
				// logged.
				DTDs[i] = Form5.Read(this, DTDPath, DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.Length - 4), true);
				if (DTDs[i] == null) return;
			}
			int[] Grammar = new int[XMLFiles.Length];
			double[] Similarity = new double[XMLFiles.Length];
			for (int j = 0; j < XMLFiles.Length; j++)
			{
				string[][] Document = Form5.Read(this, XMLPath, XMLFiles[j].Name.Substring(0, XMLFiles[j].Name.Length - 4), false);
				if (Document == null) return;
				// Starts below any score from a non-negative distance, so the first grammar
				// replaces it; with no grammars the document is listed under none.
				Similarity[j] = -1;
				for (int i = 0; i < DTDs.Length; i++)
				{
					// Semantics			                                    S(a,b)   = 1 / (1 + d(a, b))
					double Sim = Math.Round(1 / (1 + ClassEditDistance.EditDistance_DTD_XML(DTDs[i], Document, false)), 6);
					if (Sim > Similarity[j])
					{
						Similarity[j] = Sim;
						Grammar[j] = i;
					}
				}
			}

			listBox1.Items.Clear();
			listBox1.Items.Add("Classification of the XML documents of ' " + XMLPath + "' by the DTD grammars of ' " + DTDPath + "' :");
			// A grammar that won no document still gets its heading.
			for (int i = 0; i < DTDFiles.Length; i++)
			{
				string Name = DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.Length - 4);
				listBox1.Items.Add("");
				listBox1.Items.Add("  DTD grammar ' " + Name + "' :");
				for (int j = 0; j < XMLFiles.Length; j++)
					if (Grammar[j] == i)
						listBox1.Items.Add("    Sim(' " + Name + "', ' " + XMLFiles[j].Name.Substring(0, XMLFiles[j].Name.Length - 4) + "') = " + Similarity[j]);
			}

			// write the log file
			countTests = countTests + 1;
			// Raising the counter first makes the first run write testLog1.txt; File.Create needs
			// LogFiles under the working directory and replaces an existing file, so a new session
			// overwrites earlier logs of the same number.
			StreamWriter myStreamWriter = new StreamWriter(File.Create(@".\LogFiles\testLog" + countTests + ".txt"));
			foreach (object Elt in listBox1.Items)
			{
				// The cast holds because only strings were added to the list.
				myStreamWriter.WriteLine((string) Elt);
			}
			myStreamWriter.Close();
			this.label8.Focus();
		}
		#endregion

		#region menuItem2_Click / menuItem3_Click					(Form7)
		/// <summary>
		/// After a run, asks before deleting the log files, as Form3 does; Cancel keeps this form
		/// open.
		/// </summary>
		private bool LeaveAllowed()
		{
			// Before any run this session, leaving neither prompts nor deletes.
			if (countTests == 0) return true;
			string title = "Directory Deletion" ;
			string message = "Please advise that all logFiles will be deleted";
			DialogResult result = MessageBox.Show(this, message, title, MessageBoxButtons.OKCancel);
			if (result != DialogResult.OK) return false;
			DirectoryInfo logFiles = new DirectoryInfo(@".\LogFiles");
			// OK removes every file in LogFiles, including earlier sessions' logs and any other
			// file kept there.
			foreach (FileInfo File in logFiles.GetFiles()) File.Delete();
			return true;
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// Revert to main menu
			if (LeaveAllowed())
			{
				MainMenu Menu = new MainMenu();
				// A new menu form is created on each return.
				Menu.Show();
				Close();
			}
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// Environment.Exit ends the whole process at once.
			if (LeaveAllowed()) System.Environment.Exit(0);
		}
		#endregion
	}
}
