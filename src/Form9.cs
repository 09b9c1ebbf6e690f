/*
 * Windows Forms screen that compares two DTD grammars at a time. Each Browse button fills in a
 * path, and Compute Similarity reads both files with the reader of the chosen algorithm and shows
 * them as trees. It then runs that one algorithm, which writes its mappings into the list box, and
 * adds the similarity line and the run time before saving the whole list to a numbered log file.
 * Algorithm settings come from Form10's static fields, except for Relaxation Labelling, which
 * parses its own inputs from panel1. countTests links the runs to the exit menus, which offer to
 * delete the log folder.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace XMLSimilarity
{
	/// <summary>
	/// One to one comparison and matching of two DTD grammars: the similarity and the mappings of
	/// TCY, SDS, XClust or COMA (with Form10's parameters), or the matches of Relaxation Labelling.
	/// </summary>
	public class Form9 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label14;
		/// <summary>
		/// Holds the path of DTD 1, which is read and shown in treeView1; textBox1 holds DTD 2 for
		/// treeView2.
		/// </summary>
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox comboBox6;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ComboBox comboBox7;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// textBox2, textBox5 and textBox6 are the three compatibility coefficients, textBox7 the
		/// threshold, textBox8 to textBox12 the five similarity weights and textBox13 the iteration
		/// count; all sit in panel1 and are parsed only for Relaxation Labelling.
		/// </summary>
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox7;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox8;
		private System.Windows.Forms.TextBox textBox9;
		private System.Windows.Forms.TextBox textBox10;
		private System.Windows.Forms.TextBox textBox11;
		private System.Windows.Forms.TextBox textBox12;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox13;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.TreeView treeView2;
		/// <summary>
		/// Collects every output line of a run and becomes that run's log file, so each item must
		/// be a string.
		/// </summary>
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label label13;
		/// <summary>
		/// Shows the elapsed seconds of the last run.
		/// </summary>
		private System.Windows.Forms.TextBox textBox3;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Number of Compute Similarity runs; it numbers each run's log file, and when non-zero,
		/// leaving the form asks before deleting the log files.
		/// </summary>
		private int countTests = 0;
		/// <summary>
		/// 2 means no restriction and 0 the 1:1 local and global constraint (comboBox7); only TCY
		/// receives it.
		/// </summary>
		private int MappingCardinalityParam = 2;

		public Form9()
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
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.label8 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.button5 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.label12 = new System.Windows.Forms.Label();
			this.comboBox6 = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.comboBox7 = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox7 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox8 = new System.Windows.Forms.TextBox();
			this.textBox9 = new System.Windows.Forms.TextBox();
			this.textBox10 = new System.Windows.Forms.TextBox();
			this.textBox11 = new System.Windows.Forms.TextBox();
			this.textBox12 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox13 = new System.Windows.Forms.TextBox();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.treeView2 = new System.Windows.Forms.TreeView();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.button6 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.label13 = new System.Windows.Forms.Label();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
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
			this.label8.ForeColor = System.Drawing.Color.Brown;
			this.label8.Location = new System.Drawing.Point(96, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(424, 48);
			this.label8.TabIndex = 0;
			this.label8.Text = "Comparing XML Grammars : One to One Comparison and Matching";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.ForeColor = System.Drawing.Color.Brown;
			this.label14.Location = new System.Drawing.Point(32, 80);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(64, 23);
			this.label14.TabIndex = 1;
			this.label14.Text = "DTD 1";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(98, 80);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(366, 20);
			this.textBox4.TabIndex = 2;
			// 
			// button5
			// 
			this.button5.BackColor = System.Drawing.Color.Sienna;
			this.button5.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button5.Location = new System.Drawing.Point(467, 79);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(75, 22);
			this.button5.TabIndex = 3;
			this.button5.Text = "Browse";
			this.button5.UseVisualStyleBackColor = false;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Brown;
			this.label1.Location = new System.Drawing.Point(32, 108);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 23);
			this.label1.TabIndex = 4;
			this.label1.Text = "DTD 2";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(98, 108);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(366, 20);
			this.textBox1.TabIndex = 5;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.Sienna;
			this.button1.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button1.Location = new System.Drawing.Point(467, 107);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 22);
			this.button1.TabIndex = 6;
			this.button1.Text = "Browse";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "DTD grammars (*.dtd)|*.dtd|All files (*.*)|*.*";
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.ForeColor = System.Drawing.Color.Brown;
			this.label12.Location = new System.Drawing.Point(40, 140);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(72, 20);
			this.label12.TabIndex = 7;
			this.label12.Text = "Algorithm";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBox6
			// 
			this.comboBox6.Items.AddRange(new object[] {
														   "TCY - DTD Comparison",
														   "SDS",
														   "XClust",
														   "COMA",
														   "Relaxation Labelling"});
			this.comboBox6.Location = new System.Drawing.Point(120, 140);
			this.comboBox6.Name = "comboBox6";
			this.comboBox6.Size = new System.Drawing.Size(168, 21);
			this.comboBox6.TabIndex = 8;
			this.comboBox6.Text = "TCY - DTD Comparison";
			this.comboBox6.SelectedIndexChanged += new System.EventHandler(this.comboBox6_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.ForeColor = System.Drawing.Color.Brown;
			this.label15.Location = new System.Drawing.Point(441, 140);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(155, 20);
			this.label15.TabIndex = 10;
			this.label15.Text = "Mappings (Accuracy)";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBox7
			// 
			this.comboBox7.Items.AddRange(new object[] {
														   "No Restrictions",
														   "1:1 local & global"});
			this.comboBox7.Location = new System.Drawing.Point(304, 140);
			this.comboBox7.Name = "comboBox7";
			this.comboBox7.Size = new System.Drawing.Size(136, 21);
			this.comboBox7.TabIndex = 9;
			this.comboBox7.Text = "No Restrictions";
			this.comboBox7.SelectedIndexChanged += new System.EventHandler(this.comboBox7_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.textBox2);
			this.panel1.Controls.Add(this.textBox5);
			this.panel1.Controls.Add(this.textBox6);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.textBox7);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.textBox8);
			this.panel1.Controls.Add(this.textBox9);
			this.panel1.Controls.Add(this.textBox10);
			this.panel1.Controls.Add(this.textBox11);
			this.panel1.Controls.Add(this.textBox12);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.textBox13);
			this.panel1.Location = new System.Drawing.Point(22, 168);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(576, 52);
			this.panel1.TabIndex = 11;
			this.panel1.Visible = false;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.Brown;
			this.label2.Location = new System.Drawing.Point(8, 2);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(176, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "Compatibility coefficients";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(186, 2);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(40, 20);
			this.textBox2.TabIndex = 1;
			this.textBox2.Text = "1";
			// 
			// textBox5
			// 
			this.textBox5.Location = new System.Drawing.Point(234, 2);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(40, 20);
			this.textBox5.TabIndex = 2;
			this.textBox5.Text = "0.5";
			// 
			// textBox6
			// 
			this.textBox6.Location = new System.Drawing.Point(282, 2);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(40, 20);
			this.textBox6.TabIndex = 3;
			this.textBox6.Text = "0";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.Brown;
			this.label3.Location = new System.Drawing.Point(434, 2);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "Threshold";
			// 
			// textBox7
			// 
			this.textBox7.Location = new System.Drawing.Point(522, 2);
			this.textBox7.Name = "textBox7";
			this.textBox7.Size = new System.Drawing.Size(40, 20);
			this.textBox7.TabIndex = 5;
			this.textBox7.Text = "0.01";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ForeColor = System.Drawing.Color.Brown;
			this.label4.Location = new System.Drawing.Point(8, 28);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 20);
			this.label4.TabIndex = 6;
			this.label4.Text = "Similarity weights";
			// 
			// textBox8
			// 
			this.textBox8.Location = new System.Drawing.Point(186, 28);
			this.textBox8.Name = "textBox8";
			this.textBox8.Size = new System.Drawing.Size(40, 20);
			this.textBox8.TabIndex = 7;
			this.textBox8.Text = "0.2";
			// 
			// textBox9
			// 
			this.textBox9.Location = new System.Drawing.Point(234, 28);
			this.textBox9.Name = "textBox9";
			this.textBox9.Size = new System.Drawing.Size(40, 20);
			this.textBox9.TabIndex = 8;
			this.textBox9.Text = "0.2";
			// 
			// textBox10
			// 
			this.textBox10.Location = new System.Drawing.Point(282, 28);
			this.textBox10.Name = "textBox10";
			this.textBox10.Size = new System.Drawing.Size(40, 20);
			this.textBox10.TabIndex = 9;
			this.textBox10.Text = "0.2";
			// 
			// textBox11
			// 
			this.textBox11.Location = new System.Drawing.Point(330, 28);
			this.textBox11.Name = "textBox11";
			this.textBox11.Size = new System.Drawing.Size(40, 20);
			this.textBox11.TabIndex = 10;
			this.textBox11.Text = "0.2";
			// 
			// textBox12
			// 
			this.textBox12.Location = new System.Drawing.Point(378, 28);
			this.textBox12.Name = "textBox12";
			this.textBox12.Size = new System.Drawing.Size(40, 20);
			this.textBox12.TabIndex = 11;
			this.textBox12.Text = "0.2";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.ForeColor = System.Drawing.Color.Brown;
			this.label5.Location = new System.Drawing.Point(434, 28);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 20);
			this.label5.TabIndex = 12;
			this.label5.Text = "Iterations";
			// 
			// textBox13
			// 
			this.textBox13.Location = new System.Drawing.Point(522, 28);
			this.textBox13.Name = "textBox13";
			this.textBox13.Size = new System.Drawing.Size(40, 20);
			this.textBox13.TabIndex = 13;
			this.textBox13.Text = "10";
			// 
			// treeView1
			// 
			this.treeView1.Location = new System.Drawing.Point(22, 228);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(284, 180);
			this.treeView1.TabIndex = 12;
			// 
			// treeView2
			// 
			this.treeView2.Location = new System.Drawing.Point(314, 228);
			this.treeView2.Name = "treeView2";
			this.treeView2.Size = new System.Drawing.Size(284, 180);
			this.treeView2.TabIndex = 13;
			// 
			// listBox1
			// 
			this.listBox1.HorizontalScrollbar = true;
			this.listBox1.Location = new System.Drawing.Point(22, 416);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(576, 186);
			this.listBox1.TabIndex = 14;
			// 
			// button6
			// 
			this.button6.BackColor = System.Drawing.Color.Sienna;
			this.button6.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button6.Location = new System.Drawing.Point(96, 613);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(88, 40);
			this.button6.TabIndex = 15;
			this.button6.Text = "Matcher parameters";
			this.button6.UseVisualStyleBackColor = false;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// button4
			// 
			this.button4.BackColor = System.Drawing.Color.Sienna;
			this.button4.Font = new System.Drawing.Font("Sylfaen", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button4.Location = new System.Drawing.Point(192, 613);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(258, 40);
			this.button4.TabIndex = 16;
			this.button4.Text = "Compute Similarity";
			this.button4.UseVisualStyleBackColor = false;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.ForeColor = System.Drawing.Color.Brown;
			this.label13.Location = new System.Drawing.Point(222, 665);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(56, 20);
			this.label13.TabIndex = 17;
			this.label13.Text = "Time (s)";
			// 
			// textBox3
			// 
			this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox3.Location = new System.Drawing.Point(282, 665);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(104, 20);
			this.textBox3.TabIndex = 18;
			// 
			// Form9
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 700);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button6);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.treeView2);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.comboBox7);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.comboBox6);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.textBox4);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label8);
			this.Menu = this.mainMenu1;
			this.Name = "Form9";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XS3 - XML Grammar One to One Comparison and Matching";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void button5_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				textBox4.Text = openFileDialog1.FileName;
			}
			label8.Focus();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				textBox1.Text = openFileDialog1.FileName;
			}
			label8.Focus();
		}

		/// <summary>
		/// Shows the inputs of the chosen algorithm: the mapping cardinality for TCY, Form10's
		/// parameter forms for TCY, SDS, XClust and COMA, and its own inputs for Relaxation Labelling.
		/// </summary>
		private void comboBox6_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The designer only sets comboBox6's Text, so this does not run until the user picks
			// an item; until then comboBox7 and button6 show and panel1 stays hidden.
			comboBox7.Visible = comboBox6.SelectedItem.ToString() == "TCY - DTD Comparison";
			label15.Visible = comboBox7.Visible;
			panel1.Visible = comboBox6.SelectedItem.ToString() == "Relaxation Labelling";
			button6.Visible = !panel1.Visible;
		}

		private void comboBox7_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Any text other than "No Restrictions" selects the 1:1 constraint, value 0.
			if (comboBox7.Text == "No Restrictions")
			{
				MappingCardinalityParam = 2;
			}
			else
			{
				MappingCardinalityParam = 0;
			}
		}

		/// <summary>
		/// The parameter forms are shown modeless and edit Form10's statics, read when Compute runs.
		/// </summary>
		private void button6_Click(object sender, System.EventArgs e)
		{
			// TCY and SDS both fall through to FormMatcherParameters, and each click opens a new
			// instance of the chosen form.
			if (comboBox6.Text == "COMA")
			{
				FormParametersCOMA ParamCOMA = new FormParametersCOMA();
				ParamCOMA.Show();
			}
			else if (comboBox6.Text == "XClust")
			{
				FormXClustWeights ParamXclust = new FormXClustWeights();
				ParamXclust.Show();
			}
			else
			{
				FormMatcherParameters parame = new FormMatcherParameters();
				parame.Show();
			}
		}

		/// <summary>
		/// Reads a grammar with the reader of the chosen algorithm, as Form10's upload does; a
		/// failure is shown and gives null.
		/// </summary>
		private string[][] ReadingDTD(FileInfo DTDFile)
		{
			// The readers take the name less its four-character extension, and the folder.
			string FileName = DTDFile.Name.Substring(0, DTDFile.Name.Length - 4);
			// Substring and directory errors happen before this try and are not caught here; only
			// ClassDetailedException is turned into a message.
			try
			{
				if (comboBox6.Text == "COMA")
				{
					return ClassAlgorithmCOMA.ReadingDTDDocument_ForDTDComparison_COMA(FileName, DTDFile.DirectoryName);
				}
				else if (comboBox6.Text == "XClust")
				{
					return ClassAlgorithmXClust.ReadingDTDDocument_ForDTDComparison_XClust(FileName, DTDFile.DirectoryName);
				}
				else if (comboBox6.Text == "Relaxation Labelling")
				{
					return ClassAlgorithmRelaxationLabelling.ReadingDTDDocument_ForDTDComparison_RelaxationLabelling(FileName, DTDFile.DirectoryName);
				}
				else
				{
					// TCY and SDS share this reader.
					return ClassDTD.ReadingDTDDocument_ForDTDComparison(FileName, DTDFile.DirectoryName);
				}
			}
			catch (ClassDetailedException CDE)
			{
				string ExceptionMsg1 = CDE.Message;
				string strTitle = "Error";
				// Type 2 gets a well-formedness message naming the file; any other type shows the
				// exception's own Message under the title "Error".
				if (CDE.type == 2)
				{
					ExceptionMsg1 = "DTD grammar ' "+ FileName + "' is not well formed: '"+CDE.ExceptionMessage+"'";
					strTitle = "DTD Error";
				}
				MessageBox.Show(this, ExceptionMsg1, strTitle, MessageBoxButtons.OK);
				return null;
			}
		}

		/// <summary>
		/// Reads both grammars, shows them in the tree views and lists the chosen algorithm's
		/// mappings, then the similarity as Form10 prints it (Relaxation Labelling gives matches
		/// only). The list box is written to .\LogFiles\testLog<N>.txt.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			// Both trimmed paths must name existing files before anything else runs.
			if (!File.Exists(textBox4.Text.Trim()) || !File.Exists(textBox1.Text.Trim()))
			{
				MessageBox.Show(this, "The specified file does not exist", "DTD Data Entry Error", MessageBoxButtons.OK);
				return;
			}
			double[] Coefficients = new double[3];
			double[] Weights = new double[5];
			double Threshold = 0;
			int MaxIteration = 0;
			// Parsing happens only for Relaxation Labelling, and any bad value stops the run
			// before either file is read; Convert uses the current culture, so the decimal
			// separator in "0.5" must match it.
			if (comboBox6.Text == "Relaxation Labelling")
			{
				try
				{
					Coefficients[0] = Convert.ToDouble(textBox2.Text.Trim());
					Coefficients[1] = Convert.ToDouble(textBox5.Text.Trim());
					Coefficients[2] = Convert.ToDouble(textBox6.Text.Trim());
					Threshold = Convert.ToDouble(textBox7.Text.Trim());
					Weights[0] = Convert.ToDouble(textBox8.Text.Trim());
					Weights[1] = Convert.ToDouble(textBox9.Text.Trim());
					Weights[2] = Convert.ToDouble(textBox10.Text.Trim());
					Weights[3] = Convert.ToDouble(textBox11.Text.Trim());
					Weights[4] = Convert.ToDouble(textBox12.Text.Trim());
					MaxIteration = Convert.ToInt32(textBox13.Text.Trim());
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, "Parameter Data Entry Error", MessageBoxButtons.OK);
					return;
				}
			}
			FileInfo DTDFile1 = new FileInfo(textBox4.Text.Trim());
			FileInfo DTDFile2 = new FileInfo(textBox1.Text.Trim());
			// The second file is read even when the first fails, so two error boxes can appear for
			// one click.
			string[][] DTD1 = ReadingDTD(DTDFile1);
			string[][] DTD2 = ReadingDTD(DTDFile2);
			if (DTD1 == null || DTD2 == null)
			{
				return;
			}

			// The counter grows only after both grammars are read, so failed reads use no log
			// number.
			button4.Enabled = false;
			textBox3.Text = "";
			countTests++;
			// Timing starts after reading, so it covers tree building, the algorithm and the
			// listing; ticks are 100 ns, and 25,000,000 ticks print as 2.5 seconds.
			long IniTicks = System.DateTime.Now.Ticks;
			// The trees are built first: Relaxation Labelling rewrites column 4 of the rows.
			treeView1.Nodes.Clear();
			treeView2.Nodes.Clear();
			ClassAlgorithmRelaxationLabelling.BuildDTDTree(DTD1, treeView1);
			ClassAlgorithmRelaxationLabelling.BuildDTDTree(DTD2, treeView2);
			listBox1.Items.Clear();

			// As in Form10, a similarity s is turned into the distance d = (1 - s) / s and printed
			// as 1 / (1 + d); TCY returns the distance itself.
			double Distance = 0;
			if (comboBox6.Text == "COMA")
			{
				double CoefSim2 = Math.Round(ClassAlgorithmCOMA.COMAComparisonApproach(DTD1, DTD2, Form10.COMAAggregationStrategy, Form10.COMANameAggregationStrategy, Form10.COMANameCombinationStrategy, Form10.COMANameTypeAggregationStrategy, Form10.COMAMappingDirection, Form10.COMACombinationStrategy, Form10.COMANamePathCombinationStrategy, Form10.COMALeavesCombinationStrategy, Form10.COMAChildrenCombinationStrategy, Form10.COMAWeights, Form10.COMANameWeights, Form10.COMANameTypeWeights, Form10.COMANGramTokenSize, listBox1), 6);
				// Example: s = 0.8 gives d = 0.25 and a printed similarity of 1 / 1.25 = 0.8; s =
				// 0 gives d = +Infinity and a printed 0.
				Distance = Math.Round((1 - CoefSim2) / CoefSim2, 6);
			}
			else if (comboBox6.Text == "XClust")
			{
				double CoefSim1 = Math.Round(ClassAlgorithmXClust.XClustDTDComparisonAlgorithm(DTD1, DTD2, Form10.XClustThreshold, Form10.XClustWeights, listBox1), 6);
				Distance = Math.Round((1 - CoefSim1) / CoefSim1, 6);
			}
			else if (comboBox6.Text == "TCY - DTD Comparison")
			{
				// TCY returns a distance, so no conversion is needed, and only TCY receives
				// MappingCardinalityParam.
				Distance = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevelDTDComparison(DTD1, DTD2, Form10.MatcherParameters, MappingCardinalityParam, listBox1), 6);
			}
			else if (comboBox6.Text == "SDS")
			{
				// Unlike COMA and XClust, the SDS similarity is not rounded before conversion;
				// only the distance is.
				double CoefSim = ClassEditDistance.SDS(DTD1, 0, DTD2, 0, Form10.MatcherParameters, listBox1);
				Distance = Math.Round((1 - CoefSim) / CoefSim, 6);
			}
			else
			{
				// Distance stays 0 here, but the similarity line is not printed for this
				// algorithm.
				ClassAlgorithmRelaxationLabelling.RelaxationLabelling(DTD1, DTD2, Coefficients, Threshold, Weights, MaxIteration, listBox1);
			}

			// SDS clears the list box first, so the heading goes in afterwards.
			listBox1.Items.Insert(0, "Algorithm : " + comboBox6.Text);
			listBox1.Items.Insert(1, "");
			listBox1.Items.Add("");
			// The name part drops the last four characters, as ReadingDTD does; PadRight(10) keeps
			// the TCY distance text aligned.
			string Similarity = "    Sim(' " + DTDFile1.Name.Substring(0, DTDFile1.Name.Length - 4) + "', ' " + DTDFile2.Name.Substring(0, DTDFile2.Name.Length - 4) + "') = " + Math.Round(1 / (1 + Distance), 6).ToString().PadRight(10, ' ');
			if (comboBox6.Text == "TCY - DTD Comparison")
			{
				listBox1.Items.Add(Similarity + "  -- Distance value = " + Distance);
			}
			else if (comboBox6.Text == "Relaxation Labelling")
			{
				listBox1.Items.Add("Number of iterations = " + ClassAlgorithmRelaxationLabelling.Iteration);
			}
			else
			{
				listBox1.Items.Add(Similarity);
			}

			long EndTicks = System.DateTime.Now.Ticks;
			double Executiontime = System.Convert.ToDouble((EndTicks - IniTicks))/10000000;
			textBox3.Text = Executiontime.ToString();
			listBox1.Items.Add("");
			listBox1.Items.Add("Execution time (in seconds) = " + Executiontime.ToString());
			// The path is relative to the working directory, and numbering restarts at 1 in each
			// session, so File.Create replaces an earlier session's log of the same number.
			string a = ".\\LogFiles\\testLog"+countTests+".txt";
			CreateF(a);

			button4.Enabled = true;
			label8.Focus();
		}

		/// <summary>
		/// Writes every list box item to a new file at Chemin; the folder must exist.
		/// </summary>
		private void CreateF(String Chemin)
		{
			// File.Create replaces an existing file, and the cast throws if any list item is not a
			// string.
			Stream fileX = File.Create(Chemin);
			StreamWriter sw = new StreamWriter(fileX);
			foreach (Object o in listBox1.Items)
				sw.WriteLine((string) o);
			// Closing the writer also flushes and closes the file stream.
			sw.Close();
		}

		/// <summary>
		/// After any run, OK deletes the log files and opens the main menu, while Cancel keeps this
		/// form open.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// Without a run there is no prompt; OK deletes every file in .\LogFiles, including any
			// left there by other sessions.
			if (countTests != 0)
			{
				string strTitle = "Directory Deletion";
				string strMsg = "Please advise that all LogFiles will be deleted";
				MessageBoxButtons msgStyle = MessageBoxButtons.OKCancel;
				DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
				if (msgResult == DialogResult.OK)
				{
					DirectoryInfo d1 = new DirectoryInfo(".\\LogFiles");
					FileInfo[] TXTFilesUsed = d1.GetFiles();
					foreach (Object o in TXTFilesUsed)
						((FileInfo)o).Delete();

					MainMenu Menu1 = new MainMenu();
					Menu1.Show();
					Close();
				}
			}
			else
			{
				MainMenu Menu1 = new MainMenu();
				Menu1.Show();
				Close();
			}
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// Exit does the same: with no runs it ends the process at once, OK deletes the log
			// files and then exits, and Cancel keeps the application open.
			if (countTests != 0)
			{
				string strTitle = "Directory Deletion";
				string strMsg = "Please advise that all LogFiles will be deleted";
				MessageBoxButtons msgStyle = MessageBoxButtons.OKCancel;
				DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
				if (msgResult == DialogResult.OK)
				{
					DirectoryInfo d1 = new DirectoryInfo(".\\LogFiles");
					FileInfo[] TXTFilesUsed = d1.GetFiles();
					foreach (Object o in TXTFilesUsed)
						((FileInfo)o).Delete();

					System.Environment.Exit(0);
				}
			}
			else
			{
				System.Environment.Exit(0);
			}
		}
	}
}
