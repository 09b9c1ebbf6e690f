namespace XMLSimilarity
{
	/// <summary>
	/// A mapping between a source and a destination with its similarity score.
	/// </summary>
	public class XClustMappingObject
	{
		/// <summary>
		/// Plain holder with public, writable fields. The constructor just copies its three
		/// arguments.
		/// </summary>
		public string Source;
		public string Destination;
		public double SimilarityScore;
		
		public XClustMappingObject(string Source, string Destination, double SimilarityScore)
		{
			this.Source = Source;
			this.Destination = Destination;
			this.SimilarityScore = SimilarityScore;
		}
	}
}
