/*
 * Compares one XML document with one DTD grammar. button4_Click splits both paths with FileName,
 * loads each through Read, and only when both loads succeed passes the rows to
 * ClassEditDistance.EditDistance_DTD_XML, which fills listBox1 with its script; the handler then
 * appends the rounded distance and similarity. Read and FileName are internal static so other
 * forms can share them. Read reports the caught read errors in a message box and returns null, so
 * any caller must test for null, and FileName yields the folder and name that Read takes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
namespace XMLSimilarity
{
	/// <summary>
	/// One to one comparison of an XML document with a DTD grammar: Compute lists the edit script
	/// of EditDistance_DTD_XML, then the distance and the similarity 1/(1+d).
	/// </summary>
	public class Form5 : System.Windows.Forms.Form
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
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog2;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.ComponentModel.IContainer components;

		public Form5()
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
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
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
			this.label8.Text = "Doc/Gram Comparison : One to One Comparisons";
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
			this.label1.Text = "DTD Grammar";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(128, 48);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(384, 20);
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
			this.label2.Size = new System.Drawing.Size(104, 20);
			this.label2.TabIndex = 4;
			this.label2.Text = "XML Document";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(128, 80);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(384, 20);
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
			// button4
			// 
			this.button4.BackColor = System.Drawing.Color.SteelBlue;
			this.button4.Font = new System.Drawing.Font("Sylfaen", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button4.Location = new System.Drawing.Point(183, 116);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(258, 40);
			this.button4.TabIndex = 7;
			this.button4.Text = "Compute Similarity";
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
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "DTD grammars (*.dtd)|*.dtd|All files (*.*)|*.*";
			// 
			// openFileDialog2
			// 
			this.openFileDialog2.Filter = "XML documents (*.xml;*.txt)|*.xml;*.txt|All files (*.*)|*.*";
			// 
			// Form5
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
			this.Name = "Form5";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XS3 - XML Document / DTD Grammar One to One Comparison";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region button1_Click / button2_Click						(Form5)
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				textBox1.Text = openFileDialog1.FileName;
			}
			// Focus returns to the title label whether or not a file was chosen.
			this.label8.Focus();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog2.ShowDialog() == DialogResult.OK)
			{
				textBox2.Text = openFileDialog2.FileName;
			}
			this.label8.Focus();
		}
		#endregion

		#region Read												(Form5)
		/// <summary>
		/// Reads the grammar (IsDTD) or the XML document Name of Folder into the rows that
		/// EditDistance_DTD_XML compares. A read error is shown as Form10 and Form3 show it, and
		/// gives null. Form7 reads its folders with it too.
		/// </summary>
		internal static string[][] Read(Form Owner, string Folder, string Name, bool IsDTD)
		{
			string message, caption;
			try
			{
				// Grammars here go through the document-comparison reader of ClassDTD, not the one
				// Form4 calls.
				if (IsDTD) return ClassDTD.ReadingDTDDocument_ForDocComparison(Name, Folder);
				return ClassLectureDocuments.ReadingDocument(Name, Folder);
			}
			catch (ClassDetailedException CDE)
			{
				message = "DTD grammar ' " + Name + "' is not well formed: '" + CDE.ExceptionMessage + "'";
				caption = "DTD Error";
			}
			catch (ClassException ex)
			{
				// A FileExists of 0 gets the not-well-formed message; any other value gets the
				// wrong-extension message.
				if (ex.FileExists == 0)
				{
					message = "XML-based document ' " + Name + " ' is not well formed";
				}
				else
				{
					message = "The file entitled ' " + Name + " ' is not an XML document (not of '.xml' or '.txt' extention)";
				}
				caption = "XML Data Entry Error";
			}
			// Only the two caught exception types reach this box; any other exception propagates
			// to the caller.
			MessageBox.Show(Owner, message, caption, MessageBoxButtons.OK);
			return null;
		}

		/// <summary>
		/// The file name of path less its 4-character extension, and its folder.
		/// </summary>
		internal static string FileName(string path, out string folder)
		{
			// Both separators are accepted. For C:\data\a.xml the folder is C:\data\ with its
			// separator kept and the name is a; for a bare a.xml the folder is "." and the name a.
			int slash = path.LastIndexOfAny(new char[] {'\\', '/'});
			folder = slash >= 0 ? path.Substring(0, slash + 1) : ".";
			string name = path.Substring(slash + 1);
			// A name of four characters or fewer, such as abcd, is returned whole.
			return name.Length > 4 ? name.Substring(0, name.Length - 4) : name;
		}
		#endregion

		#region button4_Click                                       (Form5)
		/// <summary>
		/// Reads the grammar and the document, lists the edit script, then the distance and the
		/// similarity 1/(1+d) as Form3 prints them.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			listBox1.Items.Clear();
			string DTDFolder, XMLFolder;
			// Surrounding spaces are trimmed before splitting.
			string DTDName = FileName(textBox1.Text.Trim(), out DTDFolder);
			string XMLName = FileName(textBox2.Text.Trim(), out XMLFolder);
			// Both files are read before the null test, so a bad grammar and a bad document each
			// show their own message.
			string[][] DTD = Read(this, DTDFolder, DTDName, true);
			string[][] Document = Read(this, XMLFolder, XMLName, false);
			if (DTD == null || Document == null) return;

			// The distance is rounded to six places before the similarity uses it: d = 3 gives 1/4
			// = 0.25, d = 0 gives 1.
			double Distance = Math.Round(ClassEditDistance.EditDistance_DTD_XML(DTD, Document, false, listBox1), 6);
			// Semantics			                                    S(a,b)   = 1 / (1 + d(a, b))
			double Similarity = Math.Round(1 / (1 + Distance), 6);
			listBox1.Items.Add("");
			// The similarity is padded to ten characters so the distance part lines up from one
			// result to the next.
			listBox1.Items.Add("    Sim(' " + DTDName + "', ' " + XMLName + "') = " + Similarity.ToString().PadRight(10,' ') + "  -- Distance value = " + Distance);
			this.label8.Focus();
		}
		#endregion

		#region menuItem2_Click / menuItem3_Click					(Form5)
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// Revert to main menu
			MainMenu Menu = new MainMenu();
			// The new main menu is shown before this form closes.
			Menu.Show();
			Close();
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// Ends the process with exit code 0.
			System.Environment.Exit(0);
		}
		#endregion
	}
}
