/*
 * Edits twelve numeric settings held in the shared Form10.MatcherParameters array. The constructor
 * copies entries 0 to 11 into textBox1 to textBox12 in order, and OK parses each box back into the
 * same entry and closes the form. The array's elements are assigned in place, so any code that
 * reads Form10.MatcherParameters afterwards sees the new values.
 */
using System;
namespace XMLSimilarity
{
	/// <summary>
	/// Shows Form10.MatcherParameters, the DTD node matcher weights (ClassMatchers.DTDNodeSimilarity),
	/// and writes them back on OK.
	/// </summary>
	public class FormMatcherParameters : System.Windows.Forms.Form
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
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBox7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBox8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBox9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBox10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBox11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBox12;
		private System.Windows.Forms.Button button1;

		public FormMatcherParameters()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The box order follows the labels: entries 0 to 4 are the label, cardinality, data
			// type, AC vector and order score weights, 5 and 6 split the label into syntactic and
			// semantic parts, 7 to 10 weight the measures inside those, and 11 is the n-gram token
			// size.
			textBox1.Text = Form10.MatcherParameters[0].ToString();
			textBox2.Text = Form10.MatcherParameters[1].ToString();
			textBox3.Text = Form10.MatcherParameters[2].ToString();
			textBox4.Text = Form10.MatcherParameters[3].ToString();
			textBox5.Text = Form10.MatcherParameters[4].ToString();
			textBox6.Text = Form10.MatcherParameters[5].ToString();
			textBox7.Text = Form10.MatcherParameters[6].ToString();
			textBox8.Text = Form10.MatcherParameters[7].ToString();
			textBox9.Text = Form10.MatcherParameters[8].ToString();
			textBox10.Text = Form10.MatcherParameters[9].ToString();
			textBox11.Text = Form10.MatcherParameters[10].ToString();
			textBox12.Text = Form10.MatcherParameters[11].ToString();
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
			this.label7 = new System.Windows.Forms.Label();
			this.textBox7 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBox8 = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox9 = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox10 = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBox11 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBox12 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Label weight";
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
			this.label2.Text = "Cardinality constraint weight";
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
			this.label3.Text = "Data type weight";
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
			this.label4.Text = "AC vector weight";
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
			this.label5.Text = "Order score weight";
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
			this.label6.Text = "Label: syntactic weight";
			// 
			// textBox6
			// 
			this.textBox6.Location = new System.Drawing.Point(208, 156);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(64, 20);
			this.textBox6.TabIndex = 11;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 187);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 20);
			this.label7.TabIndex = 12;
			this.label7.Text = "Label: semantic weight";
			// 
			// textBox7
			// 
			this.textBox7.Location = new System.Drawing.Point(208, 184);
			this.textBox7.Name = "textBox7";
			this.textBox7.Size = new System.Drawing.Size(64, 20);
			this.textBox7.TabIndex = 13;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 215);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(184, 20);
			this.label8.TabIndex = 14;
			this.label8.Text = "Syntactic: string edit distance weight";
			// 
			// textBox8
			// 
			this.textBox8.Location = new System.Drawing.Point(208, 212);
			this.textBox8.Name = "textBox8";
			this.textBox8.Size = new System.Drawing.Size(64, 20);
			this.textBox8.TabIndex = 15;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 243);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(184, 20);
			this.label9.TabIndex = 16;
			this.label9.Text = "Syntactic: n-gram weight";
			// 
			// textBox9
			// 
			this.textBox9.Location = new System.Drawing.Point(208, 240);
			this.textBox9.Name = "textBox9";
			this.textBox9.Size = new System.Drawing.Size(64, 20);
			this.textBox9.TabIndex = 17;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 271);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(184, 20);
			this.label10.TabIndex = 18;
			this.label10.Text = "Semantic: Wu-Palmer weight";
			// 
			// textBox10
			// 
			this.textBox10.Location = new System.Drawing.Point(208, 268);
			this.textBox10.Name = "textBox10";
			this.textBox10.Size = new System.Drawing.Size(64, 20);
			this.textBox10.TabIndex = 19;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(16, 299);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(184, 20);
			this.label11.TabIndex = 20;
			this.label11.Text = "Semantic: Lin weight";
			// 
			// textBox11
			// 
			this.textBox11.Location = new System.Drawing.Point(208, 296);
			this.textBox11.Name = "textBox11";
			this.textBox11.Size = new System.Drawing.Size(64, 20);
			this.textBox11.TabIndex = 21;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 327);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(184, 20);
			this.label12.TabIndex = 22;
			this.label12.Text = "N-gram token size";
			// 
			// textBox12
			// 
			this.textBox12.Location = new System.Drawing.Point(208, 324);
			this.textBox12.Name = "textBox12";
			this.textBox12.Size = new System.Drawing.Size(64, 20);
			this.textBox12.TabIndex = 23;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(108, 364);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 28);
			this.button1.TabIndex = 24;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// FormMatcherParameters
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 404);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox12);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.textBox11);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.textBox10);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.textBox9);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.textBox8);
			this.Controls.Add(this.label8);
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
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormMatcherParameters";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Matcher Parameters";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			Form10.MatcherParameters[0] = Convert.ToDouble(textBox1.Text);
			Form10.MatcherParameters[1] = Convert.ToDouble(textBox2.Text);
			Form10.MatcherParameters[2] = Convert.ToDouble(textBox3.Text);
			Form10.MatcherParameters[3] = Convert.ToDouble(textBox4.Text);
			Form10.MatcherParameters[4] = Convert.ToDouble(textBox5.Text);
			Form10.MatcherParameters[5] = Convert.ToDouble(textBox6.Text);
			Form10.MatcherParameters[6] = Convert.ToDouble(textBox7.Text);
			Form10.MatcherParameters[7] = Convert.ToDouble(textBox8.Text);
			Form10.MatcherParameters[8] = Convert.ToDouble(textBox9.Text);
			Form10.MatcherParameters[9] = Convert.ToDouble(textBox10.Text);
			Form10.MatcherParameters[10] = Convert.ToDouble(textBox11.Text);
			Form10.MatcherParameters[11] = Convert.ToDouble(textBox12.Text);
			Close();
		}
	}
}
