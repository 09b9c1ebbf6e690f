/*
 * Loads the COMA matching settings held in static fields of Form10 into nine drop-down lists and
 * eleven text boxes, then parses them back into the same fields when OK is pressed. Because the
 * fields are static, every later COMA run and every new instance of this dialog sees the values
 * last saved here. Only button1_Click writes the fields, so closing the window any other way
 * leaves the settings unchanged.
 */
using System;
namespace XMLSimilarity
{
	/// <summary>
	/// Shows Form10's COMA strategies and weights (ClassAlgorithmCOMA.COMAComparisonApproach) and
	/// writes them back on OK. "Weighted" and "Dice" stand for any value the algorithm does not
	/// test (weighted sum; mapping-count ratio), and "Both" for mutual best mappings.
	/// </summary>
	public class FormParametersCOMA : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each combo box and text box below is tied to one Form10 field by the constructor and
		/// button1_Click. Each label is the caption placed to the left of its control.
		/// </summary>
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBox4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBox5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBox6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBox7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBox8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBox9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox textBox7;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox textBox8;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox textBox9;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox textBox10;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox textBox11;
		private System.Windows.Forms.Button button1;

		/// <summary>
		/// InitializeComponent must run before the assignments below, because the controls are null
		/// until it creates them.
		/// </summary>
		public FormParametersCOMA()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// On a DropDownList box, setting Text selects the item with that exact text. A stored
			// string that matches no item cannot be shown, so OK would write back the box's
			// current selection instead of that string.
			comboBox1.Text = Form10.COMAAggregationStrategy;
			comboBox2.Text = Form10.COMANameAggregationStrategy;
			comboBox3.Text = Form10.COMANameCombinationStrategy;
			comboBox4.Text = Form10.COMANameTypeAggregationStrategy;
			comboBox5.Text = Form10.COMAMappingDirection;
			comboBox6.Text = Form10.COMACombinationStrategy;
			comboBox7.Text = Form10.COMANamePathCombinationStrategy;
			comboBox8.Text = Form10.COMALeavesCombinationStrategy;
			comboBox9.Text = Form10.COMAChildrenCombinationStrategy;
			textBox1.Text = Form10.COMAWeights[0].ToString();
			textBox2.Text = Form10.COMAWeights[1].ToString();
			textBox3.Text = Form10.COMAWeights[2].ToString();
			textBox4.Text = Form10.COMAWeights[3].ToString();
			textBox5.Text = Form10.COMAWeights[4].ToString();
			// COMANameWeights 0 to 2 hold the edit-distance, n-gram and synonym/hypernym weights.
			// COMANameTypeWeights 0 and 1 hold the name and data-type weights.
			textBox6.Text = Form10.COMANameWeights[0].ToString();
			textBox7.Text = Form10.COMANameWeights[1].ToString();
			textBox8.Text = Form10.COMANameWeights[2].ToString();
			textBox9.Text = Form10.COMANameTypeWeights[0].ToString();
			textBox10.Text = Form10.COMANameTypeWeights[1].ToString();
			textBox11.Text = Form10.COMANGramTokenSize.ToString();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBox4 = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBox5 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBox6 = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBox7 = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBox8 = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBox9 = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.textBox7 = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.textBox8 = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.textBox9 = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.textBox10 = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.textBox11 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Aggregation strategy";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Items.AddRange(new object[] {
														   "Max",
														   "Ave",
														   "Min",
														   "Weighted"});
			this.comboBox1.Location = new System.Drawing.Point(208, 16);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(88, 21);
			this.comboBox1.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Name aggregation strategy";
			// 
			// comboBox2
			// 
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.Items.AddRange(new object[] {
														   "Max",
														   "Ave",
														   "Min",
														   "Weighted"});
			this.comboBox2.Location = new System.Drawing.Point(208, 44);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(88, 21);
			this.comboBox2.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "Name combination strategy";
			// 
			// comboBox3
			// 
			this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox3.Items.AddRange(new object[] {
														   "Ave",
														   "Dice"});
			this.comboBox3.Location = new System.Drawing.Point(208, 72);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size(88, 21);
			this.comboBox3.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 103);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 20);
			this.label4.TabIndex = 6;
			this.label4.Text = "Name-type aggregation strategy";
			// 
			// comboBox4
			// 
			this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox4.Items.AddRange(new object[] {
														   "Max",
														   "Ave",
														   "Min",
														   "Weighted"});
			this.comboBox4.Location = new System.Drawing.Point(208, 100);
			this.comboBox4.Name = "comboBox4";
			this.comboBox4.Size = new System.Drawing.Size(88, 21);
			this.comboBox4.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 131);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 20);
			this.label5.TabIndex = 8;
			this.label5.Text = "Mapping direction";
			// 
			// comboBox5
			// 
			this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox5.Items.AddRange(new object[] {
														   "SmallLarge",
														   "LargeSmall",
														   "Both"});
			this.comboBox5.Location = new System.Drawing.Point(208, 128);
			this.comboBox5.Name = "comboBox5";
			this.comboBox5.Size = new System.Drawing.Size(88, 21);
			this.comboBox5.TabIndex = 9;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 159);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 20);
			this.label6.TabIndex = 10;
			this.label6.Text = "Combination strategy";
			// 
			// comboBox6
			// 
			this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox6.Items.AddRange(new object[] {
														   "Ave",
														   "Dice"});
			this.comboBox6.Location = new System.Drawing.Point(208, 156);
			this.comboBox6.Name = "comboBox6";
			this.comboBox6.Size = new System.Drawing.Size(88, 21);
			this.comboBox6.TabIndex = 11;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 187);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 20);
			this.label7.TabIndex = 12;
			this.label7.Text = "Name-path combination strategy";
			// 
			// comboBox7
			// 
			this.comboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox7.Items.AddRange(new object[] {
														   "Ave",
														   "Dice"});
			this.comboBox7.Location = new System.Drawing.Point(208, 184);
			this.comboBox7.Name = "comboBox7";
			this.comboBox7.Size = new System.Drawing.Size(88, 21);
			this.comboBox7.TabIndex = 13;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 215);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(184, 20);
			this.label8.TabIndex = 14;
			this.label8.Text = "Leaves combination strategy";
			// 
			// comboBox8
			// 
			this.comboBox8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox8.Items.AddRange(new object[] {
														   "Ave",
														   "Dice"});
			this.comboBox8.Location = new System.Drawing.Point(208, 212);
			this.comboBox8.Name = "comboBox8";
			this.comboBox8.Size = new System.Drawing.Size(88, 21);
			this.comboBox8.TabIndex = 15;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 243);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(184, 20);
			this.label9.TabIndex = 16;
			this.label9.Text = "Children combination strategy";
			// 
			// comboBox9
			// 
			this.comboBox9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox9.Items.AddRange(new object[] {
														   "Ave",
														   "Dice"});
			this.comboBox9.Location = new System.Drawing.Point(208, 240);
			this.comboBox9.Name = "comboBox9";
			this.comboBox9.Size = new System.Drawing.Size(88, 21);
			this.comboBox9.TabIndex = 17;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(320, 19);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(184, 20);
			this.label10.TabIndex = 18;
			this.label10.Text = "Name weight";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(512, 16);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(64, 20);
			this.textBox1.TabIndex = 19;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(320, 47);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(184, 20);
			this.label11.TabIndex = 20;
			this.label11.Text = "Name-type weight";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(512, 44);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(64, 20);
			this.textBox2.TabIndex = 21;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(320, 75);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(184, 20);
			this.label12.TabIndex = 22;
			this.label12.Text = "Name-path weight";
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(512, 72);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(64, 20);
			this.textBox3.TabIndex = 23;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(320, 103);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(184, 20);
			this.label13.TabIndex = 24;
			this.label13.Text = "Leaves weight";
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(512, 100);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(64, 20);
			this.textBox4.TabIndex = 25;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(320, 131);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(184, 20);
			this.label14.TabIndex = 26;
			this.label14.Text = "Children weight";
			// 
			// textBox5
			// 
			this.textBox5.Location = new System.Drawing.Point(512, 128);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(64, 20);
			this.textBox5.TabIndex = 27;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(320, 159);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(184, 20);
			this.label15.TabIndex = 28;
			this.label15.Text = "Name: string edit distance weight";
			// 
			// textBox6
			// 
			this.textBox6.Location = new System.Drawing.Point(512, 156);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(64, 20);
			this.textBox6.TabIndex = 29;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(320, 187);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(184, 20);
			this.label16.TabIndex = 30;
			this.label16.Text = "Name: n-gram weight";
			// 
			// textBox7
			// 
			this.textBox7.Location = new System.Drawing.Point(512, 184);
			this.textBox7.Name = "textBox7";
			this.textBox7.Size = new System.Drawing.Size(64, 20);
			this.textBox7.TabIndex = 31;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(320, 215);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(184, 20);
			this.label17.TabIndex = 32;
			this.label17.Text = "Name: synonym/hypernym weight";
			// 
			// textBox8
			// 
			this.textBox8.Location = new System.Drawing.Point(512, 212);
			this.textBox8.Name = "textBox8";
			this.textBox8.Size = new System.Drawing.Size(64, 20);
			this.textBox8.TabIndex = 33;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(320, 243);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(184, 20);
			this.label18.TabIndex = 34;
			this.label18.Text = "Name-type: name weight";
			// 
			// textBox9
			// 
			this.textBox9.Location = new System.Drawing.Point(512, 240);
			this.textBox9.Name = "textBox9";
			this.textBox9.Size = new System.Drawing.Size(64, 20);
			this.textBox9.TabIndex = 35;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(320, 271);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(184, 20);
			this.label19.TabIndex = 36;
			this.label19.Text = "Name-type: data type weight";
			// 
			// textBox10
			// 
			this.textBox10.Location = new System.Drawing.Point(512, 268);
			this.textBox10.Name = "textBox10";
			this.textBox10.Size = new System.Drawing.Size(64, 20);
			this.textBox10.TabIndex = 37;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(320, 299);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(184, 20);
			this.label20.TabIndex = 38;
			this.label20.Text = "N-gram token size";
			// 
			// textBox11
			// 
			this.textBox11.Location = new System.Drawing.Point(512, 296);
			this.textBox11.Name = "textBox11";
			this.textBox11.Size = new System.Drawing.Size(64, 20);
			this.textBox11.TabIndex = 39;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(260, 336);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 28);
			this.button1.TabIndex = 40;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// FormParametersCOMA
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(600, 376);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox11);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.textBox10);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.textBox9);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.textBox8);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.textBox7);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.textBox6);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.textBox5);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.textBox4);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.comboBox9);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.comboBox8);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.comboBox7);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.comboBox6);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.comboBox5);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboBox4);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.comboBox3);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormParametersCOMA";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "COMA Parameters";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The strategy strings are copied first and the numbers second. An empty or non-numeric
		/// text box makes Convert throw, which leaves every field assigned before it already
		/// changed and the dialog still open.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			Form10.COMAAggregationStrategy = comboBox1.Text;
			Form10.COMANameAggregationStrategy = comboBox2.Text;
			Form10.COMANameCombinationStrategy = comboBox3.Text;
			Form10.COMANameTypeAggregationStrategy = comboBox4.Text;
			Form10.COMAMappingDirection = comboBox5.Text;
			Form10.COMACombinationStrategy = comboBox6.Text;
			Form10.COMANamePathCombinationStrategy = comboBox7.Text;
			Form10.COMALeavesCombinationStrategy = comboBox8.Text;
			Form10.COMAChildrenCombinationStrategy = comboBox9.Text;
			Form10.COMAWeights[0] = Convert.ToDouble(textBox1.Text);
			Form10.COMAWeights[1] = Convert.ToDouble(textBox2.Text);
			Form10.COMAWeights[2] = Convert.ToDouble(textBox3.Text);
			Form10.COMAWeights[3] = Convert.ToDouble(textBox4.Text);
			Form10.COMAWeights[4] = Convert.ToDouble(textBox5.Text);
			Form10.COMANameWeights[0] = Convert.ToDouble(textBox6.Text);
			Form10.COMANameWeights[1] = Convert.ToDouble(textBox7.Text);
			Form10.COMANameWeights[2] = Convert.ToDouble(textBox8.Text);
			Form10.COMANameTypeWeights[0] = Convert.ToDouble(textBox9.Text);
			Form10.COMANameTypeWeights[1] = Convert.ToDouble(textBox10.Text);
			// The token size must be a whole number; text such as "3.5" throws a FormatException
			// instead of being rounded.
			Form10.COMANGramTokenSize = Convert.ToInt32(textBox11.Text);
			// Close is reached only after every parse has succeeded.
			Close();
		}
	}
}
