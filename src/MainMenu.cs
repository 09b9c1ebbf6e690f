/*
 * Main menu form that routes to the program's screens. Its menu bar groups them by task. Each leaf
 * item's Click handler builds a new instance of one screen and passes it to Open, which shows that
 * screen and then closes this form, so returning here needs a new MainMenu. File > Exit ends the
 * whole process instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace XMLSimilarity
{
	/// <summary>
	/// The program's hub: Intro's timer opens it, and every screen's "Main Menu" item comes back
	/// to it. Each menu item opens its screen and closes the hub.
	/// </summary>
	public class MainMenu : System.Windows.Forms.Form
	{
		/// <summary>
		/// Menu bar set as this form's Menu; its top-level items are File and five task menus,
		/// ordered by their Index values.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Container that owns mainMenu1, since the menu is built with it, so disposing it in
		/// Dispose also frees the menu.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public MainMenu()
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
		/// <summary>
		/// The two generator sub-menus, menuItem11 and menuItem12, only hold further items and have
		/// no Click handler; the items under them open their screens like the other leaves.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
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
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.label8 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItem1,
			this.menuItem4,
			this.menuItem8,
			this.menuItem13,
			this.menuItem7,
			this.menuItem20});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItem3});
			this.menuItem1.Text = "File";
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.Text = "Exit";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItem5,
			this.menuItem6});
			this.menuItem4.Text = "XML Document Comparison";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 0;
			this.menuItem5.Text = "One to One Comparisons";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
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
			this.menuItem8.Text = "Doc/Gram Comparison";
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
			this.menuItem13.Text = "XML Grammar Comparison";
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
			this.menuItem15.Text = "Set Comparison and DTD Clustering";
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
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 1;
			this.menuItem12.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItem17,
			this.menuItem19});
			this.menuItem12.Text = "DTD Definitions Generator";
			// 
			// menuItem20
			// 
			this.menuItem20.Index = 5;
			this.menuItem20.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItem21});
			this.menuItem20.Text = "GML Querying";
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 0;
			this.menuItem21.Text = "GML Data Querying";
			this.menuItem21.Click += new System.EventHandler(this.menuItem21_Click);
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
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Font = new System.Drawing.Font("Sylfaen", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.ForeColor = System.Drawing.Color.Brown;
			this.label8.Location = new System.Drawing.Point(24, 40);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(576, 32);
			this.label8.TabIndex = 0;
			this.label8.Text = "XS3 - XML Structural and Semantic Similarity";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// MainMenu
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 120);
			this.Controls.Add(this.label8);
			this.Menu = this.mainMenu1;
			this.Name = "MainMenu";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XS3 - Main Menu";
			this.ResumeLayout(false);

		}
		#endregion

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			Open(new Form2());
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			Open(new Form3());
		}

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			Open(new Form5());
		}

		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			Open(new Form7());
		}

		private void menuItem14_Click(object sender, System.EventArgs e)
		{
			Open(new Form9());
		}

		private void menuItem15_Click(object sender, System.EventArgs e)
		{
			Open(new Form10());
		}

		private void menuItem16_Click(object sender, System.EventArgs e)
		{
			Open(new Form4());
		}

		private void menuItem18_Click(object sender, System.EventArgs e)
		{
			Open(new FormDocModif());
		}

		private void menuItem17_Click(object sender, System.EventArgs e)
		{
			Open(new Form8());
		}

		private void menuItem19_Click(object sender, System.EventArgs e)
		{
			Open(new FormGramModif());
		}

		private void menuItem21_Click(object sender, System.EventArgs e)
		{
			Open(new FormGMLQuerying());
		}

		/// <summary>Shows the chosen screen in place of the main menu.</summary>
		private void Open(Form Screen)
		{
			// The new screen is shown before this form closes, and every click builds a new
			// instance, so a screen's instance fields start afresh on each visit.
			Screen.Show();
			Close();
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// Ends the process with exit code 0, taking any other open forms with it, whereas
			// Close would end only this form.
			System.Environment.Exit(0);
		}
	}
}
