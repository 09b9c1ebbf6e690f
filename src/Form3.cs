/*
 * Loads every file in a chosen folder as a parsed XML document, then compares or clusters those
 * documents with edit-distance algorithms and lists the results in listBox1. The upload handler
 * fills XMLDocumentFiles in the order of the folder listing, and later steps index that list with
 * positions taken from a fresh listing of the same folder, so the two must stay aligned; the
 * user-cluster routines rename files and then reorder XMLDocumentFiles through MatchListing to
 * keep them so. The comparison-type combo sets Mode, which the compute handler uses to pick one of
 * five comparison or clustering paths, turning each distance d into a similarity 1 / (1 + d). Each
 * compute run writes listBox1 to a numbered log file. The menu handlers put renamed files back,
 * ask before deleting log files, and open another form.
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
	/// Summary description for Form3.
	/// </summary>
	public class Form3 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox1;
		/// <summary>
		/// Cost-model code passed to ClassEditDistance.EditDistance on the Chawathe path and on any
		/// algorithm text not matched by name. Load sets it to 0, and comboBox1 changes it.
		/// </summary>
		private int CostModel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.ComboBox comboBox2;
		private bool EDMapping;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBox4;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox comboBox5;
		private System.Windows.Forms.ComboBox comboBox6;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.ComboBox comboBox8;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.ComboBox comboBox3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.ComboBox comboBox9;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ListBox listBox2;
		/// <summary>
		/// Folders that the navigation handlers delete recursively once the user confirms. A
		/// non-empty list, like a non-zero countTests, makes leaving the form ask for that
		/// confirmation first.
		/// </summary>
		private ArrayList UserFolders = new ArrayList();
		/// <summary>
		/// Number of compute runs so far. It numbers each log file (testLog1.txt for the first
		/// run), and any value above 0 makes the navigation handlers ask before deleting log files.
		/// </summary>
		private int countTests = 0;
		private System.Windows.Forms.ComboBox comboBox7;
		/// <summary>
		/// Index, in folder listing order, of the document chosen for Mode 1. It is -1 until upload
		/// or comboBox2 sets it, and while it is -1 the compute handler skips every mode and only
		/// times and logs the run.
		/// </summary>
		private int ChosenDoc;
		/// <summary>
		/// Parsed documents as string[][] in folder listing order, cast back at each use. A file
		/// that fails to parse is stored as a 1x1 placeholder so that the indices still match the
		/// listing.
		/// </summary>
		private ArrayList XMLDocumentFiles = new ArrayList();
		/// <summary>
		/// Comparison path chosen in comboBox3, numbered 1 to 5 in the order of its items. Load
		/// sets 1.
		/// </summary>
		private int Mode;
		/// <summary>
		/// Per-file element count, filled during upload at the same index as XMLDocumentFiles, as
		/// are the three arrays below.
		/// </summary>
		private int[] NbElements;
		private int[] NbAttributs;
		private int[] MaxDepth;
		private double[] AveDepth;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// True while the files in the folder carry user-cluster name prefixes added by
		/// DefineUserClusters. Handlers that reload, browse or leave the form check it and call
		/// RestoreDTDClusters first.
		/// </summary>
		private bool UserDefinedClusters = false;
		/// <summary>
		/// Names of the user clusters in creation order (UserCluster0, UserCluster1, ...), kept
		/// parallel to UserClusters so that entry j names cluster j.
		/// </summary>
		private ArrayList UserClusterNames = new ArrayList();
		/// <summary>
		/// Finished user clusters. Each is an ArrayList of the set prefixes the user assigned to
		/// it.
		/// </summary>
		private ArrayList UserClusters = new ArrayList();
		/// <summary>
		/// Set prefixes added to the user cluster still being built. They are copied into
		/// UserClusters when New Cluster is pressed again or when the last set is added.
		/// </summary>
		private ArrayList UserCluster = new ArrayList();
		public Form3()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form3));
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.button4 = new System.Windows.Forms.Button();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.comboBox8 = new System.Windows.Forms.ComboBox();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.comboBox5 = new System.Windows.Forms.ComboBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBox4 = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.comboBox6 = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.button5 = new System.Windows.Forms.Button();
			this.label14 = new System.Windows.Forms.Label();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.comboBox9 = new System.Windows.Forms.ComboBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.label16 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.comboBox7 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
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
			this.comboBox1.Location = new System.Drawing.Point(560, 40);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(40, 21);
			this.comboBox1.TabIndex = 4;
			this.comboBox1.Text = "Intuitive Cost Model";
			this.comboBox1.Visible = false;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label2.Location = new System.Drawing.Point(208, 472);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.TabIndex = 9;
			this.label2.Text = "XML Document";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// button3
			// 
			this.button3.BackColor = System.Drawing.Color.SteelBlue;
			this.button3.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button3.Location = new System.Drawing.Point(216, 133);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(176, 32);
			this.button3.TabIndex = 14;
			this.button3.Text = "Upload XML Documents";
			this.button3.UseVisualStyleBackColor = false;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// listBox1
			// 
			this.listBox1.HorizontalScrollbar = true;
			this.listBox1.Location = new System.Drawing.Point(22, 173);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(576, 212);
			this.listBox1.TabIndex = 15;
			// 
			// button4
			// 
			this.button4.BackColor = System.Drawing.Color.SteelBlue;
			this.button4.Font = new System.Drawing.Font("Sylfaen", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button4.Location = new System.Drawing.Point(192, 613);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(258, 40);
			this.button4.TabIndex = 16;
			this.button4.Text = "Compute Similarity";
			this.button4.UseVisualStyleBackColor = false;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// comboBox2
			// 
			this.comboBox2.Location = new System.Drawing.Point(320, 472);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(121, 21);
			this.comboBox2.TabIndex = 17;
			this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			// 
			// comboBox8
			// 
			this.comboBox8.Location = new System.Drawing.Point(274, 473);
			this.comboBox8.Name = "comboBox8";
			this.comboBox8.Size = new System.Drawing.Size(56, 21);
			this.comboBox8.TabIndex = 12;
			this.comboBox8.Text = "Min";
			// 
			// textBox5
			// 
			this.textBox5.Location = new System.Drawing.Point(274, 496);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(56, 20);
			this.textBox5.TabIndex = 11;
			this.textBox5.Text = "1";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(536, 496);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(40, 20);
			this.textBox1.TabIndex = 9;
			this.textBox1.Text = "0.1";
			// 
			// comboBox5
			// 
			this.comboBox5.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBox5.Items.AddRange(new object[] {
														   "+",
														   "*"});
			this.comboBox5.Location = new System.Drawing.Point(456, 496);
			this.comboBox5.Name = "comboBox5";
			this.comboBox5.Size = new System.Drawing.Size(29, 21);
			this.comboBox5.TabIndex = 8;
			this.comboBox5.Text = "+";
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem4,
																					  this.menuItem8,
																					  this.menuItem13,
																					  this.menuItem7});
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
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem5,
																					  this.menuItem6});
			this.menuItem4.Text = "Comparing XML Documents";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 0;
			this.menuItem5.Text = "One to One Comparisons";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = false;
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "Set Comparisons and XML Documents Clustering";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 2;
			this.menuItem8.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem9,
																					  this.menuItem10});
			this.menuItem8.Text = "XML/DTD Comparison";
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 0;
			this.menuItem9.Text = "One to One Comparisons";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 1;
			this.menuItem10.Text = "Set Comparisons and XML Documents Classification";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 3;
			this.menuItem13.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem14,
																					   this.menuItem15});
			this.menuItem13.Text = "Comparing DTD Grammars";
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 0;
			this.menuItem14.Text = "One to One Comparison and Matching";
			this.menuItem14.Click += new System.EventHandler(this.menuItem14_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 1;
			this.menuItem15.Text = "Set Comparison and Grammar Clustering";
			this.menuItem15.Click += new System.EventHandler(this.menuItem15_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 4;
			this.menuItem7.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem11,
																					  this.menuItem12});
			this.menuItem7.Text = "Synthetic XML/DTD Generator";
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 0;
			this.menuItem11.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem16,
																					   this.menuItem18});
			this.menuItem11.Text = "XML Documents Generator";
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 0;
			this.menuItem16.Text = "Generator";
			this.menuItem16.Click += new System.EventHandler(this.menuItem16_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 1;
			this.menuItem18.Text = "Document Modification";
			this.menuItem18.Click += new System.EventHandler(this.menuItem18_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 1;
			this.menuItem12.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem17,
																					   this.menuItem19});
			this.menuItem12.Text = "DTD Definitions Generator";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 0;
			this.menuItem17.Text = "Generator";
			this.menuItem17.Click += new System.EventHandler(this.menuItem17_Click);
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 1;
			this.menuItem19.Text = "Grammar Modification";
			this.menuItem19.Click += new System.EventHandler(this.menuItem19_Click);
			// 
			// label7
			// 
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label7.Location = new System.Drawing.Point(544, 40);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(16, 20);
			this.label7.TabIndex = 23;
			this.label7.Text = "Cost Model";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label7.Visible = false;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Font = new System.Drawing.Font("Sylfaen", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label8.Location = new System.Drawing.Point(75, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(454, 48);
			this.label8.TabIndex = 24;
			this.label8.Text = "Comparing XML Documents : Set Comparisons and Documents Clustering";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBox4
			// 
			this.comboBox4.ItemHeight = 13;
			this.comboBox4.Location = new System.Drawing.Point(320, 472);
			this.comboBox4.Name = "comboBox4";
			this.comboBox4.Size = new System.Drawing.Size(121, 21);
			this.comboBox4.TabIndex = 25;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label10.Location = new System.Drawing.Point(181, 472);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(136, 20);
			this.label10.TabIndex = 26;
			this.label10.Text = "XML Document Sets";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBox6
			// 
			this.comboBox6.Items.AddRange(new object[] {
														   "Chawathe",
														   "DCWS",
														   "Nierman & Jagadish",
														   "TCY - Asymetric Combined App.",
														   "TCY - Structural App.",
														   "TCY - Combined App."});
			this.comboBox6.Location = new System.Drawing.Point(120, 408);
			this.comboBox6.Name = "comboBox6";
			this.comboBox6.Size = new System.Drawing.Size(168, 21);
			this.comboBox6.TabIndex = 27;
			this.comboBox6.Text = "Chawathe";
			this.comboBox6.SelectedIndexChanged += new System.EventHandler(this.comboBox6_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label12.Location = new System.Drawing.Point(40, 408);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(72, 20);
			this.label12.TabIndex = 23;
			this.label12.Text = "Algorithm";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBox3
			// 
			this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox3.Location = new System.Drawing.Point(282, 665);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(104, 20);
			this.textBox3.TabIndex = 28;
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label13.Location = new System.Drawing.Point(222, 665);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(56, 20);
			this.label13.TabIndex = 29;
			this.label13.Text = "Time (s)";
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label15.Location = new System.Drawing.Point(432, 408);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(144, 20);
			this.label15.TabIndex = 32;
			this.label15.Text = "Sub-tree Cost Scheme";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(98, 95);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(366, 20);
			this.textBox4.TabIndex = 34;
			this.textBox4.Text = "XMLFolder";
			// 
			// button5
			// 
			this.button5.BackColor = System.Drawing.Color.SteelBlue;
			this.button5.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button5.Location = new System.Drawing.Point(467, 94);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(75, 22);
			this.button5.TabIndex = 35;
			this.button5.Text = "Browse";
			this.button5.UseVisualStyleBackColor = false;
			this.button5.Click += new System.EventHandler(this.button5_Click_1);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label14.Location = new System.Drawing.Point(32, 95);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(64, 23);
			this.label14.TabIndex = 36;
			this.label14.Text = "Directory";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.SelectedPath = "E:\\user\\Visual Studio Projects\\XS3 - Visual Version\\bin\\Debug\\XMLFolder";
			// 
			// comboBox3
			// 
			this.comboBox3.Items.AddRange(new object[] {
														   "Comparing an XML document to remaining directory documents",
														   "Comparing XML directory documents, one by one",
														   "Comparing two sets of XML documents",
														   "Single-level clustering of XML documents",
														   "Multi-level clustering of XML documents"});
			this.comboBox3.Location = new System.Drawing.Point(168, 440);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size(392, 21);
			this.comboBox3.TabIndex = 37;
			this.comboBox3.Text = "Comparing an XML document to remaining directory documents";
			this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged_1);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label1.Location = new System.Drawing.Point(32, 472);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 20);
			this.label1.TabIndex = 38;
			this.label1.Text = "Minimum  similarity  threshold";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label3.Location = new System.Drawing.Point(368, 472);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(206, 20);
			this.label3.TabIndex = 39;
			this.label3.Text = "Multilevel  clustering  parameters";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label4.Location = new System.Drawing.Point(35, 496);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(205, 20);
			this.label4.TabIndex = 40;
			this.label4.Text = "Maximum  similarity  threshold";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label5.Location = new System.Drawing.Point(32, 440);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(120, 20);
			this.label5.TabIndex = 41;
			this.label5.Text = "Comparison type";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// checkBox1
			// 
			this.checkBox1.BackColor = System.Drawing.Color.Transparent;
			this.checkBox1.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox1.ForeColor = System.Drawing.SystemColors.Desktop;
			this.checkBox1.Location = new System.Drawing.Point(368, 495);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.checkBox1.Size = new System.Drawing.Size(56, 24);
			this.checkBox1.TabIndex = 42;
			this.checkBox1.Text = "PR/R";
			this.checkBox1.UseVisualStyleBackColor = false;
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(336, 472);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(100, 20);
			this.textBox2.TabIndex = 43;
			this.textBox2.Text = "0";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label6.Location = new System.Drawing.Point(207, 473);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(128, 23);
			this.label6.TabIndex = 44;
			this.label6.Text = "Clustering threshold";
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label9.Location = new System.Drawing.Point(432, 496);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(24, 23);
			this.label9.TabIndex = 45;
			this.label9.Text = "Op";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label11.Location = new System.Drawing.Point(496, 496);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(32, 23);
			this.label11.TabIndex = 46;
			this.label11.Text = "Pace";
			// 
			// textBox6
			// 
			this.textBox6.Location = new System.Drawing.Point(304, 408);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(64, 20);
			this.textBox6.TabIndex = 47;
			// 
			// comboBox9
			// 
			this.comboBox9.Location = new System.Drawing.Point(129, 544);
			this.comboBox9.Name = "comboBox9";
			this.comboBox9.Size = new System.Drawing.Size(121, 21);
			this.comboBox9.TabIndex = 48;
			this.comboBox9.Visible = false;
			this.comboBox9.SelectedIndexChanged += new System.EventHandler(this.comboBox9_SelectedIndexChanged);
			// 
			// checkBox2
			// 
			this.checkBox2.BackColor = System.Drawing.Color.Transparent;
			this.checkBox2.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox2.ForeColor = System.Drawing.SystemColors.Desktop;
			this.checkBox2.Location = new System.Drawing.Point(44, 519);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(144, 24);
			this.checkBox2.TabIndex = 49;
			this.checkBox2.Text = "Define user clusters";
			this.checkBox2.UseVisualStyleBackColor = false;
			this.checkBox2.Visible = false;
			this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Font = new System.Drawing.Font("Sylfaen", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label16.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label16.Location = new System.Drawing.Point(41, 544);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(88, 23);
			this.label16.TabIndex = 50;
			this.label16.Text = "DTD clusters";
			this.label16.Visible = false;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.SteelBlue;
			this.button1.Font = new System.Drawing.Font("Sylfaen", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button1.Location = new System.Drawing.Point(41, 570);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(104, 23);
			this.button1.TabIndex = 51;
			this.button1.Text = "New Cluster";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click_3);
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.SteelBlue;
			this.button2.Font = new System.Drawing.Font("Sylfaen", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button2.Location = new System.Drawing.Point(153, 570);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(96, 23);
			this.button2.TabIndex = 52;
			this.button2.Text = "Add DTD";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Visible = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// listBox2
			// 
			this.listBox2.Location = new System.Drawing.Point(272, 526);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(304, 69);
			this.listBox2.TabIndex = 53;
			this.listBox2.Visible = false;
			// 
			// comboBox7
			// 
			this.comboBox7.ItemHeight = 13;
			this.comboBox7.Items.AddRange(new object[] {
														   "Non-Leaf node TOC",
														   "Leaf node TOC"});
			this.comboBox7.Location = new System.Drawing.Point(304, 408);
			this.comboBox7.Name = "comboBox7";
			this.comboBox7.Size = new System.Drawing.Size(128, 21);
			this.comboBox7.TabIndex = 30;
			this.comboBox7.Text = "Non-Leaf node TOC";
			// 
			// Form3
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(624, 700);
			this.Controls.Add(this.listBox2);
			this.Controls.Add(this.comboBox9);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.checkBox2);
			this.Controls.Add(this.textBox6);
			this.Controls.Add(this.comboBox5);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.textBox4);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.textBox5);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox3);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.comboBox7);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.comboBox6);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.comboBox4);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.comboBox2);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.comboBox8);
			this.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "Form3";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XS3 - XML Documents Set Comparisons";
			this.Load += new System.EventHandler(this.Form3_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region comboBox1_SelectedIndexChanged						(Form3)
		/// <summary>
		/// Turns the chosen cost-model label into the numeric code used by EditDistance. Labels
		/// that match none of the cases fall back to code 0.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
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

		#region Form3_Load											(Form3)
		/// <summary>
		/// Resets the run state and hides most option controls. Until an upload of two or more
		/// readable files succeeds, only the folder box, Browse, Upload, the title and the result
		/// list stay in view.
		/// </summary>
		private void Form3_Load(object sender, System.EventArgs e)
		{
			CostModel = 0;
			this.EDMapping = false;
			// -1 marks that no document has been chosen yet. The compute handler checks this
			// before running any mode.
			ChosenDoc = -1;
			Mode = 1;
			UserDefinedClusters = false;
			folderBrowserDialog1.ShowNewFolderButton = false;
			button4.Enabled = false;			
			comboBox2.Visible = false;
			label2.Visible = false;
			comboBox4.Visible = false;
			label10.Visible = false;
			comboBox7.Visible = false;
			label1.Visible = false;
			label3.Visible = false;
			label4.Visible = false;
			comboBox8.Visible = false;
			textBox5.Visible = false;
			comboBox5.Visible = false;
			textBox1.Visible = false;
			button4.Enabled = false;
			comboBox3.Enabled = false;
			label12.Visible = false;
			comboBox6.Visible = false;
			label15.Visible = false;
			comboBox7.Visible = false;
			label5.Visible = false;
			comboBox3.Visible = false;
			button4.Visible = false;
			label13.Visible = false;
			textBox3.Visible = false;
			checkBox1.Visible = false;
			label6.Visible = false;
			textBox2.Visible = false;
			label9.Visible = false;
			label11.Visible = false;
			label8.Focus();
			checkBox2.Checked = false;
			checkBox2.Visible = false;
			textBox6.Visible = false;
		}
		#endregion
		#region button1_Click                                       (Form3)
		/// <summary>
		/// Returns to the main menu. When there are folders to delete or any run has been made, it
		/// asks first; on Cancel the form stays open and nothing is deleted.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			//Revert to main menu
			if (UserFolders.Count != 0 || countTests != 0)
    	    {
				string title = "Directory Deletion" ;
				string message = "Please advise that all user directories and logFiles will be deleted";
				MessageBoxButtons button = MessageBoxButtons.OKCancel;
				DialogResult result = MessageBox.Show(this, message, title, button);
				if (result == DialogResult.OK)
				{
					// Deletes each folder with its contents, then every file in the logFiles
					// folder under the working directory. GetFiles throws if that folder does not
					// exist.
					foreach (DirectoryInfo Folder in UserFolders) Folder.Delete(true);
					DirectoryInfo logFiles = new DirectoryInfo(@".\logFiles");
					FileInfo[] logFilesFolder = logFiles.GetFiles();
					foreach (FileInfo File in logFilesFolder) File.Delete();
					MainMenu Menu = new MainMenu();
    	    	    Menu.Show();
					Close();
				}
			}
    	    else
    	    {
    	    	MainMenu Menu = new MainMenu();
    	        Menu.Show();
    	    	Close();
    	    }
			
 		}
		#endregion

		#region button3_Click				  		                (Form3)
		/// <summary>
		/// Upload: reads every file of the folder named in textBox4 into XMLDocumentFiles and lists
		/// each file's size with its element, attribute and depth figures. The comparison controls
		/// are shown only when every file parsed and there are at least two files.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			// Files renamed for user clusters are put back to their old names first, so the
			// listing read below uses the names the sets were built from.
			if (UserDefinedClusters)
			{
				RestoreDTDClusters();
			}
			// The button and the list stay disabled while files are read. Every branch reaches the
			// lines at the end that enable them again.
			button3.Enabled = false;
			listBox1.Enabled = false;
    	    comboBox2.Visible = false;
    	    label2.Visible = false;
			button4.Enabled = false;
			comboBox4.Items.Clear();
			comboBox4.Visible = false;
			label10.Visible = false;
			label12.Visible = false;
			comboBox6.Visible = false;
			label15.Visible = false;
			comboBox7.Visible = false;
			label5.Visible = false;
			comboBox3.Visible = false;
			button4.Visible = false;
			label13.Visible = false;
			textBox3.Visible = false;
			checkBox2.Checked = false;
			checkBox2.Visible = false;

			comboBox3.Text = "Comparing an XML document to remaining directory documents";
			// The three totals are summed over the files that parse and then averaged for the
			// summary line. TotalMaxDepth accumulates each file's average depth, which the summary
			// prints as Ave Node Depth.
			double TotalElements  = 0;
			double TotalAttributs = 0;
			double TotalMaxDepth  = 0;
			  
			//  Read Pathname for folder, and then Open the DirectoryInfo object
			string pathname = this.textBox4.Text.Trim(); bool OnceError = false;   
			// Cleared first so that document indices restart at 0 and match the new listing.
			XMLDocumentFiles.Clear();
			// Needs a folder that exists and an enabled, non-blank path box. Otherwise the else
			// branch hides the controls and reports that the directory does not exist.
			if (System.IO.Directory.Exists(pathname) && textBox4.Enabled && textBox4.Text.Trim() != "")
			{
				// Under Mono a relative folder joined with a backslash is not found; a full one is.
				textBox4.Text = pathname = Path.GetFullPath(pathname);
				// GetFiles takes every file whatever its extension. The order of this listing
				// fixes the indices that XMLDocumentFiles, the statistics arrays and ChosenDoc use
				// afterwards.
				DirectoryInfo XMLFolder = new DirectoryInfo(pathname); FileInfo[] XMLFiles = XMLFolder.GetFiles();
				
				// The header line occupies item 0 of listBox1, so the line for file i sits at item
				// i + 1. The statistics and error text are later appended there.
				listBox1.Items.Clear(); comboBox2.Items.Clear();
				this.listBox1.Items.Add(" Directory ' " + XMLFolder.Name + "' contains the following XML-based files :");
				// The statistics arrays are re-created for each upload, sized to the file count.
				NbElements = new int[XMLFiles.Length];
				NbAttributs = new int[XMLFiles.Length];
				MaxDepth = new int[XMLFiles.Length];				
				AveDepth = new double[XMLFiles.Length];				
				for (int i=0; i<XMLFiles.Length; i++)
				{
					// Dropping the last four characters removes a four-character extension such as
					// ".xml", so "A_1.xml" is shown as "A_1".
					listBox1.Items.Add("     The size of XML-based file ' " + XMLFiles[i].Name.Substring(0, XMLFiles[i].Name.Length - 4)  + "' is " + XMLFiles[i].Length + " bytes."); 
					comboBox2.Items.Add(XMLFiles[i].Name.Substring(0, XMLFiles[i].Name.Length - 4));
					string [][] Document;
					try
					{
						// ReadingDocument takes the base name and the folder. Its static
						// NbAttributs, MaxDepth and AveDepth describe the last document read, so
						// they are copied below before the next file is read.
						Document = ClassLectureDocuments.ReadingDocument(XMLFiles[i].Name.Substring(0, XMLFiles[i].Name.Length - 4), pathname);
						// ChosenDoc takes the index of the file whose base name equals comboBox2's
						// text at this moment.
						if (XMLFiles[i].Name.Substring(0, XMLFiles[i].Name.Length - 4) == comboBox2.Text) {ChosenDoc = i;}
										
						NbAttributs[i] = ClassLectureDocuments.NbAttributs;
						// Rows that are not attributes count as elements: 12 rows with 3
						// attributes give 9 elements.
						NbElements[i]  = Document.Length - NbAttributs[i];
						MaxDepth[i]    = ClassLectureDocuments.MaxDepth;
						AveDepth[i]    = ClassLectureDocuments.AveDepth;

						TotalElements  = TotalElements  + NbElements[i];
						TotalAttributs = TotalAttributs + NbAttributs[i]; 
						TotalMaxDepth  = TotalMaxDepth  + AveDepth[i];
						
						// Appends the figures to this file's size line at item i + 1.
						listBox1.Items[i + 1] = listBox1.Items[i + 1] + " -- Nb of Elements = " + NbElements[i] + "  - Nb of Attributes = " + NbAttributs[i] + "  - Max Node Depth = " + MaxDepth[i] + "  - Ave Node Depth = " + AveDepth[i];
					}
					catch(ClassException ex)
					{
						string message = "";
						if (ex.FileExists == 0)
						{
							message = "XML-based document ' " + XMLFiles[i].Name.Substring(0,XMLFiles[i].Name.Length - 4) + " ' is not well formed";
						}
						else
						{
							message = "The file entitled ' " + XMLFiles[i].Name + " ' is not an XML document (not of '.xml' or '.txt' extention)";
						}

						string caption = "XML Data Entry Error";
						MessageBoxButtons button = MessageBoxButtons.OK;
						DialogResult result = MessageBox.Show(this, message, caption, button);
						// A 1x1 placeholder keeps this index aligned with the listing. OnceError
						// then keeps the comparison controls hidden for this upload.
						Document = new string[1][]; Document[0] = new string[1];
						OnceError = true;
						listBox1.Items[i+1] = listBox1.Items[i+1] + "  -- " + message;
					}
					XMLDocumentFiles.Add(Document);
				}
				// Comparison needs at least two documents and no read errors. A single file, or
				// any failed file, leaves the controls hidden.
				if (!OnceError && XMLFiles.Length > 1)
				{
					// Enabling User Access to variety of computation cost schemes
					button4.Enabled    = true;
					comboBox2.Visible  = true; 
					label2.Visible     = true;
					comboBox3.Enabled  = true;					
					// Preselects the first file as the document for Mode 1.
					comboBox2.Text     = XMLFiles[0].Name.Substring(0, XMLFiles[0].Name.Length - 4);
					comboBox5.Visible  = false;
					textBox1.Visible   = false;
					comboBox8.Visible  = false;
					textBox5.Visible   = false;
					comboBox3.Enabled  = true;
					label12.Visible    = true;
					comboBox6.Visible  = true;
					// Every upload resets the algorithm to Chawathe.
					comboBox6.Text     = "Chawathe";
					label5.Visible     = true;
					comboBox3.Visible  = true;
					button4.Visible    = true;
					label13.Visible    = true;
					textBox3.Visible   = true;
					
					// The averages divide by the number of stored documents, which equals the file
					// count here, and round to 4 places. For example, 30 elements over 4 documents
					// gives 7.5.
					TotalElements      = Math.Round(TotalElements / XMLDocumentFiles.Count, 4);
					TotalAttributs     = Math.Round(TotalAttributs / XMLDocumentFiles.Count, 4);
					TotalMaxDepth      = Math.Round(TotalMaxDepth / XMLDocumentFiles.Count, 4);
					
					listBox1.Items.Add("");
					listBox1.Items.Add(" Nb of Docs = " + XMLDocumentFiles.Count + "  -- Ave Nb Elements = " + TotalElements + "  -- Ave Nb Attributes = " + TotalAttributs + "  -- Ave Node Depth = " + TotalMaxDepth);
				}
				else
				{
					// Disabling User Access to variety of computation cost schemes					
					button4.Enabled = false;
					comboBox3.Enabled  = false;
					comboBox2.Visible  = false; 
					label2.Visible     = false;
					label1.Visible     = false;
					label4.Visible     = false;
					label3.Visible     = false;
					label10.Visible    = false;
					comboBox8.Visible  = false;
					comboBox5.Visible  = false;
					comboBox4.Visible  = false;
					textBox5.Visible   = false;
					textBox1.Visible   = false;
					label12.Visible    = false;
					comboBox6.Visible  = false;
					label15.Visible    = false;
					comboBox7.Visible  = false;
					label5.Visible     = false;
					comboBox3.Visible  = false;
					button4.Visible    = false;
					label13.Visible    = false;
					textBox3.Visible   = false;
					// Only an empty folder adds a note to the list. Other failures are already
					// described on their file lines.
					if (XMLFiles.Length == 0)
					{
						listBox1.Items.Add(" ");
						listBox1.Items.Add("     No files to upload");
					}
				}
			}
			else
			{
				// Disabling User Access to variety of computation cost schemes				
				button4.Enabled = false;
				comboBox3.Enabled  = false;
				comboBox2.Visible  = false; 
				label2.Visible     = false;
				label1.Visible     = false;
				label4.Visible     = false;
				label3.Visible     = false;
				label10.Visible    = false;
				comboBox8.Visible  = false;
				comboBox5.Visible  = false;
				comboBox4.Visible  = false;
				textBox5.Visible   = false;
				textBox1.Visible   = false;
				label5.Visible     = false;
				comboBox3.Visible  = false;
				button4.Visible    = false;
				label13.Visible    = false;
				textBox3.Visible   = false;

				// Reached when the folder does not exist or the path box is blank or disabled.
				string message = "The specified directory does not exist";
				string caption = "XML Data Entry Error";
				MessageBoxButtons button = MessageBoxButtons.OK;
				DialogResult result = MessageBox.Show(this, message, caption, button);
			}
			button3.Enabled = true;
			listBox1.Enabled = true;
    	    this.label8.Focus();
		}
		#endregion

		#region button4_Click                                       (Form3)
		/// <summary>
		/// Compute: runs the comparison chosen by Mode on the loaded documents, lists the results,
		/// and times the run. It then writes listBox1 to a numbered log file and enables the button
		/// again.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			// Disable Operations
			button4.Enabled = false;
			this.textBox3.Text = "";
			// The counter is incremented before the run, so the first log file is testLog1.txt.
			countTests = countTests + 1;

			// DateTime ticks are 100 ns units; the division by 10,000,000 at the end turns the
			// difference into seconds.
			long startTime = DateTime.Now.Ticks;
			  
			//  Read Pathname for folder, and then Open the DirectoryInfo object
			string pathname = this.textBox4.Text.Trim();
			// Indices here must match XMLDocumentFiles, so the folder must not change between
			// upload and this run but by the user-cluster renames, which reorder XMLDocumentFiles.
			DirectoryInfo XMLFolder = new DirectoryInfo(pathname);
			FileInfo[] XMLFiles = XMLFolder.GetFiles();

			// With no chosen document, every mode is skipped, not only Mode 1. The run is still
			// timed and logged.
			if (ChosenDoc !=-1)
			{
				listBox1.Items.Clear();
				// The first result line names the algorithm. The TCY combined variant adds the
				// alpha from textBox6, and the structural variant adds the TOC choice from
				// comboBox7.
				if(comboBox6.Text=="TCY - Combined App.")
				{
					listBox1.Items.Add("Algorithm : " + comboBox6.Text + "  --  with Alpha = " + textBox6.Text);
				}
				else if(comboBox6.Text=="TCY - Structural App.")
				{
					listBox1.Items.Add("Algorithm : " + comboBox6.Text + "  --  " + comboBox7.Text);
				}
				else
				{
					listBox1.Items.Add("Algorithm : " + comboBox6.Text);
				}
				listBox1.Items.Add("");
				// Mode 1 compares the chosen document with each other document and lists them from
				// most to least similar.
				if (Mode == 1)
				{
					// Comparing an XML document to remaining documents in directory		
					double [][] Distance        = new double [XMLFiles.Length][];
					// Sum of the similarities to the other documents, averaged over n - 1 at the
					// end.
					double AveSimilarity = 0;
					// Set when alpha is outside [0, 1]. It stops the loop and suppresses the
					// sorted list and the average.
					bool InvalidAlpha = false;
					// Evaluate Similarity
					
					this.listBox1.Items.Add("Similarity values between XML-based document ' " + (XMLFiles[ChosenDoc].Name).Substring(0, XMLFiles[ChosenDoc].Name.Length - 4) + "' and remaining documents in ' " + this.textBox4.Text.Trim() + "' directory :");

					// Distance has one row per file. Row j holds the distance and the index j, so
					// that the index travels with its distance through the sort.
					for(int j = 0; j < XMLFiles.Length; j++)
					{
					
						if (j != ChosenDoc)
						{
							// The algorithm comes from comboBox6's text. Nierman & Jagadish, DCWS
							// and the two named TCY variants have their own calls, the asymmetric
							// TCY uses EditDistance with code 5, and anything else, Chawathe
							// included, uses EditDistance with CostModel. Every distance is
							// rounded to 6 places.
							Distance[j] = new double [2];												
							// Computing Edit Distance					
							// Cost Scheme 0 - Chawathe
							if (comboBox6.Text=="Nierman & Jagadish")
							{
								Distance[j][0] = Math.Round(ClassEditDistance.EditDistanceNiermanJagadish((string[][]) XMLDocumentFiles[ChosenDoc], (string[][]) XMLDocumentFiles[j]),6);
							}
							else if(comboBox6.Text=="TCY - Structural App.")
							{
								if(comboBox7.Text=="Non-Leaf node TOC")
								{
									// The fourth argument is 0 for the Non-Leaf node TOC choice
									// and 1 for any other text. The third argument is 0 in both
									// calls.
									Distance[j][0] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevel((string[][]) XMLDocumentFiles[ChosenDoc], (string[][]) XMLDocumentFiles[j],0,0),6);
								}
								else
								{
									Distance[j][0] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevel((string[][]) XMLDocumentFiles[ChosenDoc], (string[][]) XMLDocumentFiles[j],0,1),6);
								}
							}
							else if(comboBox6.Text=="TCY - Combined App.")
							{
								// Alpha is parsed from textBox6 for each pair. An out-of-range
								// value shows a message once, and the break leaves the j loop.
								double Alpha=Convert.ToDouble(textBox6.Text);
								if(Alpha<0 || Alpha>1)
								{
									string messageError="Struct/Sem Parameter should be comprised in the [0, 1] interval";
									string caption = "Parameter entry error";
									MessageBoxButtons button = MessageBoxButtons.OK;
									DialogResult result = MessageBox.Show(this, messageError, caption, button);
									InvalidAlpha = true;
									break;
								}
								Distance[j][0] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevelCombinedStructuralSemantic((string[][]) XMLDocumentFiles[ChosenDoc], (string[][]) XMLDocumentFiles[j],Alpha),6);
							}
							else if (comboBox6.Text=="DCWS")
							{
								Distance[j][0] = Math.Round(ClassEditDistance.EditDistanceDCWS((string[][]) XMLDocumentFiles[ChosenDoc], (string[][]) XMLDocumentFiles[j]),6);
							}
							else if  (comboBox6.Text == "TCY - Asymetric Combined App.")
							{
								// Code 5 selects the asymmetric combined scheme in EditDistance,
								// whatever CostModel holds.
								Distance[j][0] = Math.Round(ClassEditDistance.EditDistance((string[][]) XMLDocumentFiles[ChosenDoc], (string[][]) XMLDocumentFiles[j],5),6);
							}
							else
							{
								Distance[j][0] = Math.Round(ClassEditDistance.EditDistance((string[][]) XMLDocumentFiles[ChosenDoc], (string[][]) XMLDocumentFiles[j],CostModel),6);
							}
							
							// The document index is stored as a double so that it can share the
							// row with the distance.
							Distance[j][1] = j;
							
							// Semantics			                                    S(a,b)   = 1 / (1 + d(a, b))
							double Similarity = Math.Round(1 / (1 + (double) Distance[j][0]), 6);
							AveSimilarity     = AveSimilarity + Similarity;
							
						}
						else
						{
							// The chosen document's own row gets distance 0 and is listed right
							// away with similarity 1. This puts it above the sorted lines, and it
							// is left out of the average.
							Distance[j] = new double [2]; Distance[j][0] = 0; Distance[j][1] = j;
							this.listBox1.Items.Add("    Sim(' " + ((XMLFiles[ChosenDoc].Name).Substring(0, XMLFiles[ChosenDoc].Name.Length - 4)) +"', ' " + ((XMLFiles[j].Name).Substring(0, XMLFiles[j].Name.Length - 4)) + "') = 1              -- Distance value = " + Distance[j][0]);
						}
					}
					
					if (!InvalidAlpha)
					{
						// An exchange sort puts the rows in ascending order of distance, swapping
						// both columns so each index stays with its distance. After it, row 0
						// holds the closest document, which is the chosen one with distance 0
						// unless another also has 0.
						for(int j = 0; j < Distance.Length; j++)
							for(int i = j + 1; i < Distance.Length; i++)
								if (Distance[i][0] < Distance[j][0])
								{
									double Temp1 = Distance[j][0]; double Temp2 = Distance[j][1];

									Distance[j][0] = Distance[i][0];
									Distance[j][1] = Distance[i][1];
									Distance[i][0] = Temp1; 
									Distance[i][1] = Temp2;
								}
						// Lists every row except the chosen document, from smallest distance
						// (highest similarity) to largest. The index is turned back into a file
						// name from the listing.
						for(int j = 0; j < Distance.Length; j++)
							if (Distance[j][1] != ChosenDoc)
								this.listBox1.Items.Add("    Sim(' " + ((XMLFiles[ChosenDoc].Name).Substring(0, XMLFiles[ChosenDoc].Name.Length - 4)) +"', ' " + ((XMLFiles[Convert.ToInt32(Distance[j][1])].Name).Substring(0, XMLFiles[Convert.ToInt32(Distance[j][1])].Name.Length - 4)) + "') = " + (Math.Round(1 / (1 + (double) Distance[j][0]), 6)).ToString().PadRight(10,' ') + "  -- Distance value = " + Distance[j][0]);
						
						// Averages over the n - 1 other documents. For example, similarities 1,
						// 0.5 and 0.25 give 0.583333.
						AveSimilarity = Math.Round(AveSimilarity / (XMLFiles.Length - 1), 6);
						listBox1.Items.Add(" Average similarity of every pair of distinct documents = " + AveSimilarity);
					}
				    Console.WriteLine();
				}
				else if (Mode == 2)
				{
					// Comparing XML-based documents one by one
					double [,] Distance = new double [XMLFiles.Length, XMLFiles.Length];
					// Mode 2 computes and lists every ordered pair (I, i), including each document
					// with itself. The matrix is n by n.
					double AveDocToDocSimilarity = 0;
					int NbTotalWithoutSelfComparison = 0;
					bool InvalidAlpha = false;
					this.listBox1.Items.Add("Similarity values between XML-based documents, in ' " + this.textBox4.Text.Trim() + "' directory :");
					// The outer condition stops the loops after the alpha error, because the inner
					// break only leaves the i loop.
					for (int I = 0; I < XMLFiles.Length && !InvalidAlpha; I++)
					{
						for(int i = 0; i < XMLFiles.Length; i++)
						{
						
							// Computing Edit Distance					
							// Cost Scheme 0 - Chawathe										
							if (comboBox6.Text=="Nierman & Jagadish")
							{
								Distance[I,i] = Math.Round(ClassEditDistance.EditDistanceNiermanJagadish((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i]),6);
							}
							else if(comboBox6.Text=="TCY - Structural App.")
							{
								if(comboBox7.Text=="Non-Leaf node TOC")
								{
									Distance[I,i] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevel((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],0,0),6);
								}
								else
								{
									Distance[I,i] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevel((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],0,1),6);
								}
							}
							else if(comboBox6.Text=="TCY - Combined App.")
							{
								double Alpha=Convert.ToDouble(textBox6.Text);
								if(Alpha<0 || Alpha>1)
								{
									string messageError="Struct/Sem Parameter should be comprised in the [0, 1] interval";
									string caption = "Parameter entry error";
									MessageBoxButtons button = MessageBoxButtons.OK;
									DialogResult result = MessageBox.Show(this, messageError, caption, button);
									InvalidAlpha = true;
									break;
								}
								Distance[I,i] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevelCombinedStructuralSemantic((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],Alpha),6);
							}
							else if (comboBox6.Text=="DCWS")
							{
								Distance[I,i] = Math.Round(ClassEditDistance.EditDistanceDCWS((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i]),6);
							}
							else if  (comboBox6.Text == "TCY - Asymetric Combined App.")
							{
								Distance[I,i] = Math.Round(ClassEditDistance.EditDistance((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],5),6);
							}
							else
							{
								Distance[I,i] = Math.Round(ClassEditDistance.EditDistance((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],CostModel),6);
							}
							
							// Semantics			                                    S(a,b)   = 1 / (1 + d(a, b))
							double Similarity = Math.Round(1 / (1 + (double) Distance[I,i]), 6);
							// Self pairs are listed but not averaged. With 3 documents, 6 ordered
							// pairs enter the average.
							if (I != i)
							{
								AveDocToDocSimilarity = AveDocToDocSimilarity + Similarity;
								NbTotalWithoutSelfComparison++;
							}
							this.listBox1.Items.Add("    Sim(' " + ((XMLFiles[I].Name).Substring(0, XMLFiles[I].Name.Length - 4)) + "', ' " + ((XMLFiles[i].Name).Substring(0, XMLFiles[i].Name.Length - 4)) + "') = "+ Similarity.ToString().PadRight(10,' ') + "  -- Distance value = " + Distance[I,i]);
						}			
					}
					if (!InvalidAlpha)
					{
						// Divides by the count of distinct ordered pairs, which is n(n - 1).
						AveDocToDocSimilarity = Math.Round(AveDocToDocSimilarity / NbTotalWithoutSelfComparison, 6);
						listBox1.Items.Add(" Average similarity of every pair of distinct documents = " + AveDocToDocSimilarity);
					}
				    Console.WriteLine();
				}
				else if (Mode == 3)
				{
					// Comparing two sets of XML-based documents
					double [,] Distance = new double [XMLFiles.Length, XMLFiles.Length];
					// Mode 3 compares each document of the set named in comboBox4 with each
					// document outside that set. The set is the part of the file name before the
					// first '_'.
					double AveDocToDocSimilarity = 0;
					int NbTotalWithoutSelfComparison = 0;
					bool InvalidAlpha = false;
					this.listBox1.Items.Add("Similarity values between two sets of XML-based documents, in ' " + this.textBox4.Text.Trim() + "' directory :");
					// The comboBox3 handler hides the compute button unless every file name
					// contains '_', so the prefix extraction below always finds one.
					for (int I = 0; I < XMLFiles.Length && !InvalidAlpha; I++)
					{
						for(int i = 0; i < XMLFiles.Length; i++)
						{
							
							// Computing Edit Distance					
							// Cost Scheme 0 - Chawathe										
							if ((string) XMLFiles[I].Name.Substring(0, XMLFiles[I].Name.IndexOf("_",0, XMLFiles[I].Name.Length))==comboBox4.Text.Trim() 
								&& (string) XMLFiles[i].Name.Substring(0, XMLFiles[i].Name.IndexOf("_",0, XMLFiles[i].Name.Length))!=comboBox4.Text.Trim())
							{
								// For example, with set "A" chosen, the pair (A_1, B_2) is
								// computed, while (B_2, A_1) and (A_1, A_2) are skipped. With a of
								// n files in the set, a(n - a) pairs are computed.
								if (comboBox6.Text=="Nierman & Jagadish")
								{
									Distance[I,i] = Math.Round(ClassEditDistance.EditDistanceNiermanJagadish((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i]),6);
								}
								else if(comboBox6.Text=="TCY - Structural App.")
								{
									if(comboBox7.Text=="Non-Leaf node TOC")
									{
										Distance[I,i] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevel((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],0,0),6);
									}
									else
									{
										Distance[I,i] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevel((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],0,1),6);
									}
								}
								else if(comboBox6.Text=="TCY - Combined App.")
								{
									double Alpha=Convert.ToDouble(textBox6.Text);
									if(Alpha<0 || Alpha>1)
									{
										string messageError="Struct/Sem Parameter should be comprised in the [0, 1] interval";
										string caption = "Parameter entry error";
										MessageBoxButtons button = MessageBoxButtons.OK;
										DialogResult result = MessageBox.Show(this, messageError, caption, button);
										InvalidAlpha = true;
										break;
									}
									Distance[I,i] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevelCombinedStructuralSemantic((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],Alpha),6);
								}
								else if (comboBox6.Text=="DCWS")
								{
									Distance[I,i] = Math.Round(ClassEditDistance.EditDistanceDCWS((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i]),6);
								}
								else if  (comboBox6.Text == "TCY - Asymetric Combined App.")
								{
									Distance[I,i] = Math.Round(ClassEditDistance.EditDistance((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],5),6);
								}
								else
								{
									Distance[I,i] = Math.Round(ClassEditDistance.EditDistance((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],CostModel),6);
								}
								
								// Semantics			                                    S(a,b)   = 1 / (1 + d(a, b))
								double Similarity = Math.Round(1 / (1 + (double) Distance[I,i]), 6);
								AveDocToDocSimilarity = AveDocToDocSimilarity + Similarity;
								NbTotalWithoutSelfComparison++;
								this.listBox1.Items.Add("    Sim(' " + ((XMLFiles[I].Name).Substring(0, XMLFiles[I].Name.Length - 4)) + "', ' " + ((XMLFiles[i].Name).Substring(0, XMLFiles[i].Name.Length - 4)) + "') = "+ Similarity.ToString().PadRight(10,' ') + "  -- Distance value = " + Distance[I,i]);
							}
						}			
					}
					if (!InvalidAlpha)
					{
						// When every file belongs to the chosen set, no pair is counted and the
						// 0/0 average prints as NaN.
						AveDocToDocSimilarity = Math.Round(AveDocToDocSimilarity / NbTotalWithoutSelfComparison, 6);
						listBox1.Items.Add(" Average similarity of every pair of distinct documents = " + AveDocToDocSimilarity);
					}
				    Console.WriteLine();
				}
				else if (Mode == 4)
				{
					// Mode 4: single-level clustering with the threshold in textBox2. A value that
					// does not parse shows the parser's message, resets the box to "0", and the
					// run continues with threshold 0.
					double threshold = 0;
					try
					{threshold = Convert.ToDouble(this.textBox2.Text.Trim());}
					catch (System.Exception ex)
					{
						string caption          = "Parameter Data Entry Error"; 
						string message          = ex.Message;
						MessageBoxButtons button = MessageBoxButtons.OK;
						DialogResult result     = MessageBox.Show(this, message, caption, button);
						textBox2.Text           = "0"; 
					}
					// The threshold is a similarity, so it must lie in [0, 1]. Outside that range
					// only the error message is shown.
					if(threshold>=0 && threshold<=1)
					{
						// Clustering (Single Level) of XML-based documents one by one			
						string [,] StringDistance = new string [XMLFiles.Length, XMLFiles.Length]; ArrayList Graph = new ArrayList();
						this.listBox1.Items.Add("Similarity values between XML-based documents, in ' " + this.textBox4.Text.Trim() + "' directory :");
						ArrayList clusters = new ArrayList();
						bool InvalidAlpha = false;
						for (int I = 0; I < XMLFiles.Length && !InvalidAlpha; I++)
						{
							for(int i = (I + 1); i < XMLFiles.Length; i++)
							{
								// Computing Edit Distance					
								// Cost Scheme 0 - Chawathe										
								if (comboBox6.Text=="Nierman & Jagadish")
								{
									StringDistance[I,i] = (Math.Round(ClassEditDistance.EditDistanceNiermanJagadish((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i]),6)).ToString();
								}
								else if(comboBox6.Text=="TCY - Structural App.")
								{
									if(comboBox7.Text=="Non-Leaf node TOC")
									{
										StringDistance[I,i] = (Math.Round(ClassEditDistance.EditDistanceDravomexNorlevel((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],0,0),6)).ToString();
									}
									else
									{
										StringDistance[I,i] = (Math.Round(ClassEditDistance.EditDistanceDravomexNorlevel((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],0,1),6)).ToString();
									}
								}
								else if(comboBox6.Text=="TCY - Combined App.")
								{
									double Alpha=Convert.ToDouble(textBox6.Text);
									if(Alpha<0 || Alpha>1)
									{
										string messageError="Struct/Sem Parameter should be comprised in the [0, 1] interval";
										string caption = "Parameter entry error";
										MessageBoxButtons button = MessageBoxButtons.OK;
										DialogResult result = MessageBox.Show(this, messageError, caption, button);
										InvalidAlpha = true;
										break;
									}
									StringDistance[I,i] = (Math.Round(ClassEditDistance.EditDistanceDravomexNorlevelCombinedStructuralSemantic((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],Alpha),6)).ToString();
								}
								else if (comboBox6.Text=="DCWS")
								{
									StringDistance[I,i] = (Math.Round(ClassEditDistance.EditDistanceDCWS((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i]),6)).ToString();
								}
								else if  (comboBox6.Text == "TCY - Asymetric Combined App.")
								{
									StringDistance[I,i] = (Math.Round(ClassEditDistance.EditDistance((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],5),6)).ToString();
								}
								else
								{
									StringDistance[I,i] = (Math.Round(ClassEditDistance.EditDistance((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],CostModel),6)).ToString();
								}

								// The similarity is rounded and turned into text because
								// GraphObject carries it as a string.
								string Similarity = (Math.Round(1 / (1 + (double) Convert.ToDouble(StringDistance[I,i])), 6)).ToString();
								// Semantics			                                    S(a,b)   = 1 / (1 + d(a, b))
								if (Convert.ToDouble(Similarity) < Convert.ToDouble(threshold))
								{
									// A pair below the threshold gets an empty label; any other
									// pair carries its similarity text. For example, with
									// threshold 0.5, a similarity of 0.4 gives "" and 0.6 gives
									// "0.6".
									GraphObject obj = new GraphObject(I, i, ""); Graph.Add(obj);
								}
								else
								{
									GraphObject obj = new GraphObject(I, i, Similarity); Graph.Add(obj);
								}
								// Every pair is listed, whether or not it passes the threshold.
								this.listBox1.Items.Add("    Sim(' " + ((XMLFiles[I].Name).Substring(0, XMLFiles[I].Name.Length - 4)) + "', ' " + ((XMLFiles[i].Name).Substring(0, XMLFiles[i].Name.Length - 4)) + "') = "+ Similarity.ToString().PadRight(10,' ') + "  -- Distance value = " + StringDistance[I,i]);
							}
						}
						if (!InvalidAlpha)
						{
							listBox1.Items.Add("");
							listBox1.Items.Add("Single level clustering threshold = " + threshold);
							// SingleLevelClustering returns an ArrayList of clusters. Each cluster
							// is an ArrayList of file indices, converted with Convert.ToInt32
							// below.
							clusters = ClassClustering.SingleLevelClustering(Graph, XMLFiles);
							// With PR/R checked, each cluster is also matched to a predefined
							// cluster and precision and recall are reported. Without it, the
							// clusters are only listed.
							if (checkBox1.Checked)
							{
								try
								{
									// PredefinedClusters builds lists of file indices from the
									// listing. mappingToDTD and PrecisionRecall name each list by
									// the prefix of its first file.
									ArrayList DTDClusters = ClassClustering.PredefinedClusters(XMLFiles);
									// Writes the predefined clusters to the console with their
									// file names. The result list is not affected.
									Console.WriteLine("number of clusters "+DTDClusters.Count);
									foreach(object itemList in DTDClusters){
										Console.WriteLine("DTD");
										foreach(object itemNode in (ArrayList)itemList){
											Console.WriteLine("jijilamara "+XMLFiles[Convert.ToInt32(itemNode.ToString())].Name.ToString());
										}
									}
									// Row i of the mapping belongs to clusters[i]: [0] holds the
									// average similarity text and [1] the predefined name, or ""
									// when none was kept.
									string [][] mapping = mappingToDTD(XMLFiles, clusters, DTDClusters);
									for (int i = 0; i < clusters.Count; i++)
									{
										listBox1.Items.Add("");
										listBox1.Items.Add("Cluster number " + i + " comprises of the following documents :");
										foreach(object item in (ArrayList)clusters[i])
										{
											this.listBox1.Items.Add((XMLFiles[Convert.ToInt32(item)].Name).Substring(0, XMLFiles[Convert.ToInt32(item)].Name.Length - 4));
										}
										// An empty name means that no predefined cluster had a
										// positive average similarity, or that another cluster
										// kept the name.
										if (mapping[i][1].Trim()!="")
										{
											listBox1.Items.Add("Cluster number " + i + " is mapped to '" + mapping[i][1] + "' with average similarity " + mapping[i][0]);
										}
										else
										{
											listBox1.Items.Add("Cluster number " + i + " is not mapped to any DTD.");
										}
									}
									listBox1.Items.Add("");
									listBox1.Items.Add("Detailed Precision and Recall parameter values :");
									// PrecisionRecall appends its per-cluster counts and global
									// figures to listBox1.
									this.PrecisionRecall(XMLFiles, mapping, clusters, DTDClusters);
								}
								catch 
								{
									string caption = "XML Data Entry Error";
									string message = "There are no predefined (DTD) clusters to compute PR, R, N and S results"; 
									MessageBoxButtons button = MessageBoxButtons.OK;
									DialogResult result = MessageBox.Show(this, message, caption, button);
								}
							}
							else
							{
								// Without PR/R, each cluster is listed by the base names of its
								// files.
								for (int i = 0; i < clusters.Count; i++)
								{
									listBox1.Items.Add("");
									listBox1.Items.Add("Cluster number " + i + " comprises of the following documents :");
									foreach(object item in (ArrayList)clusters[i])
									{
										this.listBox1.Items.Add((XMLFiles[Convert.ToInt32(item)].Name).Substring(0, XMLFiles[Convert.ToInt32(item)].Name.Length - 4));
									}
								}
							}
						}
					}
					else
					{
						// Shown for a threshold outside [0, 1]; nothing is computed.
						string caption = "Parameter Data Entry Error"; 
						string message = "Threshold must be in the [0, 1] interval";
						MessageBoxButtons button = MessageBoxButtons.OK;
						DialogResult result = MessageBox.Show(this, message, caption, button);
					}
					System.Console.WriteLine(); 
				}
				else if (Mode == 5)
				{
					// Mode 5: multilevel clustering. The value is parsed here only to check
					// textBox1; if parsing fails, the box becomes "100" before the checks below.
					double Multiplication = 0;
					try
					{Multiplication = Convert.ToDouble(this.textBox1.Text);}
					catch (System.Exception ex)
					{
						string caption          = "Parameter Data Entry Error"; 
						string message          = ex.Message;
						MessageBoxButtons button = MessageBoxButtons.OK;
						DialogResult result     = MessageBox.Show(this, message, caption, button);
						textBox1.Text           = "100"; 
					}
					// The threshold step must grow the threshold: a factor above 1 for "*" and an
					// amount above 0 for "+". A value that fails either check is reset ("*" with 1
					// becomes 1.1) and the run is skipped. Any other operator text passes and
					// later adds.
					if (comboBox5.Text.Trim() == "*" && Convert.ToDecimal(textBox1.Text.Trim()) <= 1)
					{
						textBox1.Text		    = "1.1";
						string message          = "When varying the multilevel clustering threshold via the multiplication operator, the corresponding factor must be > 1";
						string caption          = "Multilevel clustering parameter entry error";
						MessageBoxButtons button = MessageBoxButtons.OK;
						DialogResult result     = MessageBox.Show(this, message, caption, button);
					}
					else if (comboBox5.Text.Trim() == "+" && Convert.ToDecimal(textBox1.Text.Trim()) <= 0)
					{
						textBox1.Text		   = "0.1";
						string message         = "When varying the multilevel clustering threshold via the addition operator, the corresponding factor must be > 0";
						string caption          = "Multilevel clustering parameter entry error";
						MessageBoxButtons button = MessageBoxButtons.OK;
						DialogResult result     = MessageBox.Show(this, message, caption, button);
					}
					else
					{
						// Clustering (Multilevel) of XML-based documents one by one	
						string [,] StringDistance = new string [XMLFiles.Length, XMLFiles.Length]; ArrayList Graph = new ArrayList();
						listBox1.Items.Add("Similarity values between XML-based documents, in ' " + this.textBox4.Text.Trim() + "' directory :");
						ArrayList FinalClusterSet = new ArrayList();
						
						// Computing an initial clustering threshold
						double Threshold = 1, Pace = 1; string Operator;
						Operator = comboBox5.Text.Trim(); 
						if (this.textBox5.Text.Trim()!="1")
						{ 
							 try 
							{ Pace = Convert.ToDouble(this.textBox5.Text);} 
							catch (System.Exception ex)    
							 { 
								 string caption         = "Parameter Data Entry Error"; 
								 string message         = ex.Message;
								 MessageBoxButtons button = MessageBoxButtons.OK;
								 DialogResult result    = MessageBox.Show(this, message, caption, button);
								 this.textBox5.Text     = "1"; Pace = 1; 
							 }
						}

						bool InvalidAlpha = false;
						for (int I = 0; I < XMLFiles.Length && !InvalidAlpha; I++)
						{
							for(int i = (I + 1); i < XMLFiles.Length; i++)
							{
								// Computing Edit Distance					
								// Cost Scheme 0 - Chawathe										
								if (comboBox6.Text=="Nierman & Jagadish")
								{
									StringDistance[I,i] = (Math.Round(ClassEditDistance.EditDistanceNiermanJagadish((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i]),6)).ToString();
								}
								else if(comboBox6.Text=="TCY - Structural App.")
								{
									if(comboBox7.Text=="Non-Leaf node TOC")
									{
										StringDistance[I,i] = (Math.Round(ClassEditDistance.EditDistanceDravomexNorlevel((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],0,0),6)).ToString();
									}
									else
									{
										StringDistance[I,i] = (Math.Round(ClassEditDistance.EditDistanceDravomexNorlevel((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],0,1),6)).ToString();
									}
								}
								else if(comboBox6.Text=="TCY - Combined App.")
								{
									double Alpha=Convert.ToDouble(textBox6.Text);
									if(Alpha<0 || Alpha>1)
									{
										string messageError="Struct/Sem Parameter should be comprised in the [0, 1] interval";
										string caption = "Parameter entry error";
										MessageBoxButtons button = MessageBoxButtons.OK;
										DialogResult result = MessageBox.Show(this, messageError, caption, button);
										InvalidAlpha = true;
										break;
									}
									StringDistance[I,i] = (Math.Round(ClassEditDistance.EditDistanceDravomexNorlevelCombinedStructuralSemantic((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],Alpha),6)).ToString();
								}
								else if (comboBox6.Text=="DCWS")
								{
									StringDistance[I,i] = (Math.Round(ClassEditDistance.EditDistanceDCWS((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i]),6)).ToString();
								}
								else if  (comboBox6.Text == "TCY - Asymetric Combined App.")
								{
									StringDistance[I,i] = (Math.Round(ClassEditDistance.EditDistance((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],5),6)).ToString();
								}
								else
								{
									StringDistance[I,i] = (Math.Round(ClassEditDistance.EditDistance((string[][]) XMLDocumentFiles[I], (string[][]) XMLDocumentFiles[i],CostModel),6)).ToString();
								}

								// Semantics			                                    S(a,b)   = 1 / (1 + d(a, b))
								string Similarity = (Math.Round(1 / (1 + (double) Convert.ToDouble(StringDistance[I,i])), 6)).ToString();
								// Keeps the minimum similarity. For example, pair similarities
								// 0.8, 0.4 and 0.6 leave Threshold at 0.4.
								if (Convert.ToDouble(Similarity) < Threshold)
								{
									Threshold = Convert.ToDouble(Similarity);
								}
								this.listBox1.Items.Add("    Sim(' " + ((XMLFiles[I].Name).Substring(0, XMLFiles[I].Name.Length - 4)) + "', ' " + ((XMLFiles[i].Name).Substring(0, XMLFiles[i].Name.Length - 4)) + "') = "+ Similarity.ToString().PadRight(10,' ') + "  -- Distance value = " + StringDistance[I,i]);
							}
						}
						if (!InvalidAlpha)
						{
							listBox1.Items.Add(""); listBox1.Items.Add(""); listBox1.Items.Add("");
							this.listBox1.Items.Add("Clustering similarity threshold pace = " + Operator + " " + textBox1.Text);

							// "Min" keeps the computed minimum as the starting threshold. A number
							// typed into comboBox8 replaces it, except 0 with "*": a product with
							// 0 stays 0, so that case shows a message and writes the computed
							// minimum into the box instead.
							if (this.comboBox8.Text != "Min")
							{
								try 
								{
									double SpecialHold = Convert.ToDouble(this.comboBox8.Text.Trim());
									if (SpecialHold == 0 && Operator == "*")
									{
										// Display Error
										string caption = "Infinite loop";
										string message = "When utilizing the multiplication operator, the initial clustering threshold must be '>0' to avoid an infinite loop"; 
										MessageBoxButtons button = MessageBoxButtons.OK;
										DialogResult result = MessageBox.Show(this, message, caption, button);
										comboBox8.Text = Threshold.ToString();
									}
									else
									{
										Threshold =  Convert.ToDouble(this.comboBox8.Text.Trim());
									}
								}
								catch (System.Exception ex)      
								{
									string caption = "Parameter Data Entry Error";
									string message = ex.Message;
									MessageBoxButtons button = MessageBoxButtons.OK;
									DialogResult result = MessageBox.Show(this, message, caption, button);
									// Text that does not parse puts the box back to "Min", and the
									// computed minimum is used.
									comboBox8.Text = "Min"; 
								}
							} // Computing Automated Clustering
							try
							{
								// AutomatedClustering receives the distance matrix, the listing,
								// the starting threshold, the pace, the step and the operator. It
								// returns one entry per level, each an ArrayList of clusters of
								// file indices. On an exception the message is listed and
								// FinalClusterSet stays empty, so no level is printed.
								FinalClusterSet = ClassClustering.AutomatedClustering(StringDistance, XMLFiles, Threshold, Pace, Convert.ToDouble(this.textBox1.Text.Trim()), Operator);
							}
							catch(System.Exception ex)
							{
								System.Console.WriteLine(" Error message " + ex.Message + ex.StackTrace);
								listBox1.Items.Add(" Error message " + ex.Message + ex.StackTrace);
							}
							for (int j = 0; j < FinalClusterSet.Count; j++)
							{
								listBox1.Items.Add("");
								listBox1.Items.Add("");
								// The printed threshold starts at the starting value and moves by
								// the step after each level. For example, 0.4 with "+" 0.1 prints
								// 0.4, 0.5, 0.6, while 0.4 with "*" 1.5 prints 0.4, 0.6, 0.9.
								this.listBox1.Items.Add("*** Cluster set " + j + " comprises of the following clusters (With Minimum Pairwise Similarity = " + Threshold + "): ");
								if (checkBox1.Checked)
								{
									try 
									{
										// The predefined clusters are rebuilt for each level, and
										// the mapping is made against that level's clusters.
										ArrayList PredefinedClusters = ClassClustering.PredefinedClusters(XMLFiles); 
										string [][] mapping = mappingToDTD(XMLFiles, (ArrayList) FinalClusterSet[j], PredefinedClusters);
										for (int k = 0; k < ((ArrayList) FinalClusterSet[j]).Count; k++)
										{
											listBox1.Items.Add("");
											listBox1.Items.Add("Cluster number " + k + " comprises of the following documents :");
											foreach(object item in (ArrayList)((ArrayList)FinalClusterSet[j])[k])
											{
												this.listBox1.Items.Add((XMLFiles[Convert.ToInt32(item)].Name).Substring(0, XMLFiles[Convert.ToInt32(item)].Name.Length - 4));
											}
											if (mapping[k][1].Trim()!="")
											{
												listBox1.Items.Add("Cluster number " + k + " is mapped to '" + mapping[k][1] + "' with average similarity " + mapping[k][0]);
											}
											else
											{
												listBox1.Items.Add("Cluster number " + k + " is not mapped to any DTD.");
											}
										}
										listBox1.Items.Add("");
										listBox1.Items.Add("Detailed Precision and Recall parameter values :");
										this.PrecisionRecall(XMLFiles, mapping, (ArrayList) FinalClusterSet[j], PredefinedClusters);
									}
									catch
									{
										// The message is shown for the first level only, so a
										// folder without predefined clusters raises one dialog,
										// not one per level.
										if (j == 0)
										{
											string caption = "XML Data Entry Error";
											string message = "There are no predefined (DTD) clusters to compute P/PR results"; 
											MessageBoxButtons button = MessageBoxButtons.OK;
											DialogResult result = MessageBox.Show(this, message, caption, button);
										}
									}
								}
								else
								{
									for (int k = 0; k < ((ArrayList) FinalClusterSet[j]).Count; k++)
									{
										listBox1.Items.Add("");
										listBox1.Items.Add("Cluster number " + k + " comprises of the following documents :");
										foreach(object item in (ArrayList)((ArrayList)FinalClusterSet[j])[k])
										{
											this.listBox1.Items.Add((XMLFiles[Convert.ToInt32(item)].Name).Substring(0, XMLFiles[Convert.ToInt32(item)].Name.Length - 4));
										}
									}
								}
								// Advances the printed threshold for the next level. Any operator
								// other than "*" adds.
								if(Operator == "*")
								{
									Threshold *= Convert.ToDouble(this.textBox1.Text.Trim());
								}
								else
								{
									Threshold += Convert.ToDouble(this.textBox1.Text.Trim());
								}

							}
						}
					}
    	    	    Console.WriteLine("");
				}
			}
			// For example, 25,000,000 ticks between start and end give 2.5 seconds.
			long endTime = System.DateTime.Now.Ticks;
			double execTime = Convert.ToDouble(endTime - startTime) / 10000000;
			
			textBox3.Text=execTime.ToString();
			listBox1.Items.Add("");
			listBox1.Items.Add("Execution time (in seconds) = " + execTime);

			// write the log file
			string newFile = @".\LogFiles\testLog" + countTests + ".txt";
			CreateF(newFile);

			// End Operations
			button4.Enabled = true;
    	    this.label8.Focus();
		}
		#endregion
		#region PrecisionRecall                                     (Form3)
		/// <summary>
		/// For each mapped cluster it counts a (members whose set prefix equals the mapped name), b
		/// (members from other sets) and c (members of the matching predefined cluster missing from
		/// this cluster). It sums these over all clusters and reports Precision a/(a+b), Recall
		/// a/(a+c), Noise b/(a+b) and Silence c/(a+c). For example, a=8, b=2, c=4 give 0.8,
		/// 0.666667, 0.2 and 0.333333.
		/// </summary>
		private void PrecisionRecall(FileInfo[] XMLFiles, string[][] AveMaxSimilarities, ArrayList clusters, ArrayList DTDClusters)
		{
			ArrayList a = new ArrayList();
			ArrayList b = new ArrayList();
			ArrayList c = new ArrayList(); 
			double TotalA, TotalB, TotalC, Precision, Recall, Noise, Silence;
			double a_int = 0, b_int = 0, c_int = 0;

			// Row i of the mapping belongs to clusters[i]. Clusters left unmapped are skipped and
			// add nothing to the totals.
			for (int i = 0; i < AveMaxSimilarities.Length; i ++)
			{
				if (AveMaxSimilarities[i][1] != "")
				{
					// Compute a_int and b_int
					for(int it = 0; it < ((ArrayList) clusters[i]).Count; it++)
					{
						if (AveMaxSimilarities[i][1] == (XMLFiles[Convert.ToInt32(((ArrayList) clusters[i])[it])].Name).Substring(0, XMLFiles[Convert.ToInt32(((ArrayList) clusters[i])[it])].Name.IndexOf("_", 0, XMLFiles[Convert.ToInt32(((ArrayList) clusters[i])[it])].Name.Length))) 
						{
							// A member whose prefix before the first '_' equals the mapped name
							// counts as correctly placed. For example, "A_3.xml" in a cluster
							// mapped to "A" adds 1 to a.
							a_int = a_int + 1;
						}
						else
						{
							b_int = b_int + 1;
						}
					}				
					// Compute c_int
					for (int it = 0; it < DTDClusters.Count; it++)
					{
						// A predefined cluster is found by the prefix of its first file, the same
						// way mappingToDTD named it.
						if (AveMaxSimilarities[i][1] == (XMLFiles[Convert.ToInt32(((ArrayList) DTDClusters[it])[0])].Name).Substring(0, XMLFiles[Convert.ToInt32(((ArrayList) DTDClusters[it])[0])].Name.IndexOf("_", 0, XMLFiles[Convert.ToInt32(((ArrayList) DTDClusters[it])[0])].Name.Length))) 
						{
							for (int ia = 0; ia < ((ArrayList) DTDClusters[it]).Count; ia++)
							{
								for (int ib = 0; ib < ((ArrayList) clusters[i]).Count; ib++)
								{
									// Counts the files that appear in both the predefined cluster
									// and this cluster, comparing trimmed file names. The line
									// after the loop turns that overlap into the number missing: a
									// predefined cluster of 10 files with 7 here gives c = 3.
									if (((XMLFiles[Convert.ToInt32(((ArrayList) DTDClusters[it])[ia])].Name).ToString()).Trim() == ((XMLFiles[Convert.ToInt32(((ArrayList) clusters[i])[ib])].Name).ToString()).Trim())
									{
										c_int++;
									}
								}
							}
							// There is a need to correct the c_int parameter value (if 2 clusters are mapped to a same DTD with a maximum similarity)
						    c_int = ((ArrayList) DTDClusters[it]).Count - c_int;															
						}
					}									
					// Stores this cluster's counts, lists them, and zeroes the counters for the
					// next mapped cluster.
					a.Add(a_int); b.Add(b_int); c.Add(c_int);
					listBox1.Items.Add("Cluster " + i + " has a=" + a_int + " - b=" + b_int + " - c=" + c_int);				   					
					a_int = 0; b_int=0; c_int = 0;
				}
			}			
			TotalA = 0; TotalB = 0; TotalC = 0;			
			foreach(double item in a)
			{
				TotalA = TotalA + item;
			}
			foreach(double item in b)
			{
				TotalB = TotalB + item;
			}
			foreach(double item in c)
			{
				TotalC = TotalC + item;
			}			
			// When no cluster was mapped, all totals are 0 and the four ratios print as NaN.
			Precision = Math.Round(TotalA/(TotalA+TotalB), 6);
			Recall = Math.Round(TotalA/(TotalA+TotalC), 6);
			Noise = Math.Round(TotalB/(TotalA+TotalB), 6);
			Silence = Math.Round(TotalC/(TotalA+TotalC), 6);
			listBox1.Items.Add(" -------------------");
			listBox1.Items.Add(" Parameters computed over all clusters: a=" + TotalA + " - b=" + TotalB + " - c=" + TotalC);
			listBox1.Items.Add(" Global Precision = " + Precision);
			listBox1.Items.Add(" Global Recall = " + Recall);
			listBox1.Items.Add(" Global Noise = " + Noise);
			listBox1.Items.Add(" Global Silence = " + Silence);
		}
		#endregion
		#region mappingToDTD                                        (Form3)
		/// <summary>
		/// Gives each cluster the name of the predefined cluster with the highest average
		/// similarity to it, then lets only the most similar cluster keep each name. Slot [i][0]
		/// holds the similarity text and [i][1] the name, or "" when no similarity is above 0 or
		/// the name went to another cluster.
		/// </summary>
		private string[][] mappingToDTD(FileInfo[] XMLFiles, ArrayList clusters, ArrayList DTDClusters)
		{
			// Holds the average similarity of each found cluster (rows) to each predefined cluster
			// (columns).
			double[,] InterClusterAveSimilarity = new double[clusters.Count, DTDClusters.Count];
			string [][] MaxSimilarities = new string [clusters.Count][];
			for (int i=0; i < clusters.Count; i++)
			{
				MaxSimilarities[i] = new string[2];
				// Starting at "0" means that only a positive average can set a name. Because the
				// comparison is strict, a tie keeps the earlier predefined cluster.
				MaxSimilarities[i][0] = "0";
				MaxSimilarities[i][1] = "";
			}
			for (int i=0; i < clusters.Count; i++)
			{
				for (int j=0; j < DTDClusters.Count; j++)
				{
					InterClusterAveSimilarity[i,j] = InterClusterAverageSimilarity((ArrayList)clusters[i], (ArrayList)DTDClusters[j]); 					
					if (Convert.ToDouble(MaxSimilarities[i][0]) < InterClusterAveSimilarity[i,j])
					{
						MaxSimilarities[i][0] = InterClusterAveSimilarity[i,j].ToString();
						// The name is the part before the first '_' in the file name of the
						// predefined cluster's first member.
						MaxSimilarities[i][1] = (XMLFiles[Convert.ToInt32(((ArrayList)DTDClusters[j])[0])].Name).Substring(0, XMLFiles[Convert.ToInt32(((ArrayList) DTDClusters[j])[0])].Name.IndexOf("_", 0, XMLFiles[Convert.ToInt32(((ArrayList) DTDClusters[j])[0])].Name.Length));
					}					
				}
			}

			// When two clusters received the same name, the one with the lower similarity loses
			// it, and on a tie the earlier cluster keeps it. For example, clusters 0 and 2 both
			// named "A" with 0.7 and 0.8 leave cluster 0 with "". Rows already holding "" also
			// compare equal, but clearing them changes nothing.
			for (int i=0; i < MaxSimilarities.Length; i++)
			{
				for (int j=i+1; j < MaxSimilarities.Length; j++)
				{
					if (MaxSimilarities[i][1] == MaxSimilarities[j][1])
					{
						if (Convert.ToDouble(MaxSimilarities[i][0]) >= Convert.ToDouble(MaxSimilarities[j][0]))
						{
							MaxSimilarities[j][1] = "";
						}
						else
						{
							MaxSimilarities[i][1] = "";
						}
					}
				}
			}
			return MaxSimilarities;
		}
		#endregion
		#region InterClusterAverageSimilarity                       (Form3)
		/// <summary>
		/// Averages the similarity 1 / (1 + d) over every pair formed by one document of each
		/// cluster, using the algorithm chosen in comboBox6. For example, clusters of 2 and 3
		/// documents give 6 pairs.
		/// </summary>
		private double InterClusterAverageSimilarity(ArrayList cluster1, ArrayList cluster2)
		{
			double[,] Distance = new double[XMLDocumentFiles.Count, XMLDocumentFiles.Count];
			double Similarity; 
			double AveSimilarity = 0;
			int count = 0;
			bool InvalidAlpha = false;
			// The clusters hold indices into XMLDocumentFiles, so this relies on the listing they
			// came from matching the upload order.
			for (int i=0; i<cluster1.Count && !InvalidAlpha; i++)
			{
				for (int j=0; j<cluster2.Count; j++)
				{
					// Computing Edit Distance					
					// Cost Scheme 0 - Chawathe										
					if (comboBox6.Text=="Nierman & Jagadish")
					{
						Distance[i,j] = Math.Round(ClassEditDistance.EditDistanceNiermanJagadish((string[][]) XMLDocumentFiles[Convert.ToInt32(cluster1[i])], (string[][]) XMLDocumentFiles[Convert.ToInt32(cluster2[j])]),6);
					}
					else if(comboBox6.Text=="TCY - Structural App.")
					{
						if(comboBox7.Text=="Non-Leaf node TOC")
						{
							Distance[i,j] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevel((string[][]) XMLDocumentFiles[Convert.ToInt32(cluster1[i])], (string[][]) XMLDocumentFiles[Convert.ToInt32(cluster2[j])],0,0),6);
						}
						else
						{							
							Distance[i,j] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevel((string[][]) XMLDocumentFiles[Convert.ToInt32(cluster1[i])], (string[][]) XMLDocumentFiles[Convert.ToInt32(cluster2[j])],0,1),6);
						}
					}
					else if(comboBox6.Text=="TCY - Combined App.")
					{
						double Alpha=Convert.ToDouble(textBox6.Text);
						if(Alpha<0 || Alpha>1)
						{
							string messageError="Struct/Sem Parameter should be comprised in the [0, 1] interval";
							string caption = "Parameter entry error";
							MessageBoxButtons button = MessageBoxButtons.OK;
							DialogResult result = MessageBox.Show(this, messageError, caption, button);
							InvalidAlpha = true;
							break;
						}						
						Distance[i,j] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevelCombinedStructuralSemantic((string[][]) XMLDocumentFiles[Convert.ToInt32(cluster1[i])], (string[][]) XMLDocumentFiles[Convert.ToInt32(cluster2[j])],Alpha),6);
					}
					else if (comboBox6.Text=="DCWS")
					{
						Distance[i,j] = Math.Round(ClassEditDistance.EditDistanceDCWS((string[][]) XMLDocumentFiles[Convert.ToInt32(cluster1[i])], (string[][]) XMLDocumentFiles[Convert.ToInt32(cluster2[j])]),6);
					}
					else if  (comboBox6.Text == "TCY - Asymetric Combined App.")
					{
						Distance[i,j] = Math.Round(ClassEditDistance.EditDistance((string[][]) XMLDocumentFiles[Convert.ToInt32(cluster1[i])], (string[][]) XMLDocumentFiles[Convert.ToInt32(cluster2[j])],5),6);
					}
					else
					{
						Distance[i,j] = Math.Round(ClassEditDistance.EditDistance((string[][]) XMLDocumentFiles[Convert.ToInt32(cluster1[i])], (string[][]) XMLDocumentFiles[Convert.ToInt32(cluster2[j])],CostModel),6);
					}				
					// Every pair adds its rounded similarity to the sum, and count tracks the
					// number of pairs for the division.
					Similarity = Math.Round(1 / (1 + (double) Distance[i,j]), 6); AveSimilarity = AveSimilarity + Similarity;
					count++;
				}
			}
			// After an alpha error the loops stop and the partial sum is returned without
			// division. An empty cluster gives count 0 and a NaN average.
			if (!InvalidAlpha)
			{
				AveSimilarity = Math.Round(AveSimilarity / count, 6);
			}
			return AveSimilarity;
		}
		#endregion
		#region DefineUserClusters                                  (Form3)
		/// <summary>
		/// Prefixes every file of a set assigned to a user cluster with that cluster's name plus
		/// '_'. For example, "A_1.xml" in the first cluster becomes "UserCluster0_A_1.xml", so the
		/// text before the first '_' now names the user cluster. The files pass through a
		/// SystemTemp subfolder and are moved back, and XMLDocumentFiles is then reordered to the
		/// new listing.
		/// </summary>
		private void DefineUserClusters()
		{
			string pathname = this.textBox4.Text.Trim();
			DirectoryInfo XMLFolder = new DirectoryInfo(pathname);
			FileInfo[] XMLFiles = XMLFolder.GetFiles();
			// The path is joined with a backslash, as for the other file moves in this form.
			string newPath = pathname + "\\SystemTemp";
			if(!Directory.Exists(newPath))
			{
				Directory.CreateDirectory(newPath);
			}
			for(int i=0; i<XMLFiles.Length; i++)
			{
				bool Moved = false;
				// The first user cluster that lists the file's set wins, and Moved stops the
				// search over the remaining clusters.
				for (int j = 0; j < this.UserClusters.Count && !Moved; j++)
				{
					foreach(object item in (ArrayList)UserClusters[j])
					{
						// Reached only after checkBox2 confirmed that every name contains '_'.
						// Files whose set is in no cluster keep their name and stay in the folder.
						if (item.ToString() == XMLFiles[i].Name.Substring(0, XMLFiles[i].Name.IndexOf("_",0, XMLFiles[i].Name.Length)))
						{
							// FileInfo.MoveTo updates the instance to its new path, so XMLFiles
							// ends up holding the old listing order under the new names, which
							// MatchListing needs.
							XMLFiles[i].MoveTo(newPath + "\\" + UserClusterNames[j] + "_" + XMLFiles[i].Name.ToString());
							Moved = true;
							break;
						}
					}
				}
				System.Console.WriteLine("");
			}
			// Moves the renamed files from SystemTemp back into the folder under the same new
			// names.
			DirectoryInfo XMLFolder1 = new DirectoryInfo(newPath);
			FileInfo[] XMLFiles1 = XMLFolder1.GetFiles();
			for(int i=0; i<XMLFiles1.Length; i++)
			{
				XMLFiles1[i].MoveTo(pathname + "\\" + XMLFiles1[i].Name.ToString());
			}
			Directory.Delete(newPath, true);
			// The new names sort differently, so the parsed documents must be reordered to match
			// the new listing before any index is used again.
			this.MatchListing(XMLFiles);
			this.UserDefinedClusters = true;
		}
		#endregion 
		#region RestoreDTDClusters								    (Form3)
		/// <summary>
		/// Strips everything up to and including the first '_' from each file name in the folder:
		/// "UserCluster0_A_1.xml" becomes "A_1.xml". It then reorders XMLDocumentFiles to match and
		/// forgets the user clusters. DefineUserClusters runs only after every set has been
		/// assigned, so each file carries such a prefix when this is called.
		/// </summary>
		private void RestoreDTDClusters()
		{
			string pathname = this.textBox4.Text.Trim();
			DirectoryInfo XMLFolder = new DirectoryInfo(pathname);
			FileInfo[] XMLFiles = XMLFolder.GetFiles();
			string newPath = pathname + "\\SystemTemp";
			// SystemTemp is created, any files in it are moved back into the folder, and then it
			// is deleted; the renames themselves happen directly in the folder.
			if(!Directory.Exists(newPath))
			{
				Directory.CreateDirectory(newPath);
			}
			for (int i=0; i < XMLFiles.Length; i++)
			{
				// The substring starts one past the first '_' and runs to the end of the name.
				XMLFiles[i].MoveTo(pathname + "\\" + XMLFiles[i].Name.Substring(XMLFiles[i].Name.IndexOf("_", 0, XMLFiles[i].Name.Length) + 1, (XMLFiles[i].Name.Length - (XMLFiles[i].Name.IndexOf("_", 0, XMLFiles[i].Name.Length) + 1))));
			}
			DirectoryInfo XMLFolder1 = new DirectoryInfo(newPath);
			FileInfo[] XMLFiles1 = XMLFolder1.GetFiles();
			for(int i=0; i<XMLFiles1.Length; i++)
			{
				XMLFiles1[i].MoveTo(pathname + "\\" + XMLFiles1[i].Name.ToString());
			}
			Directory.Delete(newPath, true);
			// XMLFiles now holds the restored names in the order of the renamed listing, which
			// lets MatchListing find each document's old index.
			this.MatchListing(XMLFiles);
			UserDefinedClusters = false;
			// Only the finished clusters and their names are cleared here; checkBox2's handler
			// also clears the cluster under construction.
			UserClusterNames.Clear();
			UserClusters.Clear();
		}
		#endregion
		#region MatchListing                                        (Form3)
		/// <summary>
		/// Puts XMLDocumentFiles in the order of a new listing of the folder in textBox4 once its
		/// files are renamed; Renamed holds the files of the old listing under their new names.
		/// </summary>
		private void MatchListing(FileInfo[] Renamed)
		{
			// Looks up each file of the new listing by name in Renamed and takes the document at
			// that index. For example, Renamed [X_a, Y_b] with documents [Da, Db] and a new
			// listing [Y_b, X_a] gives [Db, Da]. A name missing from Renamed gives index -1, and
			// the indexer throws.
			ArrayList Documents = new ArrayList();
			foreach (FileInfo XMLFile in new DirectoryInfo(this.textBox4.Text.Trim()).GetFiles())
			{
				Documents.Add(XMLDocumentFiles[Array.FindIndex(Renamed, Old => Old.Name == XMLFile.Name)]);
			}
			XMLDocumentFiles = Documents;
		}
		#endregion
		#region CreateF										        (Form3)
		private void CreateF(string Chemin)
		{
			string path = Chemin;
			// File.Create replaces any existing file of the same name.
			FileStream myFile = File.Create(path);
			StreamWriter myStreamWriter = new StreamWriter(myFile);
 
			foreach( object Elt in this.listBox1.Items)
			{
				// listBox1 holds only strings, so each item is written as one line.
				myStreamWriter.WriteLine((string) Elt);			
			}
  
			// Closing the writer flushes the text and closes the file stream under it.
			myStreamWriter.Close();
		}
		#endregion 

		#region textBox2_TextChanged								 (Form3)
		/// <summary>
		/// Disables Compute and the document choice while the threshold text changes.
		/// </summary>
		private void textBox2_TextChanged(object sender, System.EventArgs e)
		{
			button4.Enabled    = false;
			comboBox2.Enabled  = false;
		}
		#endregion

		#region comboBox2_SelectedIndexChanged				 (Form3)
		/// <summary>
		/// Relists the folder and points ChosenDoc at the file whose base name matches the chosen
		/// item. If no file matches, ChosenDoc keeps its previous value.
		/// </summary>
		private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Opening Ensuing The Directory
			string pathname = this.textBox4.Text.Trim();
			DirectoryInfo XMLFolder = new DirectoryInfo(pathname);
			FileInfo[] XMLFiles = XMLFolder.GetFiles();
			for (int i=0; i<XMLFiles.Length; i++)
				if (XMLFiles[i].Name.Substring(0, XMLFiles[i].Name.Length - 4) == this.comboBox2.SelectedItem.ToString())
				{ChosenDoc = i;}
		}
		#endregion

		#region comboBox3_SelectedIndexChanged				 (Form3)
		/// <summary>
		/// Disables the list, the document choice and Compute while the comparison type changes.
		/// </summary>
		private void comboBox3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			listBox1.Enabled    = false;
			comboBox2.Enabled   = false;
			label2.Enabled      = false;
			button4.Enabled     = false;			
		}
		#endregion

		#region button5_Click							(Form3)
		private void button5_Click(object sender, System.EventArgs e)
		{
			
		}
		#endregion

		/// <summary>
		/// Returns to the main menu from the File menu. Renamed files are restored before the
		/// prompt, so the restore happens even when the user cancels.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			if (UserDefinedClusters)
			{
				RestoreDTDClusters();
			}
			// Revert to main menu
			if (UserFolders.Count != 0 || countTests != 0)
			{
				string title = "Directory Deletion" ;
				string message = "Please advise that all user directories and logFiles will be deleted";
				MessageBoxButtons button = MessageBoxButtons.OKCancel;
				DialogResult result = MessageBox.Show(this, message, title, button);
				if (result == DialogResult.OK)
				{
					foreach (DirectoryInfo Folder in UserFolders) Folder.Delete(true);
					DirectoryInfo logFiles = new DirectoryInfo(@".\logFiles");
					FileInfo[] logFilesFolder = logFiles.GetFiles();
					foreach (FileInfo File in logFilesFolder) File.Delete();
					MainMenu Menu = new MainMenu();
					Menu.Show();
					Close();
				}
			}
			else
			{
				MainMenu Menu = new MainMenu();
				Menu.Show();
				Close();
			}

		}

		/// <summary>
		/// Switches to Form2 for one-to-one comparisons, with the same restore, prompt and
		/// deletions as the other menu handlers.
		/// </summary>
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			if (UserDefinedClusters)
			{
				RestoreDTDClusters();
			}
			// Revert to Form2
			if (UserFolders.Count != 0 || countTests != 0)
			{
				string title = "Directory Deletion" ;
				string message = "Please advise that all user directories and logFiles will be deleted";
				MessageBoxButtons button = MessageBoxButtons.OKCancel;
				DialogResult result = MessageBox.Show(this, message, title, button);
				if (result == DialogResult.OK)
				{
					foreach (DirectoryInfo Folder in UserFolders) Folder.Delete(true);
					DirectoryInfo logFiles = new DirectoryInfo(@".\logFiles");
					FileInfo[] logFilesFolder = logFiles.GetFiles();
					foreach (FileInfo File in logFilesFolder) File.Delete();
					Form2 Option = new Form2();
					Option.Show();
					Close();
				}
			}
			else
			{
				Form2 Option = new Form2();
				Option.Show();
				Close();
			}
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Exit: restores renamed files, asks before deleting folders and logs when there are any,
		/// and ends the process with code 0. Cancel leaves the application running.
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			if (UserDefinedClusters)
			{
				RestoreDTDClusters();
			}
			if (UserFolders.Count != 0 || countTests != 0)
    	    {
				string title = "Directory Deletion" ;
				string message = "Please advise that all user directories and logFiles will be deleted";
				MessageBoxButtons button = MessageBoxButtons.OKCancel;
				DialogResult result = MessageBox.Show(this, message, title, button);
				if (result == DialogResult.OK)
				{
					foreach (DirectoryInfo Folder in UserFolders) Folder.Delete(true);
					DirectoryInfo logFiles = new DirectoryInfo(@".\logFiles");
					FileInfo[] logFilesFolder = logFiles.GetFiles();
					foreach (FileInfo File in logFilesFolder) File.Delete();
					// Environment.Exit ends the whole process, not only this form.
					System.Environment.Exit(0);
				}
			}
    	    else
    	    {
    	    	System.Environment.Exit(0);
    	    }
		}

		/// <summary>
		/// Shows the option controls that the chosen algorithm needs. label15 first gets its
		/// default text, position and size back, since the combined variant moves and relabels it.
		/// Text that matches no case leaves the other controls as they were.
		/// </summary>
		private void comboBox6_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			label15.Text="SubTree cost scheme";
			label15.Location=new Point(410,445);
			label15.Size = new System.Drawing.Size(128, 20);
			switch (comboBox6.SelectedItem.ToString())
			{
				case "Nierman & Jagadish" :   comboBox1.Enabled = false; label15.Enabled = false; comboBox7.Enabled = false;
											  comboBox7.Visible = false;label15.Enabled=false;label15.Visible=false;
											  comboBox1.Visible =false; label7.Visible = false;textBox6.Visible=false;break;
				case "DCWS"               :   comboBox1.Enabled=false; label15.Enabled = false; comboBox7.Enabled=false;
											  comboBox7.Visible=false; label15.Enabled=false; label15.Visible=false;
											  comboBox1.Visible=false; label7.Visible = false;textBox6.Visible=false;break;
				// The structural variant shows comboBox7, whose TOC choice selects the last
				// argument of EditDistanceDravomexNorlevel.
				case "TCY - Structural App." :comboBox1.Enabled=false;label7.Enabled=false;  comboBox7.Enabled=true;
											  comboBox7.Visible=true;label15.Enabled=true;   label15.Visible=true;comboBox1.Visible=false;label7.Visible = false;textBox6.Visible=false;break;
				// The combined variant shows the alpha box and resets it to "0" each time it is
				// chosen. label15 is relabelled and moved next to that box.
				case "TCY - Combined App."  :comboBox1.Enabled=false;label7.Enabled=false;  textBox6.Visible=true;textBox6.Text="0";
											  comboBox7.Visible=false;label15.Enabled=true;label15.Visible=true;label15.Text="Sem/Struct parameter alpha";
											  label15.Location=new Point(375,408);label15.Size=new System.Drawing.Size(170,20);comboBox1.Visible=false;
											  label7.Visible = false;textBox6.Visible=true;break;
				// Chawathe and the asymmetric variant enable comboBox1, because those two paths
				// read CostModel or a fixed code; the TOC and alpha controls are hidden.
				case "Chawathe"             :   comboBox1.Enabled=true; label7.Enabled=false; comboBox7.Enabled=false;
											  comboBox7.Visible = false; label15.Enabled = false;label15.Visible=false;
											  textBox6.Visible=false;break;
				case "TCY - Asymetric Combined App."      :                                             comboBox1.Enabled=true;label7.Enabled=false;comboBox7.Enabled=false;
											  comboBox7.Visible = false; label15.Enabled = false;   label15.Visible=false;
											  textBox6.Visible=false;break;
			}
		}

		/// <summary>
		/// Lists the predefined clusters of the folder's files, one block per cluster, under the
		/// existing list content.
		/// </summary>
		private void button1_Click_1(object sender, System.EventArgs e)
		{
			listBox1.Enabled = true;
			string pathname = this.textBox4.Text.Trim();
			DirectoryInfo XMLFolder = new DirectoryInfo(pathname);          
			FileInfo[] XMLFiles = XMLFolder.GetFiles();
			ArrayList clusters = ClassClustering.PredefinedClusters(XMLFiles); 
			for (int i = 0; i < clusters.Count; i++)
			{
				listBox1.Items.Add("");
				listBox1.Items.Add(" Cluster number " + i + " comprises of the following documents :");
				foreach(object item in (ArrayList)clusters[i])
				{
					this.listBox1.Items.Add((XMLFiles[Convert.ToInt32(item)].Name).Substring(0, XMLFiles[Convert.ToInt32(item)].Name.Length - 4));
				}
			}
		}

		/// <summary>
		/// Switches to Form5 for one-to-one XML/DTD comparisons, after restoring renamed files and,
		/// when needed, asking before deleting folders and logs.
		/// </summary>
		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			if (UserDefinedClusters)
			{
				RestoreDTDClusters();
			}
			// Switch to Form5
			if (UserFolders.Count != 0 || countTests != 0)
    	    {
				string title = "Directory Deletion" ;
				string message = "Please advise that all user directories and logFiles will be deleted";
				MessageBoxButtons button = MessageBoxButtons.OKCancel;
				DialogResult result = MessageBox.Show(this, message, title, button);
				if (result == DialogResult.OK)
				{
					foreach (DirectoryInfo Folder in UserFolders) Folder.Delete(true);
					DirectoryInfo logFiles = new DirectoryInfo(@".\logFiles");
					FileInfo[] logFilesFolder = logFiles.GetFiles();
					foreach (FileInfo File in logFilesFolder) File.Delete();
					Form5 XMLs = new Form5();
					XMLs.Show();
					Close();
				}
			}
			else
			{
				Form5 XMLs = new Form5();
				XMLs.Show();
				Close();
			}
			
		}

		/// <summary>
		/// Switches to Form7 for set comparisons and classification, with the same restore and
		/// delete prompt as the other menu handlers.
		/// </summary>
		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			if (UserDefinedClusters)
			{
				RestoreDTDClusters();
			}
			// Switch to Form7
			if (UserFolders.Count != 0 || countTests != 0)
			{
				string title = "Directory Deletion" ;
				string message = "Please advise that all user directories and logFiles will be deleted";
				MessageBoxButtons button = MessageBoxButtons.OKCancel;
				DialogResult result = MessageBox.Show(this, message, title, button);
				if (result == DialogResult.OK)
				{
					foreach (DirectoryInfo Folder in UserFolders) Folder.Delete(true);
					DirectoryInfo logFiles = new DirectoryInfo(@".\logFiles");
					FileInfo[] logFilesFolder = logFiles.GetFiles();
					foreach (FileInfo File in logFilesFolder) File.Delete();
					Form7 Form = new Form7();
					Form.Show();
					Close();
				}
			}
			else
			{
				Form7 Form = new Form7();
				Form.Show();
				Close();
			}
			
		}

		private void button1_Click_2(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Browse: puts renamed files back before the path can change, because the restore reads
		/// the folder named in textBox4. Cancelling the dialog keeps the old path.
		/// </summary>
		private void button5_Click_1(object sender, System.EventArgs e)
		{
			if (UserDefinedClusters)
			{
				RestoreDTDClusters();
			}
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				textBox4.Text = folderBrowserDialog1.SelectedPath;
			}
			this.label8.Focus();
		}

		/// <summary>
		/// Shows the controls for the chosen comparison type and sets Mode. Any user clusters are
		/// dropped first, so files are back under their set names before a new mode reads them.
		/// </summary>
		private void comboBox3_SelectedIndexChanged_1(object sender, System.EventArgs e)
		{
			if (checkBox2.Checked)
			{
				if(UserDefinedClusters)
				{
					RestoreDTDClusters();
				}
				// Unchecking fires checkBox2's handler, which clears the cluster lists and hides
				// their controls.
				checkBox2.Checked = false;
			}
			// Compute is hidden only while two sets cannot be told apart.
			button4.Visible = true;
			// Each case hides the controls of the other modes. Compute was made visible just
			// above, and Mode 3 hides it again if the sets cannot be told apart.
			switch (comboBox3.SelectedItem.ToString())
			{
				// Mode 1 needs only the document choice, so comboBox2 is shown and every
				// clustering control is hidden.
				case "Comparing an XML document to remaining directory documents" : Mode = 1;
					comboBox2.Visible=true;
					label2.Visible = true;

					comboBox4.Visible = false;
					label10.Visible = false;
					comboBox5.Visible = false;
					comboBox8.Visible = false;
					textBox5.Visible = false;
					textBox1.Visible = false;
					label1.Visible = false;
					label3.Visible = false;
					label4.Visible = false;
					
					checkBox1.Visible = false;
					label6.Visible = false;
					textBox2.Visible = false;
					label9.Visible = false;
					label11.Visible = false;
					
					
					checkBox2.Visible = false;
					checkBox2.Checked = false;
					comboBox9.Visible = false;
					comboBox9.Items.Clear();
					comboBox9.Text = "";
					label16.Visible = false;					
					button1.Visible = false;
					button2.Visible = false;
					break;
				
				// Mode 2 compares every document with every other one, so no document or set
				// choice is shown.
				case "Comparing XML directory documents, one by one" : Mode = 2;
					comboBox2.Visible = false;
					label2.Visible = false;
					
					comboBox4.Visible = false;
					label10.Visible = false;
					label10.Visible = false;
					comboBox5.Visible = false;
					comboBox8.Visible = false;
					textBox5.Visible = false;
					textBox1.Visible = false;
					label1.Visible = false;
					label3.Visible = false;
					label4.Visible = false;

					checkBox1.Visible = false;
					label6.Visible = false;
					textBox2.Visible = false;
					label9.Visible = false;
					label11.Visible = false;
					
					
					checkBox2.Visible = false;
					checkBox2.Checked = false;
					comboBox9.Visible = false;
					comboBox9.Items.Clear();
					comboBox9.Text = "";
					label16.Visible = false;									
					button2.Visible = false;
					button1.Visible = false;
					break;
				// Mode 3 lists the distinct set prefixes of a fresh listing in comboBox4, in
				// first-seen order. For example, A_1, A_2 and B_1 give A and B.
				case "Comparing two sets of XML documents" : 
					
					comboBox5.Visible = false;
					textBox1.Visible = false;
					comboBox8.Visible = false;
					textBox5.Visible = false;
					checkBox1.Visible = false;
					label6.Visible = false;
					textBox2.Visible = false;
					label9.Visible = false;
					label11.Visible = false;
					
					
					checkBox2.Visible = false;
					checkBox2.Checked = false;
					comboBox9.Visible = false;
					comboBox9.Items.Clear();
					comboBox9.Text = "";
					label16.Visible = false;
					button1.Visible = false;
					button2.Visible = false;
			
					Mode = 3;
					this.comboBox2.Visible         = false;
					this.label2.Visible            = false;
					bool OnceOrNot                 = true;
					// Display set of XML documents
					string pathname                = this.textBox4.Text.Trim();
					ArrayList SetOfDoc             = new ArrayList();
					comboBox4.Items.Clear();
					DirectoryInfo XMLFolder        = new DirectoryInfo(pathname);
					FileInfo[] XMLFiles            = XMLFolder.GetFiles();
					for(int i=0; i<XMLFiles.Length; i++)
					{
						Console.WriteLine(XMLFiles[i].Name + " i = " + i);
						bool boolDoc=true;
						// A name without '_' cannot be split into a set, so the scan stops and the
						// error branch below runs.
						if(XMLFiles[i].Name.IndexOf("_",0,XMLFiles[i].Name.Length) == -1)
						{
							OnceOrNot = false; 
							break;
						}
						foreach (object Doc in SetOfDoc)
						{
							if ((string) Doc == XMLFiles[i].Name.Substring(0, XMLFiles[i].Name.IndexOf("_",0, XMLFiles[i].Name.Length)))
							{
								boolDoc=false; break;								
							}
						}
						if (boolDoc)
						{
							SetOfDoc.Add(XMLFiles[i].Name.Substring(0, XMLFiles[i].Name.IndexOf("_",0, XMLFiles[i].Name.Length)));
							comboBox4.Items.Add(XMLFiles[i].Name.Substring(0, XMLFiles[i].Name.IndexOf("_",0, XMLFiles[i].Name.Length)));
						}
					}
					if(!OnceOrNot)
					{
						comboBox4.Items.Clear();
						comboBox4.Visible = false;
						button4.Visible = false;
						listBox1.Enabled = false;
						string caption = "XML Data Entry Error";
						string message = "System unable to distinguish sets of XML document";
						MessageBoxButtons button = MessageBoxButtons.OK;
						DialogResult result = MessageBox.Show(this, message, caption, button);
					}
					else
					{
						// Preselects the set of the first file in the listing.
						comboBox4.Text = XMLFiles[0].Name.Substring(0, XMLFiles[0].Name.IndexOf("_",0, XMLFiles[0].Name.Length));
						comboBox4.Visible=true;
						label10.Visible=true;
						label10.Enabled=true;
						comboBox4.Enabled=true;
					}
					label1.Visible = false;
					label3.Visible = false;
					label4.Visible = false;
					
					break;
					
				// Mode 4 shows the clustering threshold, the PR/R option and the user-cluster
				// option.
				case "Single-level clustering of XML documents": Mode = 4;
					comboBox2.Visible=false;
					label2.Visible=false;
					comboBox4.Visible=false;
					label10.Visible=false;
					label10.Visible=false;
					comboBox5.Visible = false;
					comboBox8.Visible = false;
					textBox5.Visible=false;
					textBox1.Visible=false;
					label1.Visible = false;
					label3.Visible = false;
					label4.Visible = false;

					checkBox1.Visible=true;
					label6.Visible=true;
					textBox2.Visible=true;
					
					label9.Visible = false;
					label11.Visible = false;
					
					checkBox2.Visible = true;					
					listBox2.Items.Clear();
					
					break;
				// Mode 5 shows the multilevel parameters: the starting threshold, the pace, the
				// operator and the step, with the PR/R and user-cluster options.
				case "Multi-level clustering of XML documents":
					Mode = 5;
					comboBox2.Visible=false;
					label2.Visible=false;
					comboBox4.Visible=false;
					label10.Visible=false;
					label10.Visible=false;
					comboBox5.Visible = true;
					textBox1.Visible=true;
					comboBox8.Visible=true;
					textBox5.Visible=true;
					label1.Visible = true;
					label3.Visible = true;
					label4.Visible = true;
					
					checkBox1.Visible=true;
					label6.Visible=false;
					textBox2.Visible=false;

					label9.Visible = true;
					label11.Visible = true;

					checkBox2.Visible = true;					
					listBox2.Items.Clear();					
					break;
			}
		}

		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			
		}

		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			
		}

		private void comboBox9_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Checking lists the sets for building user clusters; unchecking restores the original
		/// names if they were changed. Either way the clusters built so far are dropped.
		/// </summary>
		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			// Any change drops the clusters built so far, both the finished ones and the one in
			// progress.
			comboBox9.Items.Clear();
			comboBox9.Text = "";
			listBox2.Items.Clear();
			UserClusterNames.Clear();
			UserClusters.Clear();
			UserCluster.Clear();
			if(checkBox2.Checked)
			{
				// Lists the distinct set prefixes in comboBox9, in first-seen order, stopping at
				// the first file name without '_'.
				bool OnceOrNot                 = true;
				// Display set of XML documents
				string pathname                = this.textBox4.Text.Trim();
				ArrayList SetOfDoc             = new ArrayList();
				DirectoryInfo XMLFolder        = new DirectoryInfo(pathname);
				FileInfo[] XMLFiles            = XMLFolder.GetFiles();
				for(int i=0; i<XMLFiles.Length; i++)
				{
					Console.WriteLine(XMLFiles[i].Name + " i = " + i);
					bool boolDoc=true;
					if(XMLFiles[i].Name.IndexOf("_",0,XMLFiles[i].Name.Length) == -1)
					{
						OnceOrNot = false; 
						break;
					}
					foreach (object Doc in SetOfDoc)
					{
						if ((string) Doc == XMLFiles[i].Name.Substring(0, XMLFiles[i].Name.IndexOf("_",0, XMLFiles[i].Name.Length)))
						{
							boolDoc=false; break;								
						}
					}
					if (boolDoc)
					{
						SetOfDoc.Add(XMLFiles[i].Name.Substring(0, XMLFiles[i].Name.IndexOf("_",0, XMLFiles[i].Name.Length)));
						comboBox9.Items.Add(XMLFiles[i].Name.Substring(0, XMLFiles[i].Name.IndexOf("_",0, XMLFiles[i].Name.Length)));
					}
				}
				if(!OnceOrNot)
				{
					comboBox9.Items.Clear();
					comboBox9.Visible = false;
					listBox1.Enabled = false;
					string caption = "XML Data Entry Error";
					string message = "System unable to distinguish sets of XML document";
					MessageBoxButtons button = MessageBoxButtons.OK;
					DialogResult result = MessageBox.Show(this, message, caption, button);
				}
				else
				{
					// Preselects the first file's set. Add DTD stays disabled until New Cluster
					// starts a cluster to add to.
					comboBox9.Text = XMLFiles[0].Name.Substring(0, XMLFiles[0].Name.IndexOf("_",0, XMLFiles[0].Name.Length));
					comboBox9.Visible=true;
					label16.Visible=true;
					label16.Enabled=true;
					comboBox9.Enabled=true;					
					listBox2.Visible = true;
					this.button1.Visible=true;
					this.button1.Enabled=true;
					this.button2.Visible=true;
					this.button2.Enabled=false;
				}
			}
			else
			{
				// Unchecking puts renamed files back before hiding the user-cluster controls.
				if(UserDefinedClusters)
				{
					RestoreDTDClusters();
				}
				comboBox9.Visible=false;
				label16.Visible=false;
				label16.Enabled=false;
				comboBox9.Enabled=false;
				listBox2.Visible = false;
				this.button1.Visible=false;
				this.button2.Visible=false;
			}
		}

		/// <summary>
		/// New Cluster: if listBox2 already has lines, the sets gathered so far become a finished
		/// cluster before a new name is started. The name is "UserCluster" plus the number of
		/// finished clusters, so the first is UserCluster0, the second UserCluster1, and so on,
		/// matching UserClusters by index.
		/// </summary>
		private void button1_Click_3(object sender, System.EventArgs e)
		{
			if (this.listBox2.Items.Count != 0)
			{
				// The sets are copied into a new list because UserCluster is cleared right after
				// and reused for the next cluster.
				string[] Users = new string[this.UserCluster.Count];
				ArrayList Clus = new ArrayList();
				for(int i=0; i<this.UserCluster.Count; i++)
				{
					Users[i] = (string) UserCluster[i];
					Clus.Add(Users[i]);
				}
				this.UserClusters.Add(Clus);
				this.UserCluster.Clear();
			}
			string s = "UserCluster" + this.UserClusters.Count;
			UserClusterNames.Add(s);
			this.listBox2.Items.Add(s);
			this.button2.Enabled = true;
		}

		/// <summary>
		/// Add DTD: moves the selected set from comboBox9 into the current cluster and shows it
		/// indented under the cluster name. When no set is left, the last cluster is closed, both
		/// buttons are disabled, and DefineUserClusters renames the files.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			this.UserCluster.Add(this.comboBox9.Text);
			this.listBox2.Items.Add("   " + this.comboBox9.Text);
			this.comboBox9.Items.Remove(this.comboBox9.Text);
			// An empty comboBox9 means every set has been assigned, which DefineUserClusters and
			// RestoreDTDClusters rely on.
			if(this.comboBox9.Items.Count==0)
			{
				this.button1.Enabled = false;
				this.button2.Enabled = false;
				// last cluster
				string[] Users = new string[this.UserCluster.Count];
				ArrayList Clus = new ArrayList();
				for(int i=0; i<this.UserCluster.Count; i++)
				{
					Users[i] = (string) UserCluster[i];
					Clus.Add(Users[i]);
				}
				this.UserClusters.Add(Clus);
				this.UserCluster.Clear();
				 // Define clusters and move files
				this.DefineUserClusters();
			}
			else
			{
				// Preselects the first set still unassigned so the next Add DTD has a value.
				this.comboBox9.Text  = (string) this.comboBox9.Items[0];
			}
		}

		/// <summary>
		/// Switches to Form9 for one-to-one DTD grammar comparison, with the same restore and
		/// delete prompt as the other menu handlers.
		/// </summary>
		private void menuItem14_Click(object sender, System.EventArgs e)
		{
			if (UserDefinedClusters)
			{
				RestoreDTDClusters();
			}
			if (UserFolders.Count != 0 || countTests != 0)
    	    {
				string title = "Directory Deletion" ;
				string message = "Please advise that all user directories and logFiles will be deleted";
				MessageBoxButtons button = MessageBoxButtons.OKCancel;
				DialogResult result = MessageBox.Show(this, message, title, button);
				if (result == DialogResult.OK)
				{
					foreach (DirectoryInfo Folder in UserFolders) Folder.Delete(true);
					DirectoryInfo logFiles = new DirectoryInfo(@".\logFiles");
					FileInfo[] logFilesFolder = logFiles.GetFiles();
					foreach (FileInfo File in logFilesFolder) File.Delete();
					Form9 Form = new Form9();
					Form.Show();
					Close();
				}
			}
    	    else
    	    {
    	    	Form9 Form = new Form9();
    	    	Form.Show();
    	    	Close();
    	    }	
		}

		/// <summary>
		/// Switches to Form10 for grammar set comparison and clustering, with the same restore and
		/// delete prompt.
		/// </summary>
		private void menuItem15_Click(object sender, System.EventArgs e)
		{
			if (UserDefinedClusters)
			{
				RestoreDTDClusters();
			}	
			if (UserFolders.Count != 0 || countTests != 0)
    	    {
				string title = "Directory Deletion" ;
				string message = "Please advise that all user directories and logFiles will be deleted";
				MessageBoxButtons button = MessageBoxButtons.OKCancel;
				DialogResult result = MessageBox.Show(this, message, title, button);
				if (result == DialogResult.OK)
				{
					foreach (DirectoryInfo Folder in UserFolders) Folder.Delete(true);
					DirectoryInfo logFiles = new DirectoryInfo(@".\logFiles");
					FileInfo[] logFilesFolder = logFiles.GetFiles();
					foreach (FileInfo File in logFilesFolder) File.Delete();
					Form10 Form = new Form10();
					Form.Show();
					Close();
				}
			}
    	    else
    	    {
    	    	Form10 Form = new Form10();
    	    	Form.Show();
    	    	Close();
    	    }	
		}

		/// <summary>
		/// Switches to Form4, the XML document generator, with the same restore and delete prompt.
		/// </summary>
		private void menuItem16_Click(object sender, System.EventArgs e)
		{
			if (UserDefinedClusters)
			{
				RestoreDTDClusters();
			}
			if (UserFolders.Count != 0 || countTests != 0)
    	    {
				string title = "Directory Deletion" ;
				string message = "Please advise that all user directories and logFiles will be deleted";
				MessageBoxButtons button = MessageBoxButtons.OKCancel;
				DialogResult result = MessageBox.Show(this, message, title, button);
				if (result == DialogResult.OK)
				{
					foreach (DirectoryInfo Folder in UserFolders) Folder.Delete(true);
					DirectoryInfo logFiles = new DirectoryInfo(@".\logFiles");
					FileInfo[] logFilesFolder = logFiles.GetFiles();
					foreach (FileInfo File in logFilesFolder) File.Delete();
					Form4 Form = new Form4();
					Form.Show();
					Close();
				}
			}
    	    else
    	    {
    	    	Form4 Form = new Form4();
    	    	Form.Show();
    	    	Close();
    	    }	
		}

		/// <summary>
		/// Switches to Form8, the DTD generator, with the same restore and delete prompt.
		/// </summary>
		private void menuItem17_Click(object sender, System.EventArgs e)
		{
			if (UserDefinedClusters)
			{
				RestoreDTDClusters();
			}
			if (UserFolders.Count != 0 || countTests != 0)
    	    {
				string title = "Directory Deletion" ;
				string message = "Please advise that all user directories and logFiles will be deleted";
				MessageBoxButtons button = MessageBoxButtons.OKCancel;
				DialogResult result = MessageBox.Show(this, message, title, button);
				if (result == DialogResult.OK)
				{
					foreach (DirectoryInfo Folder in UserFolders) Folder.Delete(true);
					DirectoryInfo logFiles = new DirectoryInfo(@".\logFiles");
					FileInfo[] logFilesFolder = logFiles.GetFiles();
					foreach (FileInfo File in logFilesFolder) File.Delete();
					Form8 Form = new Form8();
					Form.Show();
					Close();
				}
			}
    	    else
    	    {
    	    	Form8 Form = new Form8();
    	    	Form.Show();
    	    	Close();
    	    }	
		}

		/// <summary>
		/// Switches to FormDocModif for document modification, with the same restore and delete
		/// prompt.
		/// </summary>
		private void menuItem18_Click(object sender, System.EventArgs e)
		{
			if (UserDefinedClusters)
			{
				RestoreDTDClusters();
			}
			if (UserFolders.Count != 0 || countTests != 0)
    	    {
				string title = "Directory Deletion" ;
				string message = "Please advise that all user directories and logFiles will be deleted";
				MessageBoxButtons button = MessageBoxButtons.OKCancel;
				DialogResult result = MessageBox.Show(this, message, title, button);
				if (result == DialogResult.OK)
				{
					foreach (DirectoryInfo Folder in UserFolders) Folder.Delete(true);
					DirectoryInfo logFiles = new DirectoryInfo(@".\logFiles");
					FileInfo[] logFilesFolder = logFiles.GetFiles();
					foreach (FileInfo File in logFilesFolder) File.Delete();
					FormDocModif Form = new FormDocModif();
					Form.Show();
					Close();
				}
			}
    	    else
    	    {
    	    	FormDocModif Form = new FormDocModif();
    	    	Form.Show();
    	    	Close();
    	    }
		}

		/// <summary>
		/// Switches to FormGramModif for grammar modification, with the same restore and delete
		/// prompt.
		/// </summary>
		private void menuItem19_Click(object sender, System.EventArgs e)
		{
			if (UserDefinedClusters)
			{
				RestoreDTDClusters();
			}
			if (UserFolders.Count != 0 || countTests != 0)
    	    {
				string title = "Directory Deletion" ;
				string message = "Please advise that all user directories and logFiles will be deleted";
				MessageBoxButtons button = MessageBoxButtons.OKCancel;
				DialogResult result = MessageBox.Show(this, message, title, button);
				if (result == DialogResult.OK)
				{
					foreach (DirectoryInfo Folder in UserFolders) Folder.Delete(true);
					DirectoryInfo logFiles = new DirectoryInfo(@".\logFiles");
					FileInfo[] logFilesFolder = logFiles.GetFiles();
					foreach (FileInfo File in logFilesFolder) File.Delete();
					FormGramModif Form = new FormGramModif();
					Form.Show();
					Close();
				}
			}
    	    else
    	    {
    	    	FormGramModif Form = new FormGramModif();
    	    	Form.Show();
    	    	Close();
    	    }
		}		
	}
}
