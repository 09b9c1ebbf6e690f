using System.Linq;
using Xunit;

namespace XMLSimilarity.Tests
{
	public class EditDistanceTests
	{
		[Fact]
		public void TwoDocumentsDifferByOneInsertionAndOneRelabelling()
		{
			string folder = Files.Folder("d1.xml", "<a><b/><c/></a>", "d2.xml", "<a><b><e/></b><d/></a>");
			string[][] d1 = ClassLectureDocuments.ReadingDocument("d1", folder);
			string[][] d2 = ClassLectureDocuments.ReadingDocument("d2", folder);
			// a and b match, e is inserted under b, c is relabelled d: unit costs give 2.
			Assert.Equal(2, ClassEditDistance.EditDistance(d1, d2, 0));
			Assert.Equal(0, ClassEditDistance.EditDistance(d1, d1, 0));
		}

		[Fact]
		public void GoingUpAPathRemovesOnlyItsLastSegments()
		{
			// d is a child of the inner y: its parent path keeps both b segments.
			string folder = Files.Folder("p.xml", "<x><b><y><b><c/></b><d/></y></b></x>");
			string[][] doc = ClassLectureDocuments.ReadingDocument_PathIdentification("p", folder);
			Assert.Equal(new[] { "d", "3", "/x/b/y/" }, new[] { doc[5][0], doc[5][1], doc[5][2] });
			string[][] query = ClassLectureDocuments.ReadingQuery_PathIdentification("p", folder);
			Assert.Equal(new[] { "d", "/x/b/y" }, new[] { query[5][0], query[5][2] });
		}

		[Theory]
		// A trailing space in a tag, as in an expanded <jar />.
		[InlineData("<shelf colour=\"red\" ><jar size=\"big\"/><jar /></shelf>")]
		// Single-quoted values.
		[InlineData("<shelf colour='red'><jar size='big'/><jar/></shelf>")]
		// A '/' in a value, also in a self-closing tag.
		[InlineData("<shelf colour=\"http://x/red\"><jar size=\"a/b\"/><jar/></shelf>")]
		public void AttributesBecomeChildElementsWhateverTheirTagForm(string shelf)
		{
			string folder = Files.Folder("s.xml", shelf);
			Assert.Equal(new[] { "shelf0", "colour1", "jar1", "size2", "jar1" }, ClassLectureDocuments.ReadingDocument("s", folder).Select(r => r[0] + r[1]));
		}
	}
}
