/*
 * Loads every file of the folder in textBox4 as a DTD grammar, compares the grammars pairwise with
 * the algorithm picked in comboBox6, and writes similarities, averages and clusters to listBox1.
 * Uploading (button3_Click) parses each file into DTDDocumentFiles in folder-listing order.
 * Compute (button4_Click) lists the folder again and uses the same position in both, so the two
 * orders must agree. comboBox3 sets Mode, which selects one-to-many, all-pairs, set-against-set,
 * single-level or multi-level clustering. Checking checkBox2 lets the user group file-name
 * prefixes into clusters, which renames the files on disk; RestoreDTDClusters undoes that before
 * any new upload, folder change or navigation.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


namespace XMLSimilarity
{
	public partial class Form10 : Form
	{
		/// <summary>
		/// Builds the controls only. The working state fields are set by Form3_Load, which runs
		/// before the form is first shown.
		/// </summary>
		public Form10()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Maps the label chosen in comboBox1 to the CostModel code: Intuitive gives 0, Advanced 1,
        /// HCM 2, ECM 3, and both TCM and V1 give 4.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			switch (comboBox1.SelectedItem.ToString() )
			    {
				    case "Intuitive Cost Model" :
                    {
			       		CostModel = 0;
				         break;
				    }
				   case "Advanced Cost Model" :
                    {
                        CostModel = 1;
					    break;
				    }
				    case "Semantic Cost Model HCM" :
                    {
                         CostModel = 2;
                         break;
                    }
                    case "Semantic Cost Model ECM" :
                    {
                       CostModel = 3;
                         break;
                    }
                    case "Semantic Cost Model TCM" :
                    {
                        CostModel = 4;
                        break;
                    }
                    case "Semantic Cost Model V1" :
                    {
                        CostModel = 4;
                        break;
                    }
                    // Any text that is not one of the listed labels falls back to code 0, the
                    // intuitive model.
                    default:
						{
                            CostModel = 0;
							break;
						}
			}
		
        }

		/// <summary>
		/// Resets the working state each time the form loads. Mode 1 matches comboBox3's initial
		/// text and MappingCardinalityParam 2 matches comboBox7's "No Restrictions". ChosenDoc -1
		/// means no grammar is chosen yet, which button4_Click treats as nothing to compare in Mode
		/// 1.
		/// </summary>
		private void Form3_Load(object sender, System.EventArgs e)
		{
			CostModel = 0;
			EDMapping = false;
			ChosenDoc = -1;
			Mode = 1;
            MappingCardinalityParam = 2;
            UserDefinedClusters = false;
			// Runs again after the static constructor, so any matcher values changed earlier in
			// the session go back to their defaults whenever this window opens.
			SetDefaults();
			LoadControls();
		}

		/// <summary>
		/// Gives the parameters their defaults before any Form10 opens, for Form9 and the
		/// parameter forms.
		/// </summary>
		static Form10()
		{
			SetDefaults();
		}

		/// <summary>
		/// Gives every static matcher setting its starting value. Each weight group is filled so
		/// that it sums to 1: three XClust thirds and two XClust halves, five COMA fifths, three
		/// COMA name thirds and two COMA name-type halves.
		/// </summary>
		private static void SetDefaults()
		{
            // Entries 0 and 11 start at 1, entries 1 to 4 at 0 and entries 5 to 10 at 0.5. All
            // twelve are handed as one array to both the TCY and the SDS comparison.
            MatcherParameters[0] = 1.0;    

            MatcherParameters[1] = 0.0;
            MatcherParameters[2] = 0.0;
            MatcherParameters[3] = 0.0;
            MatcherParameters[4] = 0.0;

            MatcherParameters[5] = 0.5;
            MatcherParameters[6] = 0.5;
            MatcherParameters[7] = 0.5;

            MatcherParameters[8] = 0.5;
            MatcherParameters[9] = 0.5;
            MatcherParameters[10] = 0.5;

            MatcherParameters[11] = 1.0;

            // XClust parameters
            XClustThreshold = 0.0;
            // The first three XClust weights share a total of 1 equally, about 0.333333 each; the
            // last two are a separate pair of halves.
            double	weight = 1;
	        XClustWeights[0] = weight/3; 
	        XClustWeights[1] = weight/3; 
	        XClustWeights[2] = weight/3; 
	        XClustWeights[3] = 0.5;
	        XClustWeights[4] = 0.5; 

            // COMA parameters
            COMAAggregationStrategy = "Ave";

            // Every COMA strategy string starts as "Ave" and the mapping direction as "Both".
            // These strings are passed unchanged to ClassAlgorithmCOMA.COMAComparisonApproach on
            // every compute.
            COMANameAggregationStrategy = "Ave";
            COMANameCombinationStrategy = "Ave";
            COMANameTypeAggregationStrategy = "Ave";
            COMAMappingDirection = "Both";

            COMACombinationStrategy = "Ave";
            COMANamePathCombinationStrategy = "Ave";
            COMALeavesCombinationStrategy = "Ave";
            COMAChildrenCombinationStrategy = "Ave";

            // Five equal COMA weights of 0.2, one per array slot.
            for (int i = 0; i < 5; i++)
            {
                COMAWeights[i] = 0.2;
            }

            weight = 1;
            for (int i =0; i< 3; i++)
            {
                COMANameWeights[i] = weight/3;
            }

            COMANameTypeWeights[0] = 0.5;
            COMANameTypeWeights[1] = 0.5;
            // The n-gram token size is passed as the last argument of every COMA comparison.
            COMANGramTokenSize = 1;
		}

		/// <summary>
		/// Hides every control that needs an uploaded folder. Only the directory box, Browse,
		/// Upload, the listing and the algorithm choice stay usable. button3_Click shows the rest
		/// once a folder parses.
		/// </summary>
		private void LoadControls()
		{
            // The folder dialog can only pick an existing folder, not create one.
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
            label15.Visible = false;
            comboBox7.Visible = false;

            label5.Visible = false;
			comboBox3.Visible = false;
			button4.Visible = false;
            button4.Enabled = false;
            button6.Visible = false;
            label13.Visible = false;
			textBox3.Visible = false;
            checkBox1.Visible = false;

            label6.Visible = false;
            textBox2.Visible = false;
            label9.Visible = false;
            label11.Visible = false;
            // Moving focus to the title label leaves no input control focused after the reset.
            label8.Focus();
            checkBox2.Checked = false;
            checkBox2.Visible = false;
            textBox6.Visible = false;
        }

		/// <summary>
		/// Leaves for MainMenu, asking first only once a compute has run or a user folder is
		/// recorded. On OK it deletes each folder in UserFolders with its contents and every file
		/// in logFiles, then switches forms; on Cancel the form stays open. With nothing to clean
		/// it leaves at once.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{		
			if (UserFolders.Count != 0 || countTests != 0)
			{
				string   strTitle = "Directory Deletion";
				string   strMsg = "Please advise that all user directories and logFiles will be deleted";
				MessageBoxButtons msgStyle = MessageBoxButtons.OKCancel;
				DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle,msgStyle);
				if (msgResult == DialogResult.OK)
				{
					foreach (Object o in UserFolders )
						((DirectoryInfo) o).Delete(true);
					
					DirectoryInfo d1 = new DirectoryInfo (".\\logFiles");
					FileInfo[] TXTFilesUsed = d1.GetFiles();
					foreach (Object o in TXTFilesUsed )
						((FileInfo) o).Delete();				
					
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

		/// <summary>
		/// Loads the folder in textBox4. Each file becomes one parsed grammar in DTDDocumentFiles
		/// and one line of counts in listBox1, and its name without the last four characters goes
		/// into comboBox2. The reader used depends on comboBox6 at this moment, so the algorithm
		/// must be chosen before uploading.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
            // File names must lose their user-cluster prefixes before parsing. The name without
            // extension is passed to the readers and is later shown as the grammar's name.
            if (UserDefinedClusters)
            {
                RestoreDTDClusters();
            }
			// Upload and the listing are disabled while files are read. They are re-enabled at the
			// end of the method on every path, including the missing-folder path.
			button3.Enabled = false;
			listBox1.Enabled = false;
			comboBox2.Visible = false;
			label2.Visible = false;
			button4.Enabled = false;
			comboBox4.Items.Clear();
			comboBox4.Visible = false;
            button6.Visible = false;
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

            comboBox3.Text = "Comparing a DTD grammar to remaining directory grammars";

			double SumElem = 0;
			double SumAttr = 0;
            double SumAveDepth = 0;
			string DTDFolderPath = textBox4.Text.Trim();
			bool testFG = false;
			// DTDDocumentFiles is rebuilt from scratch so that its indices match this upload's
			// folder listing.
			DTDDocumentFiles.Clear();

			// Parsing happens only for an existing, enabled and non-empty folder box. Otherwise
			// the else branch hides the comparison controls and reports a missing directory.
			if (System.IO.Directory.Exists(DTDFolderPath) && textBox4.Enabled && textBox4.Text.Trim() != "")
			{
				// Under Mono a relative folder joined with a backslash is not found; a full one is.
				textBox4.Text = DTDFolderPath = Path.GetFullPath(DTDFolderPath);
				DirectoryInfo DTDDocuments = new DirectoryInfo (DTDFolderPath);
				FileInfo[] DTDFiles = DTDDocuments.GetFiles();
				listBox1.Items.Clear();
				comboBox2.Items.Clear();
				// Item 0 of the listing is this header, which is why file j's line is
				// listBox1.Items[j + 1] below.
				listBox1.Items.Add(" Directory ' "+ DTDDocuments.Name +"' contains the following XML-based files :");
                // Per-file statistics arrays sized to the listing. Entries of files that fail to
                // parse stay at 0.
                NbElements = new int [DTDFiles.Length];
                NbAttributs = new int [DTDFiles.Length];
                MaxDepth = new int [DTDFiles.Length];
                AveDepth = new double [DTDFiles.Length];
				for (int j=0; j < DTDFiles.Length;j++)
				{
					// Cutting four characters assumes a three-letter extension with its dot, for
					// example "books.dtd" becomes "books".
					listBox1.Items.Add("     The size of the DTD file ' " + DTDFiles[j].Name.Substring(0, DTDFiles[j].Name.Length-4)+"' is "+ DTDFiles[j].Length+ " bytes."); 
					comboBox2.Items.Add(DTDFiles[j].Name.Substring(0,DTDFiles[j].Name.Length-4)); 
					string[][] xsdDocument;
					try
					{
                        // COMA and XClust have their own readers, while TCY and SDS share
                        // ClassDTD's reader. The same grammar is therefore stored in a different
                        // form depending on the algorithm chosen at upload time.
                        if (comboBox6.Text == "COMA")
                        {
                            xsdDocument = ClassAlgorithmCOMA.ReadingDTDDocument_ForDTDComparison_COMA(DTDFiles[j].Name.Substring(0, DTDFiles[j].Name.Length - 4), DTDFolderPath);
                        }
                        else if (comboBox6.Text == "XClust")
                        {
                            xsdDocument = ClassAlgorithmXClust.ReadingDTDDocument_ForDTDComparison_XClust(DTDFiles[j].Name.Substring(0, DTDFiles[j].Name.Length - 4), DTDFolderPath);
                        }
                        else 
                        {
                            xsdDocument = ClassDTD.ReadingDTDDocument_ForDTDComparison(DTDFiles[j].Name.Substring(0, DTDFiles[j].Name.Length - 4), DTDFolderPath);
                        }

						// Keeps ChosenDoc on the grammar whose name equals comboBox2's current
						// text, so a grammar chosen before a re-upload stays chosen if it is still
						// present.
						if (DTDFiles[j].Name.Substring(0,DTDFiles[j].Name.Length-4) == comboBox2.Text)
						{
							ChosenDoc = j;
						}

                        // The counts are taken from ClassDTD's static fields right after the read.
                        // Rows that are not attributes count as elements, for example 12 rows with
                        // 3 attributes give 9 elements.
                        NbAttributs[j] = ClassDTD.NbAttributes;
                        NbElements[j] = xsdDocument.Length - NbAttributs[j];
                        MaxDepth[j] = ClassDTD.MaxNodeDepth;
                        AveDepth[j] = ClassDTD.AveDepth;

						SumElem = SumElem + NbElements[j];
						SumAttr = SumAttr + NbAttributs[j];
                        SumAveDepth = SumAveDepth + AveDepth[j];
                        // Appends the counts to this file's line, which sits at j + 1 because of
                        // the header.
                        listBox1.Items[j+1] = listBox1.Items[(j+1)]+ " -- Nb of Elements = "+NbElements[j]+"  - Nb of Attributes = "+NbAttributs[j]+"  - Max Node Depth = "+MaxDepth[j]+"  - Ave Node Depth = "+AveDepth[j];

					}
					catch (ClassDetailedException CDE)
					{
						// A type 2 error is reported as a grammar that is not well formed; any
						// other type shows the exception's Message. Exceptions of other classes
						// are not caught here and end the upload.
						string ExceptionMsg1 = "";
						if (CDE.type == 2)
						{
							ExceptionMsg1 = "DTD grammar ' "+ DTDFiles[j].Name.Substring(0,DTDFiles[j].Name.Length-4)+ "' is not well formed: '"+CDE.ExceptionMessage+"'";
							string   strTitle = "DTD Error";
							MessageBoxButtons msgStyle1 = MessageBoxButtons.OK;
							DialogResult msgResult = MessageBox.Show(this, ExceptionMsg1, strTitle,msgStyle1);
						}
						else
						{
							string   strTitle = "Error";
							ExceptionMsg1 = CDE.Message;
							MessageBoxButtons msgStyle1 = MessageBoxButtons.OK;
							DialogResult msgResult = MessageBox.Show(this, ExceptionMsg1, strTitle,msgStyle1);
						}
						// A one-cell placeholder keeps DTDDocumentFiles aligned with DTDFiles, so
						// later files keep their indices. testFG then keeps Compute disabled for
						// the whole upload.
						string[][] xsdDocument_1 = new string [1][];
						xsdDocument_1[0] = new string [1];

						DTDDocumentFiles.Add(xsdDocument_1);
						testFG = true;
						listBox1.Items[(j+1)] = listBox1.Items[j+1] +"  -- "+ ExceptionMsg1;
                        // Skips the Add at the end of the loop body, which would otherwise add a
                        // second entry for this file and shift every later index.
                        continue;

					}
					DTDDocumentFiles.Add(xsdDocument);

				}

				// Comparison needs every file parsed and at least two files. With one file, or any
				// failed parse, only the listing is left.
				if (!testFG && DTDFiles.Length > 1)
				{
					button4.Enabled = true;
                    button6.Visible = true;
					comboBox2.Visible = true;
					label2.Visible = true;

                    comboBox3.Enabled = true;
					// Preselects the first grammar of the listing in comboBox2.
					comboBox2.Text = DTDFiles[0].Name.Substring(0,DTDFiles[0].Name.Length-4);

					comboBox5.Visible = false;
					textBox1.Visible = false;
					comboBox8.Visible = false;
					textBox5.Visible = false;
 
					comboBox3.Enabled = true;
					label12.Visible = true;
					comboBox6.Visible = true;

                    label5.Visible = true;
                    comboBox3.Visible = true;
                    button4.Visible = true;
                    label13.Visible = true;
		            textBox3.Visible = true;
				}
				else
				{
					button4.Enabled = false;
                    button6.Visible = false;
					comboBox3.Enabled = false;
					comboBox2.Visible = false;
					label2.Visible = false;
                    label1.Visible = false;
                    label4.Visible = false;
                    label3.Visible = false;
                    label10.Visible = false;
                    comboBox8.Visible = false;
					comboBox5.Visible = false;
                    comboBox4.Visible = false;
                    textBox5.Visible = false;
					textBox1.Visible = false;
					label12.Visible = false;
					comboBox6.Visible = false;
                    label15.Visible = false;
                    comboBox7.Visible = false;
                    label5.Visible = false;
                    comboBox3.Visible = false;
		            button4.Visible = false;
					label13.Visible = false;
                    textBox3.Visible = false;
                    // An empty folder gets an explicit note. A single file or a parse failure just
                    // leaves the listing as it is.
                    if (DTDFiles.Length == 0)
					{
						listBox1.Items.Add(" ");
						listBox1.Items.Add("     No files to upload");
					}
				}
	
			}
			else
			{
				button4.Enabled = false;
                button6.Visible = false;
				comboBox3.Enabled = false;
				comboBox2.Visible = false;
				label2.Visible = false;
                label1.Visible = false;
                label4.Visible = false;
                label3.Visible = false;
                label10.Visible = false;
                comboBox8.Visible = false;
				comboBox5.Visible = false;
                comboBox4.Visible = false;
                textBox5.Visible = false;
				textBox1.Visible = false;
                label5.Visible = false;
                comboBox3.Visible = false;
                button4.Visible = false;
        	    label13.Visible = false;
	            textBox3.Visible = false;

                string   strTitle = "DTD Data Entry Error";
				string   strMsg = "The specified directory does not exist";
				MessageBoxButtons msgStyle1 = MessageBoxButtons.OK;
				DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle,msgStyle1);
			}

            // Reached on every path, so Upload works again after an error dialog.
            button3.Enabled = true;
            listBox1.Enabled = true;
            label8.Focus();
        }

		/// <summary>
		/// Runs the comparison chosen by Mode over the uploaded grammars, writes the results to
		/// listBox1, times the run and saves the listing to a numbered log file. TCY returns a
		/// distance d directly. COMA, XClust and SDS return a similarity s, which becomes d = (1 -
		/// s)/s. Every d is shown as similarity 1/(1 + d); for example s = 0.8 gives d = 0.25 and
		/// back 0.8.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			button4.Enabled = false;
			textBox3.Text = "";
			// countTests numbers the log file. Once it is non-zero, the navigation handlers ask
			// before deleting logs.
			countTests++;
		    // DateTime ticks are 100-nanosecond units. The time measured covers the whole Mode
		    // branch, including listing output.
		    long IniTicks = System.DateTime.Now.Ticks;
			string DTDFolderPath = textBox4.Text.Trim();
			DirectoryInfo DTDDocuments = new DirectoryInfo (DTDFolderPath);
			// The folder is listed again here, and every index into DTDFiles is also used as an
			// index into DTDDocumentFiles. Both listings must therefore return the same files in
			// the same order, which holds while the folder is unchanged since the upload but by
			// the user-cluster renames, which reorder DTDDocumentFiles.
			FileInfo[] DTDFiles = DTDDocuments.GetFiles();
			// Mode 1 needs a chosen grammar. With ChosenDoc still -1 no branch runs, and only the
			// time and the log are written.
			if (ChosenDoc != -1 && Mode == 1)
			{
                // Holds one [distance, file index] pair per file, so the pairs can be sorted by
                // distance while remembering which file each came from.
                double[][] MinSpObSt = new double [DTDFiles.Length][];
                double AveSim = 0;
				listBox1.Items.Clear();
                listBox1.Items.Add("Algorithm : " + comboBox6.Text);
                listBox1.Items.Add("");
			    listBox1.Items.Add("Similarity values between DTD grammars ' "+DTDFiles[ChosenDoc].Name.Substring(0, DTDFiles[ChosenDoc].Name.Length -4)+"' and remaining grammars in ' "+ textBox4.Text.Trim()+"' directory :");

				for (int i=0; i < DTDFiles.Length;i++)
				{
					if (i != ChosenDoc)
					{
                        MinSpObSt[i] = new double[2];
                        if (comboBox6.Text == "COMA")
                        {
                            double CoefSim2 = Math.Round(ClassAlgorithmCOMA.COMAComparisonApproach((string[][])DTDDocumentFiles[ChosenDoc], (string[][])DTDDocumentFiles[i], COMAAggregationStrategy, COMANameAggregationStrategy, COMANameCombinationStrategy, COMANameTypeAggregationStrategy, COMAMappingDirection, COMACombinationStrategy, COMANamePathCombinationStrategy, COMALeavesCombinationStrategy, COMAChildrenCombinationStrategy, COMAWeights, COMANameWeights, COMANameTypeWeights, COMANGramTokenSize), 6);
                            // A similarity of 0 gives an infinite distance, which maps back to a
                            // similarity of 0 when printed.
                            MinSpObSt[i][0] = Math.Round((1 - CoefSim2) / CoefSim2, 6);
                        }
                        else if (comboBox6.Text == "XClust")
                        {
		    		        double CoefSim1 = Math.Round(ClassAlgorithmXClust.XClustDTDComparisonAlgorithm((string[][])DTDDocumentFiles[ChosenDoc], (string[][])DTDDocumentFiles[i], XClustThreshold, XClustWeights),6);
                            MinSpObSt[i][0] = Math.Round((1 - CoefSim1) / CoefSim1, 6);
                        }
                        else if (comboBox6.Text =="TCY - DTD Comparison")
                        {
                            MinSpObSt[i][0] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevelDTDComparison((string[][])DTDDocumentFiles[ChosenDoc], (string[][])DTDDocumentFiles[i], MatcherParameters, MappingCardinalityParam), 6);
                        } 
                        else if (comboBox6.Text=="SDS")
                        {
                            double CoefSim = ClassEditDistance.SDS((string[][])DTDDocumentFiles[ChosenDoc], 0, (string[][])DTDDocumentFiles[i], 0, MatcherParameters);
                            MinSpObSt[i][0] = Math.Round((1 - CoefSim) / CoefSim, 6);
                        }
                        MinSpObSt[i][1] = i;
                        // Only the other grammars add to AveSim. The chosen grammar is printed at
                        // once, inside the loop, with similarity 1.
                        double val = Math.Round(1 / (1 + MinSpObSt[i][0]), 6);
                        AveSim = AveSim + val;
					}
					else
					{
                        // The chosen grammar gets distance 0 and keeps its own index, so the print
                        // loop can skip it by index after sorting.
                        MinSpObSt[i] = new double[2];
                        MinSpObSt[i][0] = 0;
                        MinSpObSt[i][1] = i;
                        if (comboBox6.Text == "TCY - DTD Comparison")
                        {
                            // For TCY the raw distance is printed as well, which is 0 for the
                            // grammar against itself.
                            listBox1.Items.Add("    Sim(' " + DTDFiles[ChosenDoc].Name.Substring(0, DTDFiles[ChosenDoc].Name.Length - 4) + "', ' " + DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.Length - 4) + "') = 1              -- Distance value = " + MinSpObSt[i][0]);
                        }
                        else
                        {
                            listBox1.Items.Add("    Sim(' " + DTDFiles[ChosenDoc].Name.Substring(0, DTDFiles[ChosenDoc].Name.Length - 4) + "', ' " + DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.Length - 4) + "') = 1");
                        }
					}
				}

                // Exchange sort, ascending by distance. Position i swaps with every later pair
                // that is strictly smaller. For example, distances 0.5, 0, 0.25 become 0, 0.5,
                // 0.25 after the first pass and 0, 0.25, 0.5 after the second. The most similar
                // grammars are printed first, and equal distances are never swapped.
                for (int i = 0; i < MinSpObSt.Length; i++)
                {
                    double InitialValue = MinSpObSt[i][0];
                    int j = i + 1;
                    for (; j < MinSpObSt.Length; j++)
                    {
                        if (MinSpObSt[j][0] < MinSpObSt[i][0])
                        {
                            double temp1 = MinSpObSt[i][0];
                            double temp2 = MinSpObSt[i][1];
                            MinSpObSt[i][0] = MinSpObSt[j][0];
                            MinSpObSt[i][1] = MinSpObSt[j][1];
                            MinSpObSt[j][0] = temp1;
                            MinSpObSt[j][1] = temp2;
                        }
                    }
                }

                for (int i = 0; i < MinSpObSt.Length; i++)
                {
                    // Skips the chosen grammar by its stored file index, wherever the sort placed
                    // it.
                    if (MinSpObSt[i][1] != ChosenDoc)
                    {
                        if (comboBox6.Text == "TCY - DTD Comparison")
                        {
                            // The file index was stored in a double slot, so Convert.ToInt32 turns
                            // it back into an index into DTDFiles.
                            listBox1.Items.Add("    Sim(' " + DTDFiles[ChosenDoc].Name.Substring(0, DTDFiles[ChosenDoc].Name.Length - 4) + "', ' " + DTDFiles[Convert.ToInt32(MinSpObSt[i][1])].Name.Substring(0, DTDFiles[Convert.ToInt32(MinSpObSt[i][1])].Name.Length - 4) + "') = " + Math.Round(1 / (1 + MinSpObSt[i][0]), 6).ToString().PadRight(10, ' ') + "  -- Distance value = " + MinSpObSt[i][0]);
                        }
                        else
                        {
                            listBox1.Items.Add("    Sim(' " + DTDFiles[ChosenDoc].Name.Substring(0, DTDFiles[ChosenDoc].Name.Length - 4) + "', ' " + DTDFiles[Convert.ToInt32(MinSpObSt[i][1])].Name.Substring(0, DTDFiles[Convert.ToInt32(MinSpObSt[i][1])].Name.Length - 4) + "') = " + Math.Round(1 / (1 + MinSpObSt[i][0]), 6).ToString().PadRight(10, ' '));
                        }
                    }

                }

                // Divides by the number of other grammars, n - 1. Upload enables Compute only for
                // at least two files, so the divisor is at least 1.
                AveSim = Math.Round(AveSim / (DTDFiles.Length - 1), 6);
                listBox1.Items.Add(" Average similarity of every pair of distinct documents = " + AveSim);
                Console.WriteLine();
			}
	
			else if (Mode == 2) // Calculating similarity values among all DTD directory documents
			{
                // All n by n ordered pairs are compared, including each grammar with itself and
                // both (i, j) and (j, i).
                double[,] MinSpObSt = new double[DTDFiles.Length, DTDFiles.Length];
                double AveSim = 0;
				int t = 0;
				listBox1.Items.Clear();
                listBox1.Items.Add("Algorithm : " + comboBox6.Text);
                listBox1.Items.Add("");
                listBox1.Items.Add("Similarity values between DTD grammars, in ' " + textBox4.Text.Trim() + "' directory :");
			
				for (int i = 0; i < DTDFiles.Length; i++)
				{
					for (int j = 0; j < DTDFiles.Length; j++)
					{
                        if (comboBox6.Text == "COMA")
                        {
                            double CoefSim3 = ClassAlgorithmCOMA.COMAComparisonApproach((string[][])DTDDocumentFiles[i], (string[][])DTDDocumentFiles[j], COMAAggregationStrategy, COMANameAggregationStrategy, COMANameCombinationStrategy, COMANameTypeAggregationStrategy, COMAMappingDirection, COMACombinationStrategy, COMANamePathCombinationStrategy, COMALeavesCombinationStrategy, COMAChildrenCombinationStrategy, COMAWeights, COMANameWeights, COMANameTypeWeights, COMANGramTokenSize);
                            MinSpObSt[i, j] = Math.Round((1 - CoefSim3) / CoefSim3, 6);
                        }
                        else if (comboBox6.Text == "XClust")
                        {
                            double CoefSim1 = ClassAlgorithmXClust.XClustDTDComparisonAlgorithm((string[][])DTDDocumentFiles[i], (string[][])DTDDocumentFiles[j], XClustThreshold, XClustWeights);
                            MinSpObSt[i, j] = Math.Round((1 - CoefSim1) / CoefSim1, 6);
                        }
						if (comboBox6.Text=="TCY - DTD Comparison")
						{
                            MinSpObSt[i, j] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevelDTDComparison((string[][])DTDDocumentFiles[i], (string[][])DTDDocumentFiles[j], MatcherParameters, MappingCardinalityParam), 6);
						} 
						else if (comboBox6.Text=="SDS")
						{
                            double CoefSim = ClassEditDistance.SDS((string[][])DTDDocumentFiles[i], 0, (string[][])DTDDocumentFiles[j], 0, MatcherParameters);
                            MinSpObSt[i, j] = Math.Round((1 - CoefSim) / CoefSim, 6);
						}

                        double val = Math.Round(1 / (1 + MinSpObSt[i, j]), 6);
                        // Self-comparisons are listed but left out of the average, so t ends at
                        // n(n - 1). For example, 3 grammars give 9 lines and an average over 6
                        // values.
                        if (i != j)
                        {
                            AveSim = AveSim + val;
                            t++;
                        }

                        if (comboBox6.Text == "TCY - DTD Comparison")
                        {
                            listBox1.Items.Add("    Sim(' " + DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.Length - 4) + "', ' " + DTDFiles[j].Name.Substring(0, DTDFiles[j].Name.Length - 4) + "') = " + val.ToString().PadRight(10, ' ') + "  -- Distance value = " + MinSpObSt[i, j]);
                        }
                        else
                        {
                            listBox1.Items.Add("    Sim(' " + DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.Length - 4) + "', ' " + DTDFiles[j].Name.Substring(0, DTDFiles[j].Name.Length - 4) + "') = " + val.ToString().PadRight(10, ' '));
                        }
					}

				}

                AveSim = Math.Round(AveSim / t, 6);
                listBox1.Items.Add(" Average similarity of every pair of distinct documents = " + AveSim);
				Console.WriteLine();	
			}
			else if (Mode == 3) // Calculating similarity values among two sets of DTD documents
			{
                // Mode 3 compares each grammar of the set picked in comboBox4 with each grammar
                // outside it. A grammar's set is its file-name prefix before the first underscore,
                // for example "books_2.dtd" is in set "books".
                double[,] MinSpObSt = new double[DTDFiles.Length, DTDFiles.Length];
                double AveSim = 0;
				int t = 0;
				listBox1.Items.Clear();
                listBox1.Items.Add("Algorithm : " + comboBox6.Text);
                listBox1.Items.Add("");
                listBox1.Items.Add("Similarity values between two sets of DTD grammars, in ' " + textBox4.Text.Trim() + "' directory :");
			
				for (int i = 0; i < DTDFiles.Length; i++)
				{
					for (int j = 0; j < DTDFiles.Length; j++)
					{
                        // IndexOf returns -1 for a name without an underscore, and Substring would
                        // then throw. Choosing Mode 3 checks that every name has one and hides
                        // Compute otherwise.
                        if (((DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.IndexOf("_", 0,DTDFiles[i].Name.Length))) == comboBox4.Text.Trim()) && (DTDFiles[j].Name.Substring(0, DTDFiles[j].Name.IndexOf("_", 0, DTDFiles[j].Name.Length)) != comboBox4.Text.Trim()))
						{
                            if (comboBox6.Text == "COMA")
                            {
                                double CoefSim2 = Math.Round(ClassAlgorithmCOMA.COMAComparisonApproach((string[][])DTDDocumentFiles[i], (string[][])DTDDocumentFiles[j], COMAAggregationStrategy, COMANameAggregationStrategy, COMANameCombinationStrategy, COMANameTypeAggregationStrategy, COMAMappingDirection, COMACombinationStrategy, COMANamePathCombinationStrategy, COMALeavesCombinationStrategy, COMAChildrenCombinationStrategy, COMAWeights, COMANameWeights, COMANameTypeWeights, COMANGramTokenSize), 6);
                                MinSpObSt[i, j] = Math.Round((1 - CoefSim2) / CoefSim2, 6);
                            }
                            else if (comboBox6.Text == "XClust")
                            {
    							double CoefSim1 = Math.Round(ClassAlgorithmXClust.XClustDTDComparisonAlgorithm((string[][])DTDDocumentFiles[i], (string[][])DTDDocumentFiles[j], XClustThreshold, XClustWeights),6);
	    						MinSpObSt[i, j] = Math.Round((1 - CoefSim1) / CoefSim1, 6);
                            }
							if (comboBox6.Text=="TCY - DTD Comparison")
							{
                                MinSpObSt[i, j] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevelDTDComparison((string[][])DTDDocumentFiles[i], (string[][])DTDDocumentFiles[j], MatcherParameters, MappingCardinalityParam), 6);
							} 
							else if (comboBox6.Text=="SDS")
							{
                                double CoefSim = Math.Round(ClassEditDistance.SDS((string[][])DTDDocumentFiles[i], 0, (string[][])DTDDocumentFiles[j], 0, MatcherParameters), 6);
                                MinSpObSt[i, j] = Math.Round((1 - CoefSim) / CoefSim, 6);
							}

                            // Only cross-set pairs are averaged, in both orders counted once each
                            // way from the chosen set. For example, 2 grammars in the chosen set
                            // and 3 outside give t = 6.
                            double val = Math.Round(1 / (1 + MinSpObSt[i, j]), 6);

                            AveSim = AveSim + val;
                            t++;

                            if (comboBox6.Text == "TCY - DTD Comparison")
                            {
                                listBox1.Items.Add("    Sim(' " + DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.Length - 4) + "', ' " + DTDFiles[j].Name.Substring(0, DTDFiles[j].Name.Length - 4) + "') = " + val.ToString().PadRight(10, ' ') + "  -- Distance value = " + MinSpObSt[i, j]);
                            }
                            else
                            {
                                listBox1.Items.Add("    Sim(' " + DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.Length - 4) + "', ' " + DTDFiles[j].Name.Substring(0, DTDFiles[j].Name.Length - 4) + "') = " + val.ToString().PadRight(10, ' '));
                            }

						}

					}

				}

                AveSim = Math.Round(AveSim / t, 6);
                listBox1.Items.Add(" Average similarity of every pair of distinct grammars = " + AveSim);
				Console.WriteLine();	
			}
            else if (Mode == 4)
            {
                // Mode 4 clusters at one similarity threshold read from textBox2. Every pair
                // becomes an edge for ClassClustering.SingleLevelClustering, labelled with its
                // similarity or left empty when below the threshold.
                double Thresh = 0;
                try
                {
                    // A non-number shows the parse error, resets the box to 0 and continues with
                    // threshold 0.
                    Thresh = Convert.ToDouble(textBox2.Text.Trim());
                }
                catch (Exception ex)
                {
                    string strTitle = "Parameter Data Entry Error";
                    string strMsg = ex.Message;
                    MessageBoxButtons msgStyle = MessageBoxButtons.OK;
                    DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                    textBox2.Text = "0";
                }

                // A threshold outside [0, 1] stops the run with a message, though the time and the
                // log are still written.
                if (Thresh >= 0 && Thresh <= 1)
                {
                    // Distances are kept as text, and only entries with i < j are filled.
                    string[,] MinSpObSt2 = new string[DTDFiles.Length, DTDFiles.Length];
                    ArrayList Graph = new ArrayList();
                    listBox1.Items.Clear();
                    listBox1.Items.Add("Algorithm : " + comboBox6.Text);
                    listBox1.Items.Add("");
                    listBox1.Items.Add("Similarity values between DTD grammars, in ' " + textBox4.Text.Trim() + "' directory :");
                    ArrayList NonOrienGraph = new ArrayList();

                    // Only pairs with j > i are compared, so each unordered pair is measured once
                    // and no grammar is compared with itself.
                    for (int i = 0; i < DTDFiles.Length; i++)
                    {
                        for (int j = i + 1; j < DTDFiles.Length; j++)
                        {
                            if (comboBox6.Text == "COMA")
                            {
                                double CoefSim3 = ClassAlgorithmCOMA.COMAComparisonApproach((string[][])DTDDocumentFiles[i], (string[][])DTDDocumentFiles[j], COMAAggregationStrategy, COMANameAggregationStrategy, COMANameCombinationStrategy, COMANameTypeAggregationStrategy, COMAMappingDirection, COMACombinationStrategy, COMANamePathCombinationStrategy, COMALeavesCombinationStrategy, COMAChildrenCombinationStrategy, COMAWeights, COMANameWeights, COMANameTypeWeights, COMANGramTokenSize);
                                MinSpObSt2[i, j] = System.Convert.ToString(Math.Round((1 - CoefSim3) / CoefSim3, 6));
                            }
                            else if (comboBox6.Text == "XClust")
                            {
                                double CoefSim1 = ClassAlgorithmXClust.XClustDTDComparisonAlgorithm((string[][])DTDDocumentFiles[i], (string[][])DTDDocumentFiles[j], XClustThreshold, XClustWeights);
                                MinSpObSt2[i, j] = System.Convert.ToString(Math.Round((1 - CoefSim1) / CoefSim1, 6));
                            }
                            if (comboBox6.Text == "TCY - DTD Comparison")
                            {
                                MinSpObSt2[i, j] = System.Convert.ToString(Math.Round(ClassEditDistance.EditDistanceDravomexNorlevelDTDComparison((string[][])DTDDocumentFiles[i], (string[][])DTDDocumentFiles[j], MatcherParameters, MappingCardinalityParam), 6));
                            }
                            else if (comboBox6.Text == "SDS")
                            {
                                double CoefSim = ClassEditDistance.SDS((string[][])DTDDocumentFiles[i], 0, (string[][])DTDDocumentFiles[j], 0, MatcherParameters);
                                MinSpObSt2[i, j] = System.Convert.ToString(Math.Round((1 - CoefSim) / CoefSim, 6));
                            }

                            // The similarity is rounded to six places and kept as text, because it
                            // becomes the edge label.
                            string val = System.Convert.ToString(Math.Round(1 / (1 + System.Convert.ToDouble(MinSpObSt2[i, j])), 6));

                            // Pairs strictly below the threshold get an edge with an empty label,
                            // and the rest carry their similarity. For example, with threshold 0.5
                            // a pair at 0.49 gets "" and a pair at 0.5 gets "0.5". Every pair adds
                            // one edge either way.
                            if (Convert.ToDouble(val) < Convert.ToDouble(Thresh))
                            {
                                GraphObject tempGraph = new GraphObject(i, j, "");
                                Graph.Add(tempGraph);
                            }
                            else
                            {
                                GraphObject tempGraph = new GraphObject(i, j, val);
                                Graph.Add(tempGraph);
                            }

                            if (comboBox6.Text == "TCY - DTD Comparison")
                            {
                                listBox1.Items.Add("    Sim(' " + DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.Length - 4) + "', ' " + DTDFiles[j].Name.Substring(0, DTDFiles[j].Name.Length - 4) + "') = " + val.PadRight(10, ' ') + "  -- Distance value = " + MinSpObSt2[i, j]);
                            }
                            else
                            {
                                listBox1.Items.Add("    Sim(' " + DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.Length - 4) + "', ' " + DTDFiles[j].Name.Substring(0, DTDFiles[j].Name.Length - 4) + "') = " + val.PadRight(10, ' '));
                            }

                        }

                    }

                    listBox1.Items.Add("");
                    listBox1.Items.Add("Single level clustering threshold = " + Thresh);

                    Console.WriteLine("Clusteringggggg");

                    // Each returned cluster is a list of file indices into DTDFiles.
                    ArrayList clusters = ClassClustering.SingleLevelClustering(Graph, DTDFiles);


                    // PR/R also maps each cluster to a predefined group (the files sharing a
                    // file-name prefix) and prints precision and recall. Any exception in this
                    // block is reported as missing predefined clusters.
                    if (checkBox1.Checked)
                    {
                        try
                        {
                            ArrayList PredefinedClusters = ClassClustering.PredefinedClusters(DTDFiles);
                            // Returns, per cluster, the best average similarity as text and the
                            // matched group's prefix.
                            string[][] Mapping = mappingToPredefinedClusters(DTDFiles, clusters, PredefinedClusters);
                            for (int i = 0; i < clusters.Count; i++)
                            {
                                listBox1.Items.Add("");
                                listBox1.Items.Add("Cluster number " + i + " comprises of the following grammars :");
                                foreach (Object o in (ArrayList)clusters[i])
                                {
                                    listBox1.Items.Add(DTDFiles[Convert.ToInt32(o)].Name.Substring(0, DTDFiles[Convert.ToInt32(o)].Name.Length - 4));
                                }
                                // An empty name means the cluster matched no group, or lost its
                                // group to a cluster with a higher average.
                                if (Mapping[i][1].Trim() != "")
                                {
                                    listBox1.Items.Add("Cluster number " + i + " is mapped to '" + Mapping[i][1] + "' with average similarity " + Mapping[i][0]);
                                }
                                else
                                {
                                    listBox1.Items.Add("Cluster number " + i + " is not mapped to any DTD.");
                                }
                            }

                            listBox1.Items.Add("");
                            listBox1.Items.Add("Detailed Precision and Recall parameter values :");
                            // Adds per-cluster a, b, c lines and the global figures below the
                            // cluster listing.
                            PrecisionRecall(DTDFiles, Mapping, clusters, PredefinedClusters);
                        }
                        catch
                        {
                            string strTitle = "DTD Data Entry Error";
                            string strMsg = "There are no predefined clusters to compute PR, R, N and S results";
                            MessageBoxButtons msgStyle = MessageBoxButtons.OK;
                            DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < clusters.Count; i++)
                        {
                            listBox1.Items.Add("");
                            listBox1.Items.Add("Cluster number " + i + " comprises of the following grammars :");
                            foreach (Object o in (ArrayList)clusters[i])
                            {
                                listBox1.Items.Add(DTDFiles[Convert.ToInt32(o)].Name.Substring(0, DTDFiles[Convert.ToInt32(o)].Name.Length - 4));
                            }
                        }
                    }
                }
                else
                {
                    string strTitle = "Parameter Data Entry Error";
                    string strMsg = "Threshold must be in the [0, 1] interval";
                    MessageBoxButtons msgStyle = MessageBoxButtons.OK;
                    DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                }
                Console.WriteLine();
            }
                else if (Mode == 5)
                {
                    // Mode 5 repeats clustering over a rising series of thresholds. The start is
                    // the lowest pairwise similarity or the value typed in comboBox8. Each step
                    // adds the factor in textBox1 with "+" or multiplies by it with "*".
                    double IniThresh = 0;
                    try
                    {
                        // If the factor is not a number, the box is set to 100, which then passes
                        // both checks below.
                        IniThresh = Convert.ToDouble(textBox1.Text);
                    }
                    catch (Exception ex)
                    {
                        string strTitle = "Parameter Data Entry Error";
                        string strMsg = ex.Message;
                        MessageBoxButtons msgStyle = MessageBoxButtons.OK;
                        DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                        textBox1.Text = "100";
                    }

                    // A "*" factor must exceed 1 and a "+" factor must exceed 0, or the threshold
                    // would never rise. A failing factor is reset to 1.1 or 0.1 and nothing is
                    // computed on this click.
                    if ((comboBox5.Text.Trim() == "*") && (Convert.ToDecimal(textBox1.Text.Trim()) <= 1))
                    {
                        textBox1.Text = "1.1";
                        string strMsg = "When varying the multilevel clustering threshold via the multiplication operator, the corresponding factor must be > 1";
                        string strTitle = "Multilevel clustering parameter entry error";
                        MessageBoxButtons msgStyle = MessageBoxButtons.OK;
                        DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                    }
                    else if ((comboBox5.Text.Trim() == "+") && (Convert.ToDecimal(textBox1.Text.Trim()) <= 0))
                    {
                        textBox1.Text = "0.1";
                        string strMsg = "When varying the multilevel clustering threshold via the addition operator, the corresponding factor must be > 0";
                        string strTitle = "Multilevel clustering parameter entry error";
                        MessageBoxButtons msgStyle = MessageBoxButtons.OK;
                        DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                    }
                    else
                    {
                        // Only entries with i < j are filled; the rest stay null. The whole matrix
                        // is passed to AutomatedClustering.
                        string[,] MinSpObSt2 = new string[DTDFiles.Length, DTDFiles.Length];
                        ArrayList Graph = new ArrayList();
                        listBox1.Items.Clear();
                        listBox1.Items.Add("Algorithm : " + comboBox6.Text);
                        listBox1.Items.Add("");
                        listBox1.Items.Add("Similarity values between DTD grammars, in ' " + textBox4.Text.Trim() + "' directory :");
                        ArrayList NonOrienGraph = new ArrayList();
                        // minMin starts at 1 and falls to the lowest pairwise similarity seen.
                        double minMin = 1;
                        double IncrPace = 1;
                        string sign = comboBox5.Text.Trim();

                        // textBox5, shown beside the maximum-threshold label, is parsed into
                        // IncrPace unless it reads "1". A bad value falls back to 1. IncrPace is
                        // passed to AutomatedClustering.
                        if (textBox5.Text.Trim() != "1")
                        {
                            try
                            {
                                IncrPace = Convert.ToDouble(textBox5.Text);
                            }
                            catch (Exception ex)
                            {
                                string strTitle = "Parameter Data Entry Error";
                                string strMsg = ex.Message;
                                MessageBoxButtons msgStyle = MessageBoxButtons.OK;
                                DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                                textBox5.Text = "1";
                                IncrPace = 1;
                            }
                        }
                        for (int i = 0; i < DTDFiles.Length; i++)
                        {
                            for (int j = i + 1; j < DTDFiles.Length; j++)
                            {
                                if (comboBox6.Text == "COMA")
                                {
                                    double CoefSim3 = ClassAlgorithmCOMA.COMAComparisonApproach((string[][])DTDDocumentFiles[i], (string[][])DTDDocumentFiles[j], COMAAggregationStrategy, COMANameAggregationStrategy, COMANameCombinationStrategy, COMANameTypeAggregationStrategy, COMAMappingDirection, COMACombinationStrategy, COMANamePathCombinationStrategy, COMALeavesCombinationStrategy, COMAChildrenCombinationStrategy, COMAWeights, COMANameWeights, COMANameTypeWeights, COMANGramTokenSize);
                                    MinSpObSt2[i, j] = System.Convert.ToString(Math.Round((1 - CoefSim3) / CoefSim3, 6));
                                }
                                else if (comboBox6.Text == "XClust")
                                {
                                    double CoefSim1 = ClassAlgorithmXClust.XClustDTDComparisonAlgorithm((string[][])DTDDocumentFiles[i], (string[][])DTDDocumentFiles[j], XClustThreshold, XClustWeights);
                                    MinSpObSt2[i, j] = System.Convert.ToString(Math.Round((1 - CoefSim1) / CoefSim1, 6));
                                }
                                if (comboBox6.Text == "TCY - DTD Comparison")
                                {
                                    MinSpObSt2[i, j] = System.Convert.ToString(Math.Round(ClassEditDistance.EditDistanceDravomexNorlevelDTDComparison((string[][])DTDDocumentFiles[i], (string[][])DTDDocumentFiles[j], MatcherParameters, MappingCardinalityParam), 6));
                                }
                                else if (comboBox6.Text == "SDS")
                                {
                                    double CoefSim = ClassEditDistance.SDS((string[][])DTDDocumentFiles[i], 0, (string[][])DTDDocumentFiles[j], 0, MatcherParameters);
                                    MinSpObSt2[i, j] = System.Convert.ToString(Math.Round((1 - CoefSim) / CoefSim, 6));
                                }

                                string val = System.Convert.ToString(Math.Round(1 / (1 + System.Convert.ToDouble(MinSpObSt2[i, j])), 6));

                                // Tracks the lowest similarity over all pairs as the default
                                // starting threshold.
                                if (Convert.ToDouble(val) < minMin)
                                {
                                    minMin = Convert.ToDouble(val);
                                }


                                if (comboBox6.Text == "TCY - DTD Comparison")
                                {
                                    listBox1.Items.Add("    Sim(' " + DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.Length - 4) + "', ' " + DTDFiles[j].Name.Substring(0, DTDFiles[j].Name.Length - 4) + "') = " + val.PadRight(10, ' ') + "  -- Distance value = " + MinSpObSt2[i, j]);
                                }
                                else
                                {
                                    listBox1.Items.Add("    Sim(' " + DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.Length - 4) + "', ' " + DTDFiles[j].Name.Substring(0, DTDFiles[j].Name.Length - 4) + "') = " + val.PadRight(10, ' '));
                                }
                            }
                        }
                        listBox1.Items.Add("");
                        listBox1.Items.Add("");
                        listBox1.Items.Add("");
                        listBox1.Items.Add("Clustering similarity threshold pace = " + sign + " " + textBox1.Text);
                        // A typed start replaces the computed minimum, except 0 with "*". Since 0
                        // times any factor stays 0, the box is then set to the minimum's text and
                        // the minimum is kept.
                        if (comboBox8.Text != "Min")
                        {
                            try
                            {
                                // MauriceChevalier holds the typed starting threshold.
                                double MauriceChevalier = Convert.ToDouble(comboBox8.Text.Trim());
                                if ((MauriceChevalier == 0) && (sign == "*"))
                                {
                                    string strTitle = "Infinite loop";
                                    string strMsg = "When utilizing the multiplication operator, the initial clustering threshold must be '>0' to avoid an infinite loop";
                                    MessageBoxButtons msgStyle = MessageBoxButtons.OK;
                                    DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                                    comboBox8.Text = minMin.ToString();
                                }
                                else
                                {
                                    minMin = Convert.ToDouble(comboBox8.Text.Trim());
                                }
                            }
                            catch (Exception ex)
                            {
                                // A non-numeric start shows the error, resets the box to "Min" and
                                // keeps the computed minimum.
                                string strTitle = "Parameter Data Entry Error";
                                string strMsg = ex.Message;
                                MessageBoxButtons msgStyle = MessageBoxButtons.OK;
                                DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                                comboBox8.Text = "Min";
                            }
                        }

                        ArrayList clusters = new ArrayList();
                        try
                        {
                            // Returns one entry per threshold level, each a list of clusters of
                            // file indices. A failure is printed to the console and the listing,
                            // and clusters stays empty, so no levels are printed.
                            clusters = ClassClustering.AutomatedClustering(MinSpObSt2, DTDFiles, minMin, IncrPace, Convert.ToDouble(textBox1.Text.Trim()), sign);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(" Error message " + ex.Message + ex.StackTrace);
                            listBox1.Items.Add(" Error message " + ex.Message + ex.StackTrace);
                        }
                        for (int i = 0; i < clusters.Count; i++)
                        {
                            listBox1.Items.Add("");
                            listBox1.Items.Add("");
                            // minMin is advanced at the end of each pass, so each set is labelled
                            // with its own level. For example, start 0.4 with "+ 0.1" gives 0.4,
                            // 0.5, 0.6, and with "* 1.1" gives about 0.4, 0.44, 0.484.
                            listBox1.Items.Add("*** Cluster set " + i + " comprises of the following clusters (With Minimum Pairwise Similarity = " + minMin + "): ");

                            if (checkBox1.Checked)
                            {
                                try
                                {
                                    ArrayList PredefinedClusters = ClassClustering.PredefinedClusters(DTDFiles);
                                    // The mapping is redone for each level, because each level has
                                    // its own clusters.
                                    string[][] Mapping = mappingToPredefinedClusters(DTDFiles, (ArrayList)clusters[i], PredefinedClusters);
                                    for (int j = 0; j < ((ArrayList)clusters[i]).Count; j++)
                                    {
                                        listBox1.Items.Add("");
                                        listBox1.Items.Add("Cluster number " + j + " comprises of the following documents :");
                                        foreach (Object o in (ArrayList)((ArrayList)clusters[i])[j])
                                        {
                                            listBox1.Items.Add(DTDFiles[Convert.ToInt32(o)].Name.Substring(0, DTDFiles[Convert.ToInt32(o)].Name.Length - 4));
                                        }
                                        if (Mapping[j][1].Trim() != "")
                                        {
                                            listBox1.Items.Add("Cluster number " + j + " is mapped to '" + Mapping[j][1] + "' with average similarity " + Mapping[j][0]);
                                        }
                                        else
                                        {
                                            listBox1.Items.Add("Cluster number " + j + " is not mapped to any predefined cluster");
                                        }
                                    }

                                    listBox1.Items.Add("");
                                    listBox1.Items.Add("Detailed Precision and Recall parameter values :");
                                    PrecisionRecall(DTDFiles, Mapping, (ArrayList)clusters[i], PredefinedClusters);
                                }
                                catch
                                {
                                    // Only the first level's failure shows a message, so a missing
                                    // grouping is reported once rather than once per level.
                                    if (i == 0)
                                    {
                                        string strTitle = "XML Data Entry Error";
                                        string strMsg = "There are no predefined clusters to compute P/PR results";
                                        MessageBoxButtons msgStyle = MessageBoxButtons.OK;
                                        DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                                    }
                                }
                            }
                            else
                            {
                                for (int j = 0; j < ((ArrayList)clusters[i]).Count; j++)
                                {
                                    listBox1.Items.Add("");
                                    listBox1.Items.Add("Cluster number " + j + " comprises of the following grammars :");
                                    foreach (Object o in (ArrayList)((ArrayList)clusters[i])[j])
                                    {
                                        listBox1.Items.Add(DTDFiles[Convert.ToInt32(o)].Name.Substring(0, DTDFiles[Convert.ToInt32(o)].Name.Length - 4));
                                    }
                                }
                            }
                            // Advances the label threshold with the same operator and factor
                            // passed to AutomatedClustering.
                            if (sign == "*")
                            {
                                minMin = minMin * (Convert.ToDouble(textBox1.Text.Trim()));
                            }
                            else
                            {
                                minMin = minMin + (Convert.ToDouble(textBox1.Text.Trim()));
                            }
                        }
                    }
                    Console.WriteLine("");
                }

            
			
		    long EndTicks = System.DateTime.Now.Ticks;
		    // Ticks divided by 10,000,000 give seconds, for example 25,000,000 ticks are 2.5 s.
		    double Executiontime = System.Convert.ToDouble((EndTicks - IniTicks))/10000000;
            textBox3.Text = Executiontime.ToString();
            listBox1.Items.Add("");
            listBox1.Items.Add("Execution time (in seconds) = " + Executiontime.ToString());
          
			// Each run writes its own file, numbered by countTests: testLog1.txt, testLog2.txt and
			// so on.
			string a = ".\\LogFiles\\testLog"+countTests+".txt";
	    	CreateF(a);

			// Compute is re-enabled for another run with the same upload.
			button4.Enabled = true;
            label8.Focus();		
		}


        /// <summary>
        /// Scores clusters against the predefined groups they were mapped to. For each mapped
        /// cluster, a counts members whose prefix equals the group name, b counts the other
        /// members, and c counts group files missing from the cluster. The totals give precision
        /// a/(a+b), recall a/(a+c), noise b/(a+b) and silence c/(a+c). For example, cluster {A_1,
        /// A_2, B_1} mapped to group {A_1, A_2, A_3} gives a=2, b=1, c=1.
        /// </summary>
        private void PrecisionRecall(FileInfo[] XMLFiles, string[][] AveMaxSimilarities, ArrayList clusters, ArrayList DTDClusters)
        {
            ArrayList a = new ArrayList();
            ArrayList b = new ArrayList();
            ArrayList c = new ArrayList();

            double CoefPrecision, CoefRecall, CoefSilence, CoefNoise;
            double TotalA = 0, TotalB = 0, TotalC = 0;
            double aa = 0, bb = 0, cc = 0;
            for (int i = 0; i < AveMaxSimilarities.Length; i++)
            {
                // Clusters with no mapped name add nothing to any total.
                if (AveMaxSimilarities[i][1] != "")
                {
                    for (int j = 0; j < ((ArrayList)clusters[i]).Count; j++)
                    {
                        // A member name without an underscore throws here, and the caller's catch
                        // reports this as missing predefined clusters.
                        if (AveMaxSimilarities[i][1] == XMLFiles[Convert.ToInt32(((ArrayList)clusters[i])[j])].Name.Substring(0, XMLFiles[Convert.ToInt32(((ArrayList)clusters[i])[j])].Name.IndexOf("_", 0, XMLFiles[Convert.ToInt32(((ArrayList)clusters[i])[j])].Name.Length)))
                        {
                            aa = aa + 1;
                        }
                        else
                        {
                            bb = bb + 1;
                        }
                    }
                    for (int j = 0; j < DTDClusters.Count; j++)
                    {
                        // A predefined group is recognised by the prefix of its first file.
                        if (AveMaxSimilarities[i][1] == XMLFiles[Convert.ToInt32(((ArrayList)DTDClusters[j])[0])].Name.Substring(0, XMLFiles[Convert.ToInt32(((ArrayList)DTDClusters[j])[0])].Name.IndexOf("_", 0, XMLFiles[Convert.ToInt32(((ArrayList)DTDClusters[j])[0])].Name.Length)))
                        {
                            for (int l = 0; l < ((ArrayList)DTDClusters[j]).Count; l++)
                            {
                                for (int k = 0; k < ((ArrayList)clusters[i]).Count; k++)
                                {
                                    // Counts the group's files found in the cluster by comparing
                                    // trimmed file names.
                                    if (XMLFiles[Convert.ToInt32(((ArrayList)DTDClusters[j])[l])].Name.ToString().Trim() == XMLFiles[Convert.ToInt32(((ArrayList)clusters[i])[k])].Name.ToString().Trim())
                                    {
                                        cc = cc + 1;
                                    }
                                }
                            }

                            // Turns the overlap into the number missing, for example a group of 3
                            // with 2 found gives c = 1.
                            cc = ((ArrayList)DTDClusters[j]).Count - cc;
                        }
                    }
                    // Stores this cluster's counts, then clears the running counters for the next
                    // cluster.
                    a.Add(aa);
                    b.Add(bb);
                    c.Add(cc);
                    listBox1.Items.Add("Cluster " + i + " has a=" + aa + " - b=" + bb + " - c=" + cc);
                    aa = 0;
                    bb = 0;
                    cc = 0;
                }
            }


            aa = 0;
            bb = 0;
            cc = 0;
            // The per-cluster counts are summed before dividing, so the global figures weight each
            // file equally rather than each cluster.
            foreach (Object o in a)
            {
                aa = aa + (double)o;
            }
            foreach (Object o in b)
            {
                bb = bb + (double)o;
            }
            foreach (Object o in c)
            {
                cc = cc + (double)o;
            }

            CoefPrecision = Math.Round(aa / (aa + bb), 6);
            CoefRecall = Math.Round(aa / (aa + cc), 6);
            CoefNoise = Math.Round((bb) / (aa + bb), 6);
            CoefSilence = Math.Round(cc / (aa + cc), 6);
            listBox1.Items.Add(" -------------------");
            listBox1.Items.Add(" Parameters computed over all clusters: a=" + aa + " - b=" + bb + " - c=" + cc);
            listBox1.Items.Add(" Global Precision = " + CoefPrecision);
            listBox1.Items.Add(" Global Recall = " + CoefRecall);
            listBox1.Items.Add(" Global Noise = " + CoefNoise);
            listBox1.Items.Add(" Global Silence = " + CoefSilence);
        }

        /// <summary>
        /// Pairs each cluster with the predefined group it is most similar to on average. It
        /// returns, per cluster, the best average as text and the group's prefix. When two clusters
        /// pick the same group, only the one with the higher average keeps the name, the earlier
        /// one on a tie. Names are only ever cleared in the second pass, so at the end no group
        /// name is held by two clusters.
        /// </summary>
        private string[][] mappingToPredefinedClusters(FileInfo[] DTDFiles, ArrayList clusters, ArrayList PredefinedClusters)
        {
            double[,] AveSimi = new double[clusters.Count, PredefinedClusters.Count];
            string[][] Result = new string[clusters.Count][];
            for (int i = 0; i < clusters.Count; i++)
            {
                Result[i] = new string[2];
                // The best average starts at "0" and Result[i][1] at "", so a cluster whose
                // averages never exceed 0 gets no group name.
                Result[i][0] = "0";
                Result[i][1] = "";
            }

            for (int i = 0; i < clusters.Count; i++)
            {
                for (int j = 0; j < PredefinedClusters.Count; j++)
                {
                    AveSimi[i, j] = InterClusterAverageSimilarity((ArrayList)clusters[i], (ArrayList)PredefinedClusters[j]);
                    // Only a strictly greater average replaces the best, so on equal averages the
                    // earlier group in PredefinedClusters is kept.
                    if (Convert.ToDouble(Result[i][0]) < AveSimi[i, j])
                    {
                        Result[i][0] = Convert.ToString(AveSimi[i, j]);
                        // The group name is the prefix before the first underscore of the group's
                        // first file.
                        Result[i][1] = DTDFiles[Convert.ToInt32(((ArrayList)PredefinedClusters[j])[0])].Name.Substring(0, DTDFiles[Convert.ToInt32(((ArrayList)PredefinedClusters[j])[0])].Name.IndexOf("_", 0, DTDFiles[Convert.ToInt32(((ArrayList)PredefinedClusters[j])[0])].Name.Length));
                    }
                }
            }
            // Compares each pair of clusters once. The loser's name is cleared, so it takes no
            // further part in name conflicts.
            for (int i = 0; i < Result.Length; i++)
            {
                for (int j = i + 1; j < Result.Length; j++)
                {
                    if (Result[i][1] == Result[j][1])
                    {
                        if (Convert.ToDouble(Result[i][0]) >= Convert.ToDouble(Result[j][0]))
                        {
                            Result[j][1] = "";
                        }
                        else
                        {
                            Result[i][1] = "";
                        }
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Averages the similarity 1/(1 + d) over every pair that takes one grammar from each
        /// cluster. d is found as in button4_Click for the algorithm in comboBox6, and the cluster
        /// entries are indices into DTDDocumentFiles. For example, clusters of 2 and 3 grammars
        /// give 6 comparisons.
        /// </summary>
        private double InterClusterAverageSimilarity(ArrayList cluster1, ArrayList cluster2)
        {
            double[,] Similarities = new double[DTDDocumentFiles.Count, DTDDocumentFiles.Count];
            double InitSimili;
            double AverageSimili = 0;
            int NbComparison = 0;
            for (int i = 0; i < cluster1.Count; i++)
            {
                for (int j = 0; j < cluster2.Count; j++)
                {
                    if (comboBox6.Text == "COMA")
                    {
                        double CoefSim = ClassAlgorithmCOMA.COMAComparisonApproach((string[][])DTDDocumentFiles[Convert.ToInt32(cluster1[i])], (string[][])DTDDocumentFiles[Convert.ToInt32(cluster2[j])], COMAAggregationStrategy, COMANameAggregationStrategy, COMANameCombinationStrategy, COMANameTypeAggregationStrategy, COMAMappingDirection, COMACombinationStrategy, COMANamePathCombinationStrategy, COMALeavesCombinationStrategy, COMAChildrenCombinationStrategy, COMAWeights, COMANameWeights, COMANameTypeWeights, COMANGramTokenSize);
                        Similarities[i, j] = Math.Round((1 - CoefSim) / CoefSim, 6);
                    }

                    if (comboBox6.Text == "XClust")
                    {
                        double CoefSim = ClassAlgorithmXClust.XClustDTDComparisonAlgorithm((string[][])DTDDocumentFiles[Convert.ToInt32(cluster1[i])], (string[][])DTDDocumentFiles[Convert.ToInt32(cluster2[j])], XClustThreshold, XClustWeights);
                        Similarities[i, j] = Math.Round((1 - CoefSim) / CoefSim, 6);
                    }
                    else if (comboBox6.Text == "TCY - DTD Comparison")
                    {
                        Similarities[i, j] = Math.Round(ClassEditDistance.EditDistanceDravomexNorlevelDTDComparison((string[][])DTDDocumentFiles[Convert.ToInt32(cluster1[i])], (string[][])DTDDocumentFiles[Convert.ToInt32(cluster2[j])], MatcherParameters, MappingCardinalityParam), 6);
                    }
                    else if (comboBox6.Text == "SDS")
                    {
                        double CoefSim = ClassEditDistance.SDS((string[][])DTDDocumentFiles[Convert.ToInt32(cluster1[i])], 0, (string[][])DTDDocumentFiles[Convert.ToInt32(cluster2[j])], 0, MatcherParameters);
                        Similarities[i, j] = Math.Round((1 - CoefSim) / CoefSim, 6);
                    }
                    // The same distance-to-similarity conversion as in button4_Click, rounded to
                    // six places.
                    InitSimili = Math.Round(1 / (1 + Similarities[i, j]), 6);
                    AverageSimili = AverageSimili + InitSimili;
                    NbComparison++;
                }
            }
            AverageSimili = Math.Round(AverageSimili / NbComparison, 6);
            return AverageSimili;
        }

        /// <summary>
        /// Gives every file a prefix naming its user cluster. A file whose prefix is in
        /// UserClusters[j] is renamed to UserClusterNames[j] + "_" + its old name, for example
        /// "books_1.dtd" in the first cluster becomes "UserCluster0_books_1.dtd". Its prefix is
        /// then the cluster name, so PR/R in Modes 4 and 5 treats each user cluster as one
        /// predefined group.
        /// </summary>
        private void DefineUserClusters()
        {
            string DTDFolderPath = textBox4.Text.Trim();
            DirectoryInfo DTDDocuments = new DirectoryInfo(DTDFolderPath);
            FileInfo[] DTDFiles = DTDDocuments.GetFiles();

            // GetFiles lists files only, so this subfolder never appears among the DTDFiles listed
            // above.
            string TempDir = DTDFolderPath + "\\SystemTemp";
            DirectoryInfo di;
            if (!System.IO.Directory.Exists(TempDir))
            {
                di = System.IO.Directory.CreateDirectory(TempDir);
            }
            for (int i = 0; i < DTDFiles.Length; i++)
            {
                bool moved = false;
                // A file is moved at most once: the first cluster holding its prefix wins.
                // button2_Click calls this only once every prefix is assigned, so every listed
                // file gets a cluster prefix.
                for (int j = 0; j< UserClusters.Count && !moved; j++)
                {
                    foreach (Object o in (ArrayList)UserClusters[j])
                    {
                        if (o.ToString() == DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.IndexOf("_", 0, DTDFiles[i].Name.Length)))
                        {
                            // MoveTo also updates this FileInfo to the new path, so afterwards
                            // DTDFiles holds the new names that MatchListing looks up.
                            DTDFiles[i].MoveTo(TempDir + "\\" + UserClusterNames[j] + "_" + DTDFiles[i].Name.ToString());
                            moved = true;
                            break;
                        }
                    }
                }

                Console.WriteLine("");
            }

             DirectoryInfo TempFolder = new DirectoryInfo(TempDir);
            FileInfo[] TempFiles = TempFolder.GetFiles();
            for (int i = 0; i < TempFiles.Length; i++)
            {
                 // Brings the renamed files back into the grammar folder under their new names.
                 TempFiles[i].MoveTo(DTDFolderPath + "\\" + TempFiles[i].Name.ToString());
            }
            System.IO.Directory.Delete(TempDir, true);
            // The listing order may change with the new prefixes, so the parsed grammars are
            // reordered to match before any compute uses them.
            MatchListing(DTDFiles);

            // Tells the upload, Browse, mode-change and navigation handlers that the names must be
            // restored first.
            UserDefinedClusters = true;
         }

        /// <summary>
        /// Undoes DefineUserClusters by cutting every file name up to and including its first
        /// underscore, for example "UserCluster0_books_1.dtd" back to "books_1.dtd". Every file in
        /// the folder is cut, so callers run it only while UserDefinedClusters says the names carry
        /// cluster prefixes.
        /// </summary>
        private void RestoreDTDClusters()
        {
            string DTDFolderPath = textBox4.Text.Trim();
            DirectoryInfo di;
            DirectoryInfo DTDDocuments = new DirectoryInfo(DTDFolderPath);
            FileInfo[] DTDFiles = DTDDocuments.GetFiles();
            string TempDir = DTDFolderPath + "\\SystemTemp";
            if (!System.IO.Directory.Exists(TempDir))
            {
                di = System.IO.Directory.CreateDirectory(TempDir);
            }


            for (int i = 0; i < DTDFiles.Length; i++)
            {
                // Renames in place without going through the temporary folder. SystemTemp is still
                // created, emptied back below and then deleted.
                DTDFiles[i].MoveTo(DTDFolderPath + "\\" + DTDFiles[i].Name.Substring(DTDFiles[i].Name.IndexOf("_", 0, DTDFiles[i].Name.Length) + 1, DTDFiles[i].Name.Length - (DTDFiles[i].Name.IndexOf("_", 0, DTDFiles[i].Name.Length)+1)));
            }                       

            DirectoryInfo TempFolder = new DirectoryInfo(TempDir);
            FileInfo[] TempFiles = TempFolder.GetFiles();
            for (int i = 0; i < TempFiles.Length; i++)
            {
                TempFiles[i].MoveTo(DTDFolderPath + "\\" + TempFiles[i].Name.ToString());
            }
            System.IO.Directory.Delete(TempDir, true);
            // Puts the parsed grammars back in the order of the restored names.
            MatchListing(DTDFiles);

            // Clears the flag and the cluster lists, so the next user clustering starts empty and
            // later callers skip this restore.
            UserDefinedClusters = false;
            UserClusterNames.Clear();
            UserClusters.Clear();
        }

        /// <summary>
        /// Puts DTDDocumentFiles in the order of a new listing of the folder in textBox4 once its
        /// files are renamed; Renamed holds the files of the old listing under their new names.
        /// </summary>
        private void MatchListing(FileInfo[] Renamed)
        {
            ArrayList Documents = new ArrayList();
            foreach (FileInfo DTDFile in new DirectoryInfo(textBox4.Text.Trim()).GetFiles())
            {
                // Array.FindIndex gives this file's position in the old listing, which is also the
                // position of its grammar in DTDDocumentFiles. For example, if the new listing
                // puts old file 2 first, DTDDocumentFiles[2] becomes entry 0. A listed name absent
                // from Renamed gives -1, and the ArrayList indexer throws.
                Documents.Add(DTDDocumentFiles[Array.FindIndex(Renamed, Old => Old.Name == DTDFile.Name)]);
            }
            DTDDocumentFiles = Documents;
        }

        /// <summary>
        /// Writes each listBox1 line to the given file, replacing any earlier file of that name.
        /// File.Create does not create missing folders, so the LogFiles folder must already exist.
        /// </summary>
        private void CreateF(String Chemin)
	  	{
			string nameFile=Chemin;
			Stream fileX = File.Create(nameFile);
			StreamWriter sw=new StreamWriter(fileX);
			foreach(Object o in listBox1.Items)
				sw.WriteLine((string) o);
			// Closing the writer flushes it and closes the file stream under it.
			sw.Close();		
	  	}

		private void textBox2_TextChanged(object sender, System.EventArgs e)
		{
			button4.Enabled = false;
			comboBox2.Enabled = false;
		}

		/// <summary>
		/// Re-lists the folder and sets ChosenDoc to the index whose name, without its last four
		/// characters, equals the selected item. With duplicates the last match wins, and with no
		/// match ChosenDoc keeps its old value.
		/// </summary>
		private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string DTDFolderPath = textBox4.Text.Trim();
			DirectoryInfo DTDDocuments = new DirectoryInfo (DTDFolderPath);
			FileInfo[] DTDFiles = DTDDocuments.GetFiles();
			for (int i=0; i < DTDFiles.Length;i++)
			{
				if (DTDFiles[i].Name.Substring(0,DTDFiles[i].Name.Length-4) == comboBox2.SelectedItem.ToString())
				{
					ChosenDoc = i;
				}
			}
		}

		/// <summary>
		/// Locks the listing, the grammar choice and Compute until another handler enables them
		/// again.
		/// </summary>
		private void comboBox3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			listBox1.Enabled = false;
			comboBox2.Enabled = false;
			label2.Enabled = false;
			button4.Enabled = false;	
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Returns to MainMenu. Restoring file names comes first and happens even if the user then
		/// cancels. Only after a compute does it ask; on OK it deletes UserFolders and every log
		/// file before switching. The other navigation handlers below follow the same steps with a
		/// different target.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
            if (UserDefinedClusters)
            {
                RestoreDTDClusters();
            }

            if (countTests != 0)
			{
				string   strTitle = "Directory Deletion";
				string   strMsg = "Please advise that all LogFiles will be deleted";
				MessageBoxButtons msgStyle = MessageBoxButtons.OKCancel;
				DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle,msgStyle);
				if (msgResult == DialogResult.OK)
				{
					foreach (Object o in UserFolders )
						((DirectoryInfo) o).Delete(true);
					
					// The path is relative to the working directory, and every file in that folder
					// is deleted, not only the logs from this window.
					DirectoryInfo d1 = new DirectoryInfo (".\\logFiles");
					FileInfo[] TXTFilesUsed = d1.GetFiles();
					foreach (Object o in TXTFilesUsed )
						((FileInfo) o).Delete();				
					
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

		/// <summary>
		/// The same restore, confirm and delete steps as the Main Menu item, then opens Form2.
		/// </summary>
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
            if (UserDefinedClusters)
            {
                RestoreDTDClusters();
            }

            if (countTests != 0)
			{
				string   strTitle = "Directory Deletion";
				string   strMsg = "Please advise that all LogFiles will be deleted";
				MessageBoxButtons msgStyle = MessageBoxButtons.OKCancel;
				DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle,msgStyle);
				if (msgResult == DialogResult.OK)
				{
					foreach (Object o in UserFolders )
						((DirectoryInfo) o).Delete(true);
					
					DirectoryInfo d1 = new DirectoryInfo (".\\logFiles");
					FileInfo[] TXTFilesUsed = d1.GetFiles();
					foreach (Object o in TXTFilesUsed )
						((FileInfo) o).Delete();				
					
					Form2 Doc1 = new Form2();
					Doc1.Show();
					Close();
				}
			}
			else
			{
				Form2 Doc1 = new Form2();
				Doc1.Show();
				Close();
			}
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The same restore, confirm and delete steps, but it ends the process instead of opening a
		/// form.
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
            if (UserDefinedClusters)
            {
                RestoreDTDClusters();
            }

            if (countTests != 0)
			{
				string   strTitle = "Directory Deletion";
				string   strMsg = "Please advise that all LogFiles will be deleted";
				MessageBoxButtons msgStyle = MessageBoxButtons.OKCancel;
				DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle,msgStyle);
				if (msgResult == DialogResult.OK)
				{
					foreach (Object o in UserFolders )
						((DirectoryInfo) o).Delete(true);
					
					DirectoryInfo d1 = new DirectoryInfo (".\\logFiles");
					FileInfo[] TXTFilesUsed = d1.GetFiles();
					foreach (Object o in TXTFilesUsed )
						((FileInfo) o).Delete();				
					
					// Exit ends the process at once, so no further form events run.
					System.Environment.Exit(0);
				}
			}
			else
			{
				System.Environment.Exit(0);
			}
        }
        /// <summary>
        /// Changing the algorithm clears the results and hides every comparison control, Compute
        /// included. The folder must therefore be uploaded again and parsed with the new
        /// algorithm's reader. All four cases disable and hide the same controls, so comboBox1 and
        /// comboBox7 stay hidden whichever algorithm is chosen.
        /// </summary>
        private void comboBox6_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            label15.Text = "SubTree cost scheme";
            label15.Location = new System.Drawing.Point(410, 445);
            label15.Size = new System.Drawing.Size(128, 20);

            listBox1.Items.Clear();

            label16.Visible = false;
            comboBox9.Visible = false;
            checkBox2.Visible = false;
            label4.Visible = false;
            textBox5.Visible = false;
            checkBox1.Visible = false;
            label3.Visible = false;
            textBox1.Visible = false;
            label11.Visible = false;
            comboBox5.Visible = false;
            label9.Visible = false;
            textBox6.Visible = false;
            comboBox7.Visible = false;
            label15.Visible = false;
            comboBox3.Visible = false;
            label5.Visible = false;
            label1.Visible = false;
            label4.Visible = false;
            textBox5.Visible = false;
            button1.Visible = false;
            button2.Visible = false;
            button6.Visible = false;
            button4.Visible = false;
            label13.Visible = false;
            textBox3.Visible = false;
            textBox2.Visible = false;
            comboBox4.Visible = false;
            comboBox2.Visible = false;
            comboBox8.Visible = false;
            label2.Visible = false;
            switch (comboBox6.SelectedItem.ToString())
            {
                case "TCY - DTD Comparison":
                    {
                        comboBox1.Enabled = false;
                        label15.Enabled = false;
                        comboBox7.Enabled = false;
                        comboBox7.Visible = false;
                        label15.Enabled = false;
                        label15.Visible = false;
                        comboBox1.Visible = false;
                        label7.Visible = false;
                        textBox6.Visible = false;
                        break;
                    }
                case "SDS":
                    {
                        comboBox1.Enabled = false;
                        label15.Enabled = false;
                        comboBox7.Enabled = false;
                        comboBox7.Visible = false;
                        label15.Enabled = false;
                        label15.Visible = false;
                        comboBox1.Visible = false;
                        label7.Visible = false;
                        textBox6.Visible = false;
                        break;
                    }
                case "XClust":
                    {
                        comboBox1.Enabled = false;
                        label15.Enabled = false;
                        comboBox7.Enabled = false;
                        comboBox7.Visible = false;
                        label15.Enabled = false;
                        label15.Visible = false;
                        comboBox1.Visible = false;
                        label7.Visible = false;
                        textBox6.Visible = false;
                        break;
                    }
                case "COMA":
                    {
                        comboBox1.Enabled = false;
                        label15.Enabled = false;
                        comboBox7.Enabled = false;
                        comboBox7.Visible = false;
                        label15.Enabled = false;
                        label15.Visible = false;
                        comboBox1.Visible = false;
                        label7.Visible = false;
                        textBox6.Visible = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Lists the folder's predefined groups, one block per group, each with its files' names
        /// without the last four characters.
        /// </summary>
        private void button1_Click_1(object sender, System.EventArgs e)
        {
            listBox1.Enabled = true;
            string PredefinedClusterFolderPath = textBox4.Text.Trim();
            DirectoryInfo PredefinedClusterDocuments = new DirectoryInfo(PredefinedClusterFolderPath);
            FileInfo[] PredefinedClusterFiles = PredefinedClusterDocuments.GetFiles();

            ArrayList predefinedClusters = ClassClustering.PredefinedClusters(PredefinedClusterFiles);
            for (int i = 0; i < predefinedClusters.Count; i++)
            {
                listBox1.Items.Add("");
                listBox1.Items.Add(" Cluster number " + i + " comprises of the following documents :");
                foreach (Object o in (ArrayList)predefinedClusters[i])
                {
                    listBox1.Items.Add(PredefinedClusterFiles[Convert.ToInt32(o)].Name.Substring(0, PredefinedClusterFiles[Convert.ToInt32(o)].Name.Length - 4));
                }
            }
        }

		/// <summary>
		/// The same restore and confirm steps, opening Form5. On OK only the log files are deleted
		/// here, not UserFolders.
		/// </summary>
		private void menuItem9_Click(object sender, System.EventArgs e)
		{
            if (UserDefinedClusters)
            {
                RestoreDTDClusters();
            }

            if (countTests != 0)
			{
				string   strTitle = "Directory Deletion";
				string   strMsg = "Please advise that all LogFiles will be deleted";
				MessageBoxButtons msgStyle = MessageBoxButtons.OKCancel;
				DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle,msgStyle);
				if (msgResult == DialogResult.OK)
				{
					DirectoryInfo d1 = new DirectoryInfo (".\\logFiles");
					FileInfo[] TXTFilesUsed = d1.GetFiles();
					foreach (Object o in TXTFilesUsed )
						((FileInfo) o).Delete();				
					
					Form5 XMLClassificationV = new Form5();
					XMLClassificationV.Show();
					Close();
				}
			}
			else
			{
				Form5 XMLClassificationV = new Form5();
				XMLClassificationV.Show();
				Close();
			}
        }

		/// <summary>
		/// The same as the Form5 item, opening Form7 instead.
		/// </summary>
		private void menuItem10_Click(object sender, System.EventArgs e)
		{
            if (UserDefinedClusters)
            {
                RestoreDTDClusters();
            }

            if (countTests != 0)
			{
				string   strTitle = "Directory Deletion";
				string   strMsg = "Please advise that all LogFiles will be deleted";
				MessageBoxButtons msgStyle = MessageBoxButtons.OKCancel;
				DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle,msgStyle);
				if (msgResult == DialogResult.OK)
				{
					DirectoryInfo d1 = new DirectoryInfo (".\\logFiles");
					FileInfo[] TXTFilesUsed = d1.GetFiles();
					foreach (Object o in TXTFilesUsed )
						((FileInfo) o).Delete();				
					
					Form7 XMLClassificationS = new Form7();
					XMLClassificationS.Show();
					Close();
				}
			}
			else
			{
				Form7 XMLClassificationS = new Form7();
				XMLClassificationS.Show();
				Close();
			}
		}

        private void button1_Click_2(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Restores cluster-prefixed names before the folder can change, since the restore acts on
        /// the folder named in textBox4.
        /// </summary>
        private void button5_Click_1(object sender, System.EventArgs e)
        {
            if (UserDefinedClusters)
            {
                RestoreDTDClusters();
            }

            // On cancel the path in textBox4 is left as it was.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox4.Text = folderBrowserDialog1.SelectedPath;
            }
            label8.Focus();

        }

        private void comboBox3_SelectedIndexChanged_1(object sender, System.EventArgs e)
        {
            // User cluster renaming is undone before switching, so the file prefixes are the
            // original ones again, and clusters being built are dropped.
            if (checkBox2.Checked && UserDefinedClusters)
            {
                RestoreDTDClusters();
            }
            checkBox2.Checked = false;
            // Compute is hidden only while two sets cannot be told apart.
            button4.Visible = true;

            // Each case sets Mode for button4_Click and shows only the inputs that mode reads.
            switch (comboBox3.SelectedItem.ToString())
            {
                case "Comparing a DTD grammar to remaining directory grammars":
                    {
                        // Mode 1 shows the grammar choice in comboBox2 and hides every clustering
                        // input.
                        Mode = 1;
                        comboBox2.Visible = true;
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
                    }
                case "Comparing DTD directory documents, one by one":
                    {
                        // Mode 2 needs no extra input, since every pair in the folder is compared.
                        Mode = 2;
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
                    }

                case "Comparing two sets of DTD grammars":
                    {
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

                        // Mode 3 needs every file name to contain an underscore. The distinct
                        // prefixes become the sets offered in comboBox4, in listing order.
                        Mode = 3;
                        comboBox2.Visible = false;
                        label2.Visible = false;


                        bool testSD = true;
                        string DTDFolderPath = textBox4.Text.Trim();
                        ArrayList Directories = new ArrayList();
                        comboBox4.Items.Clear();

                        DirectoryInfo DTDDocuments = new DirectoryInfo(DTDFolderPath);
                        FileInfo[] DTDFiles = DTDDocuments.GetFiles();
                        for (int i = 0; i < DTDFiles.Length; i++)
                        {
                            Console.WriteLine(DTDFiles[i].Name + " i = " + i);
                            bool test = true;
                            // One file without an underscore is enough to reject the folder and
                            // hide Compute.
                            if (DTDFiles[i].Name.IndexOf("_", 0, DTDFiles[i].Name.Length) == -1)
                            {
                                testSD = false;
                                break;
                            }
                            // A prefix is added only the first time it is seen, so comboBox4 lists
                            // each set once.
                            foreach (Object o in Directories)
                            {
                                if (o.ToString() == DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.IndexOf("_", 0, DTDFiles[i].Name.Length)))
                                {
                                    test = false;
                                    break;
                                }
                            }
                            if (test)
                            {
                                Directories.Add(DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.IndexOf("_", 0, DTDFiles[i].Name.Length)));
                                comboBox4.Items.Add(DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.IndexOf("_", 0, DTDFiles[i].Name.Length)));
                            }
                        }
                        if (!testSD)
                        {
                            comboBox4.Items.Clear();
                            comboBox4.Visible = false;
                            button4.Visible = false;
                            listBox1.Enabled = false;
                            string strTitle = "System unable to distinguish sets of XML document";
                            string strMsg = "XML Data Entry Error";
                            MessageBoxButtons msgStyle1 = MessageBoxButtons.OK;
                            DialogResult msgResult = MessageBox.Show(this, strTitle, strMsg, msgStyle1);
                        }
                        else
                        {
                            // Defaults to the first file's set.
                            comboBox4.Text = DTDFiles[0].Name.Substring(0, DTDFiles[0].Name.IndexOf("_", 0, DTDFiles[0].Name.Length));
                            comboBox4.Visible = true;
                            label10.Visible = true;
                            label10.Enabled = true;
                            comboBox4.Enabled = true;
                        }
                        label1.Visible = false;
                        label3.Visible = false;
                        label4.Visible = false;

                        break;
                    }
                case "Single-level clustering of DTD grammars":
                    {
                        // Mode 4 shows the single threshold box, PR/R and the user-cluster
                        // checkbox.
                        Mode = 4;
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
                        checkBox1.Visible = true;
                        label6.Visible = true;
                        textBox2.Visible = true;
                        label9.Visible = false;
                        label11.Visible = false;
                        checkBox2.Visible = true;
                        // Clears any earlier cluster list shown for user clusters.
                        listBox2.Items.Clear();

                        break;
                    }
                case "Multi-level clustering of DTD grammars":
                    {
                        // Mode 5 shows the starting threshold, the IncrPace box, the operator and
                        // the factor, plus PR/R and the user-cluster checkbox.
                        Mode = 5;
                        comboBox2.Visible = false;
                        label2.Visible = false;
                        comboBox4.Visible = false;
                        label10.Visible = false;
                        label10.Visible = false;
                        comboBox5.Visible = true;
                        textBox1.Visible = true;
                        comboBox8.Visible = true;
                        textBox5.Visible = true;
                        label1.Visible = true;
                        label3.Visible = true;
                        label4.Visible = true;
                        checkBox1.Visible = true;
                        label6.Visible = false;
                        textBox2.Visible = false;
                        label9.Visible = true;
                        label11.Visible = true;
                        checkBox2.Visible = true;
                        listBox2.Items.Clear();

                        break;
                    }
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
        /// Checking the box collects the distinct file-name prefixes into comboBox9 so they can be
        /// grouped into user clusters. Unchecking it restores the original file names. Either way
        /// the clusters built so far are dropped.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
        {
            comboBox9.Items.Clear();
            comboBox9.Text = "";
            listBox2.Items.Clear();
            UserClusterNames.Clear();
            UserClusters.Clear();
            UserCluster.Clear();
            if (checkBox2.Checked)
            {
                bool testSD = true;
                string DTDFolderPath = textBox4.Text.Trim();
                ArrayList Directories = new ArrayList();

                DirectoryInfo DTDDocuments = new DirectoryInfo(DTDFolderPath);
                FileInfo[] DTDFiles = DTDDocuments.GetFiles();
                // The same prefix scan as Mode 3: any name without an underscore rejects the
                // folder; otherwise each distinct prefix is offered once in comboBox9.
                for (int i = 0; i < DTDFiles.Length; i++)
                {
                    Console.WriteLine(DTDFiles[i].Name+" i = "+i);
                    bool test = true;
                    if (DTDFiles[i].Name.IndexOf("_", 0, DTDFiles[i].Name.Length) == -1)
                    {
                        testSD = false;
                        break;
                    }
                    foreach (Object o in Directories)
                    {
                        if (o.ToString() == DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.IndexOf("_", 0, DTDFiles[i].Name.Length)))
                        {
                            test = false;
                            break;
                        }
                    }
                    if (test)
                    {
                        Directories.Add(DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.IndexOf("_", 0, DTDFiles[i].Name.Length)));
                        comboBox9.Items.Add(DTDFiles[i].Name.Substring(0, DTDFiles[i].Name.IndexOf("_", 0, DTDFiles[i].Name.Length)));
                    }

                }

                if (!testSD)
                {
                    comboBox9.Items.Clear();
                    comboBox9.Visible = false;
                    listBox1.Enabled = false;
                    string strTitle = "System unable to distinguish sets of XML document";
                    string strMsg = "XML Data Entry Error";
                    MessageBoxButtons msgStyle1 = MessageBoxButtons.OK;
                    DialogResult msgResult = MessageBox.Show(this, strTitle, strMsg, msgStyle1);
                }
                else
                {
                    // Defaults the choice to the first file's prefix.
                    comboBox9.Text = DTDFiles[0].Name.Substring(0, DTDFiles[0].Name.IndexOf("_", 0, DTDFiles[0].Name.Length));
                    comboBox9.Visible = true;
                    label16.Visible = true;
                    label16.Enabled = true;
                    comboBox9.Enabled = true;
                    listBox2.Visible = true;
                    button1.Visible = true;
                    button1.Enabled = true;
                    button2.Visible = true;
                    // Add stays disabled until New Cluster opens a cluster to add to.
                    button2.Enabled = false;

               }
            }
            else
            {
                // Unchecking puts the original names back if the files were renamed.
                if (UserDefinedClusters)
                {
                    RestoreDTDClusters();
                }

                comboBox9.Visible = false;
                label16.Visible = false;
                label16.Enabled = false;
                comboBox9.Enabled = false;
                listBox2.Visible = false;
                button1.Visible = false;
                button2.Visible = false;
            }

        }

        /// <summary>
        /// Opens a new user cluster. If one was already opened, the prefixes gathered in
        /// UserCluster are first stored in UserClusters. The name uses the count after storing, so
        /// the first is "UserCluster0", the next "UserCluster1", and UserClusterNames[j] always
        /// names UserClusters[j], even when a cluster was opened and left empty.
        /// </summary>
        private void button1_Click_3(object sender, System.EventArgs e)
        {
            if (listBox2.Items.Count != 0)
            {
                string[] UserClusterTest = new string[UserCluster.Count];
                // A copy is stored because UserCluster is cleared and reused for the next cluster.
                ArrayList tempClust = new ArrayList();
                for (int i = 0; i < UserCluster.Count; i++)
                {
                    UserClusterTest[i] = UserCluster[i].ToString();
                    tempClust.Add(UserClusterTest[i]);
                }

                UserClusters.Add(tempClust);
                UserCluster.Clear();
            }
            string tempClustName = "UserCluster"+UserClusters.Count.ToString();
            UserClusterNames.Add(tempClustName);
            listBox2.Items.Add(tempClustName);
            button2.Enabled = true;

        }

        /// <summary>
        /// Moves the prefix shown in comboBox9 into the open cluster and out of the choices. When
        /// the last prefix is taken, the open cluster is stored, both buttons are disabled and
        /// DefineUserClusters renames the files. For example, A and B in UserCluster0 and C in
        /// UserCluster1 turn A_1.dtd, B_1.dtd and C_1.dtd into UserCluster0_A_1.dtd,
        /// UserCluster0_B_1.dtd and UserCluster1_C_1.dtd.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            UserCluster.Add(comboBox9.Text);
            listBox2.Items.Add("   " + comboBox9.Text);
            comboBox9.Items.Remove(comboBox9.Text);
            if (comboBox9.Items.Count == 0)
            {
                button1.Enabled = false;
                button2.Enabled = false;

                string[] UserClusterTest = new string[UserCluster.Count];
                ArrayList tempClust = new ArrayList();
                for (int i = 0; i < UserCluster.Count; i++)
                {
                    UserClusterTest[i] = UserCluster[i].ToString();
                    tempClust.Add(UserClusterTest[i]);
                }

                UserClusters.Add(tempClust);
                UserCluster.Clear();

                // Runs only once every prefix belongs to some cluster, so every file in the folder
                // is renamed.
                DefineUserClusters();
            }
            else
            {
                // Shows the next remaining prefix.
                comboBox9.Text = comboBox9.Items[0].ToString();
            }

        }

        /// <summary>
        /// Opens the parameter window for the selected algorithm; TCY and SDS share
        /// FormMatcherParameters. The window does not block, so Compute is enabled at once and uses
        /// whatever the static fields hold when it is clicked.
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
        {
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
            button4.Enabled = true;
        }

        /// <summary>
        /// The value is passed to the TCY edit distance as its mapping-cardinality argument: 2 for
        /// "No Restrictions" and 0 for any other text.
        /// </summary>
        private void comboBox7_SelectedIndexChanged(object sender, System.EventArgs e)
        {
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
        /// The same restore, confirm and delete steps as the Main Menu item, then opens Form9.
        /// </summary>
        private void menuItem14_Click(object sender, System.EventArgs e)
        {
            if (UserDefinedClusters)
            {
                RestoreDTDClusters();
            }

            if (countTests != 0)
            {
                string strTitle = "Directory Deletion";
                string strMsg = "Please advise that all LogFiles will be deleted";
                MessageBoxButtons msgStyle = MessageBoxButtons.OKCancel;
                DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                if (msgResult == DialogResult.OK)
                {
                    foreach (Object o in UserFolders)
                        ((DirectoryInfo)o).Delete(true);

                    DirectoryInfo d1 = new DirectoryInfo(".\\logFiles");
                    FileInfo[] TXTFilesUsed = d1.GetFiles();
                    foreach (Object o in TXTFilesUsed)
                        ((FileInfo)o).Delete();

                    Form9 GGXFiles = new Form9();
                    GGXFiles.Show();
                    Close();
                }
            }
            else
            {
                Form9 GGXFiles = new Form9();
                GGXFiles.Show();
                Close();
            }
        }

        /// <summary>
        /// The same restore, confirm and delete steps, then opens Form4.
        /// </summary>
        private void menuItem16_Click(object sender, System.EventArgs e)
        {
            if (UserDefinedClusters)
            {
                RestoreDTDClusters();
            }

            if (countTests != 0)
            {
                string strTitle = "Directory Deletion";
                string strMsg = "Please advise that all LogFiles will be deleted";
                MessageBoxButtons msgStyle = MessageBoxButtons.OKCancel;
                DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                if (msgResult == DialogResult.OK)
                {
                    foreach (Object o in UserFolders)
                        ((DirectoryInfo)o).Delete(true);

                    DirectoryInfo d1 = new DirectoryInfo(".\\logFiles");
                    FileInfo[] TXTFilesUsed = d1.GetFiles();
                    foreach (Object o in TXTFilesUsed)
                        ((FileInfo)o).Delete();

                    Form4 XMLGenerator1 = new Form4();
                    XMLGenerator1.Show();
                    Close();
                }
            }
            else
            {
                Form4 XMLGenerator1 = new Form4();
                XMLGenerator1.Show();
                Close();
            }
        }

        /// <summary>
        /// The same restore, confirm and delete steps, then opens Form8.
        /// </summary>
        private void menuItem17_Click(object sender, System.EventArgs e)
        {
            if (UserDefinedClusters)
            {
                RestoreDTDClusters();
            }

            if (countTests != 0)
            {
                string strTitle = "Directory Deletion";
                string strMsg = "Please advise that all LogFiles will be deleted";
                MessageBoxButtons msgStyle = MessageBoxButtons.OKCancel;
                DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                if (msgResult == DialogResult.OK)
                {
                    foreach (Object o in UserFolders)
                        ((DirectoryInfo)o).Delete(true);

                    DirectoryInfo d1 = new DirectoryInfo(".\\logFiles");
                    FileInfo[] TXTFilesUsed = d1.GetFiles();
                    foreach (Object o in TXTFilesUsed)
                        ((FileInfo)o).Delete();

                    Form8 DTDGeneratorS = new Form8();
                    DTDGeneratorS.Show();
                    Close();
                }
            }
            else
            {
                Form8 DTDGeneratorS = new Form8();
                DTDGeneratorS.Show();
                Close();
            }
        }

        /// <summary>
        /// The same restore, confirm and delete steps, then opens FormDocModif.
        /// </summary>
        private void menuItem18_Click(object sender, System.EventArgs e)
        {
            if (UserDefinedClusters)
            {
                RestoreDTDClusters();
            }

            if (countTests != 0)
            {
                string strTitle = "Directory Deletion";
                string strMsg = "Please advise that all LogFiles will be deleted";
                MessageBoxButtons msgStyle = MessageBoxButtons.OKCancel;
                DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                if (msgResult == DialogResult.OK)
                {
                    foreach (Object o in UserFolders)
                        ((DirectoryInfo)o).Delete(true);

                    DirectoryInfo d1 = new DirectoryInfo(".\\logFiles");
                    FileInfo[] TXTFilesUsed = d1.GetFiles();
                    foreach (Object o in TXTFilesUsed)
                        ((FileInfo)o).Delete();

                    FormDocModif Doc_Modif = new FormDocModif();
                    Doc_Modif.Show();
                    Close();
                }
            }
            else
            {
                FormDocModif Doc_Modif = new FormDocModif();
                Doc_Modif.Show();
                Close();
            }
        }

        /// <summary>
        /// The same restore, confirm and delete steps, then opens FormGramModif.
        /// </summary>
        private void menuItem19_Click(object sender, System.EventArgs e)
        {
            if (UserDefinedClusters)
            {
                RestoreDTDClusters();
            }

            if (countTests != 0)
            {
                string strTitle = "Directory Deletion";
                string strMsg = "Please advise that all LogFiles will be deleted";
                MessageBoxButtons msgStyle = MessageBoxButtons.OKCancel;
                DialogResult msgResult = MessageBox.Show(this, strMsg, strTitle, msgStyle);
                if (msgResult == DialogResult.OK)
                {
                    foreach (Object o in UserFolders)
                        ((DirectoryInfo)o).Delete(true);

                    DirectoryInfo d1 = new DirectoryInfo(".\\logFiles");
                    FileInfo[] TXTFilesUsed = d1.GetFiles();
                    foreach (Object o in TXTFilesUsed)
                        ((FileInfo)o).Delete();

                    FormGramModif Doc_Modif_XSD = new FormGramModif();
                    Doc_Modif_XSD.Show();
                    Close();
                }
            }
            else
            {
                FormGramModif Doc_Modif_XSD = new FormGramModif();
                Doc_Modif_XSD.Show();
                Close();
            }
        }

 	}
}
