/*
 * Checks the GML query helpers directly: the operators of QueryNodeSatisfaction, the scores of
 * GMLDataQueryNodeSimilarity, and the rows that ClassReadingGML builds from data, schema and query
 * files. Each tree row holds a label, depth, parent path, order index, type and, for a query, a
 * flag that marks the root as Distinguished.
 */
using System.Linq;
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
			// The operators e, lt, le, ht and he compare the data with the bound. Numbers compare
			// as numbers, so he 20 fails for 3 even though "3" sorts after "20" as text, and words
			// compare in text order, so Lyon comes before Paris. Without an operator the labels
			// match ignoring case, and data equal to the whole query text also holds.
			Assert.Equal(satisfied, ClassGMLQueryProcessing.QueryNodeSatisfaction(query, data));
		}

		[Fact]
		public void NodeSimilarityIsOneWhenSatisfiedAndZeroAcrossTypes()
		{
			// A query row typed P_Number, set against data rows typed Number or String.
			string[] query = { "lt 100", "1", "/a/", "1", "P_Number", "" };
			Assert.Equal(1, ClassGMLQueryProcessing.GMLDataQueryNodeSimilarity(query, new[] { "50", "1", "/a/", "1", "Number" }));
			Assert.Equal(0, ClassGMLQueryProcessing.GMLDataQueryNodeSimilarity(query, new[] { "50", "1", "/a/", "1", "String" }));
			// An unsatisfied number scores between 0 and 1, and scores higher the nearer it lies
			// to the bound: 110 is nearer 100 than 300 is.
			double near = ClassGMLQueryProcessing.GMLDataQueryNodeSimilarity(query, new[] { "110", "1", "/a/", "1", "Number" });
			double far = ClassGMLQueryProcessing.GMLDataQueryNodeSimilarity(query, new[] { "300", "1", "/a/", "1", "Number" });
			Assert.True(0 < far && far < near && near < 1);
		}

		const string City = "<complexType name=\"CityType\">\n<element name=\"name\" type=\"string\"/>\n<element name=\"population\" type=\"number\"/>\n</complexType>\n";

		[Theory]
		// The complexType before the element of its type.
		[InlineData("<schema>\n" + City + "<element name=\"city\" type=\"CityType\"/>\n</schema>")]
		// The element after another complexType.
		[InlineData("<schema>\n<element name=\"country\" type=\"CountryType\"/>\n<complexType name=\"CountryType\">\n<element name=\"capital\" type=\"string\"/>\n"
			+ "</complexType>\n<element name=\"city\" type=\"CityType\"/>\n" + City + "</schema>")]
		public void SchemaDeclarationsTypeTheDataInEitherOrder(string schema)
		{
			string folder = Files.Folder("City.xsd", schema, "Big.xml", "<city>\n<name>Paris</name>\n<population>2000000</population>\n</city>");
			// Only the label (field 0) and the type (field 4) are compared: elements are
			// GeoEntity, while text takes its schema type, string for name and number for
			// population.
			Assert.Equal(new[] { "city GeoEntity", "name GeoEntity", "Paris String", "population GeoEntity", "2000000 Number" },
				ClassReadingGML.GeneratingGMLTree("Big", folder, "City", folder).Select(r => r[0] + " " + r[4]));
		}

		[Fact]
		public void DeclarationsCommentsAndAttributesLeaveTheTreesAsTheyAre()
		{
			string prolog = "<?xml version=\"1.0\"?>\n<!-- Paris -->\n";
			string folder = Files.Folder("City.xsd", "<schema>\n<element name=\"city\" type=\"CityType\"/>\n" + City + "</schema>",
				"Big.xml", prolog + "<city>\n<name>Paris</name>\n<population>2000000</population>\n</city>",
				// A tag closed by its name alone: after an attribute, a trailing space or a space before "/>".
				"Query.xml", prolog + "<city& id=\"q\">\n<name >\n<|Paris />\n</name>\n<population>\n<:ht 1000000></:ht 1000000>\n</population>\n</city&>");
			Assert.Equal(new[] { "city GeoEntity", "name GeoEntity", "Paris String", "population GeoEntity", "2000000 Number" },
				ClassReadingGML.GeneratingGMLTree("Big", folder, "City", folder).Select(r => r[0] + " " + r[4]));
			// The query's markers stay in the labels and paths (city&); <| marks a P_String
			// constant and <: a P_Number condition, and only the root is Distinguished.
			Assert.Equal(new[] { "city,0,,0,GeoEntity,Distinguished", "name,1,/city&,1,GeoEntity,", "Paris,2,/city&/name,2,P_String,", "population,1,/city&,3,GeoEntity,",
				"ht 1000000,2,/city&/population,4,P_Number," }, ClassReadingGML.GeneratingGMLQueryTree("Query", folder).Select(r => string.Join(",", r)));
		}
	}
}
