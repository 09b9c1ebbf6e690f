namespace XMLSimilarity
{
	/// <summary>
	/// XML Documents Generator &gt; Document Modification: FormGramModif's screen on an XML
	/// document, written back as &lt;name&gt;_k.xml.
	/// </summary>
	public class FormDocModif : FormGramModif
	{
		public FormDocModif()
		{
			Documents = true;
			label1.Text = "XML Document";
			textBox2.Text = "XMLFolder";
			Text = "XS3 - XML Document Modification";
		}
	}
}
