using Xunit;

namespace XMLSimilarity.Tests
{
	public class GMLQueryTests
	{
		[Theory]
		[InlineData("e 100", "100", true)]
		[InlineData("e 100", "101", false)]
		[InlineData("lt 100", "99.5", true)]
		[InlineData("lt 100", "100", false)]
		[InlineData("le 100", "100", true)]
		[InlineData("le 100", "100.5", false)]
		[InlineData("ht 2000-01-01", "2001-05-01", true)]
		[InlineData("ht 2000-01-01", "1999-12-31", false)]
		[InlineData("he 20", "20", true)]
		[InlineData("he 20", "3", false)]
		[InlineData("lt Paris", "Lyon", true)]
		[InlineData("lt Lyon", "Paris", false)]
		[InlineData("City", "city", true)]
		[InlineData("City", "Town", false)]
		[InlineData("lt 5", "lt 5", true)]
		public void QueryOperatorsHoldOnTheirSideOfTheBound(string query, string data, bool satisfied)
		{
			Assert.Equal(satisfied, ClassGMLQueryProcessing.QueryNodeSatisfaction(query, data));
		}

		[Fact]
		public void NodeSimilarityIsOneWhenSatisfiedAndZeroAcrossTypes()
		{
			string[] query = { "lt 100", "1", "/a/", "1", "P_Number", "" };
			Assert.Equal(1, ClassGMLQueryProcessing.GMLDataQueryNodeSimilarity(query, new[] { "50", "1", "/a/", "1", "Number" }));
			Assert.Equal(0, ClassGMLQueryProcessing.GMLDataQueryNodeSimilarity(query, new[] { "50", "1", "/a/", "1", "String" }));
			double near = ClassGMLQueryProcessing.GMLDataQueryNodeSimilarity(query, new[] { "110", "1", "/a/", "1", "Number" });
			double far = ClassGMLQueryProcessing.GMLDataQueryNodeSimilarity(query, new[] { "300", "1", "/a/", "1", "Number" });
			Assert.True(0 < far && far < near && near < 1);
		}
	}
}
