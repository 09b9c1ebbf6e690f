/*
 * Edits the XClust threshold and its five weights, which live in Form10's static XClustThreshold
 * and XClustWeights. The constructor fills six text boxes from them once InitializeComponent has
 * created the boxes. The OK button parses each box back in the same order and closes the form, so
 * the values change only when OK is clicked.
 */
using System;
namespace XMLSimilarity
{
	/// <summary>
	/// Shows Form10.XClustThreshold and Form10.XClustWeights (ClassAlgorithmXClust.ElementSimilarity)
	/// and writes them back on OK.
	/// </summary>
	public class FormXClustWeights : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.Button button1;

		public FormXClustWeights()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// textBox2 to textBox6 map to XClustWeights[0] to [4], so XClustWeights must hold at
			// least five entries.
			textBox1.Text = Form10.XClustThreshold.ToString();
			textBox2.Text = Form10.XClustWeights[0].ToString();
			textBox3.Text = Form10.XClustWeights[1].ToString();
			textBox4.Text = Form10.XClustWeights[2].ToString();
			textBox5.Text = Form10.XClustWeights[3].ToString();
			textBox6.Text = Form10.XClustWeights[4].ToString();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Threshold";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(208, 16);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(64, 20);
			this.textBox1.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Semantic similarity weight";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(208, 44);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(64, 20);
			this.textBox2.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "Immediate descendants weight";
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(208, 72);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(64, 20);
			this.textBox3.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 103);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 20);
			this.label4.TabIndex = 6;
			this.label4.Text = "Leaf context weight";
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(208, 100);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(64, 20);
			this.textBox4.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 131);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 20);
			this.label5.TabIndex = 8;
			this.label5.Text = "Ontology weight";
			// 
			// textBox5
			// 
			this.textBox5.Location = new System.Drawing.Point(208, 128);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(64, 20);
			this.textBox5.TabIndex = 9;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 159);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 20);
			this.label6.TabIndex = 10;
			this.label6.Text = "Constraint weight";
			// 
			// textBox6
			// 
			this.textBox6.Location = new System.Drawing.Point(208, 156);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(64, 20);
			this.textBox6.TabIndex = 11;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(108, 196);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 28);
			this.button1.TabIndex = 12;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// FormXClustWeights
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 236);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox6);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textBox5);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox4);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormXClustWeights";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XClust Parameters";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			Form10.XClustThreshold = Convert.ToDouble(textBox1.Text);
			Form10.XClustWeights[0] = Convert.ToDouble(textBox2.Text);
			Form10.XClustWeights[1] = Convert.ToDouble(textBox3.Text);
			Form10.XClustWeights[2] = Convert.ToDouble(textBox4.Text);
			Form10.XClustWeights[3] = Convert.ToDouble(textBox5.Text);
			Form10.XClustWeights[4] = Convert.ToDouble(textBox6.Text);
			Close();
		}
	}
}
