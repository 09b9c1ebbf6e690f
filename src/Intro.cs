/*
 * Splash form and application entry point. Its Load handler starts a two-second timer, and the
 * first tick opens MainMenu, hides the splash and stops the timer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace XMLSimilarity
{
	/// <summary>
	/// Summary description for Intro.
	/// </summary>
	public class Intro : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		public Intro()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Intro));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(424, 286);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Intro";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XS3";
			this.Load += new System.EventHandler(this.Intro_Load);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Closing the form passed to Application.Run ends the message loop, so the splash is
			// hidden rather than closed.
			Application.Run(new Intro());
		}

		private void Intro_Load (object sender, EventArgs e)
		{
			InitializeTimer ();
		}

		private void InitializeTimer ()
		{
			timer1.Interval = 2000;
			timer1.Enabled = true;
		}

		private void timer1_Tick (object sender, EventArgs e)
		{
			MainMenu xmlsim = new MainMenu ();
			xmlsim.Show ();
			this.Hide ();
			// Disabling the timer keeps later ticks from opening another MainMenu every two
			// seconds.
			timer1.Enabled = false;
		}
	}
}
