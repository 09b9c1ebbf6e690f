using System;
using System.Linq;
using Xunit;

namespace XMLSimilarity.Tests
{
	public class DTDTests
	{
		// The worked example of class-dtd.md.
		const string Library = "<!ELEMENT library (book+, owner?)>\n<!ELEMENT book (title, author*)>\n"
			+ "<!ATTLIST book isbn CDATA #REQUIRED>\n<!ELEMENT title (#PCDATA)>\n<!ELEMENT author (#PCDATA)>\n<!ELEMENT owner (#PCDATA)>";
		// The same grammar changed: choices, a nested group, mixed content, EMPTY, ANY, recursion, more attributes.
		const string Changed = "<!-- changed -->\n<!ELEMENT library (book+, (owner | keeper)*)>\n"
			+ "<!ELEMENT book (title, (author | editor)+, chapter*)>\n<!ATTLIST book isbn ID #REQUIRED kind (novel|essay) \"novel\">\n"
			+ "<!ELEMENT chapter (title, chapter?)>\n<!ELEMENT title (#PCDATA)>\n<!ELEMENT author (#PCDATA | title)*>\n"
			+ "<!ELEMENT editor EMPTY>\n<!ELEMENT owner ANY>\n<!ELEMENT keeper (#PCDATA)>\n<!ATTLIST keeper lang CDATA #FIXED \"en\">";

		static string[] Rows(string[][] tree)
		{
			return tree.Select(r => string.Join(";", r)).ToArray();
		}

		[Fact]
		public void WorkedExampleGivesTheDocumentedRowsAndStatistics()
		{
			string folder = Files.Folder("lib.dtd", Library);
			Assert.Equal(new[] { "library;0;;;;;0", "book;1;library;+;;And1,;0", "title_PCDATA;2;book;;#PCDATA;And2,;0",
				"author_PCDATA;2;book;*;#PCDATA;And2,;0", "isbn_Att;2;book;:;CDATA;;0", "owner_PCDATA;1;library;?;#PCDATA;And1,;0" },
				Rows(ClassDTD.ReadingDTDDocument_ForDTDComparison_Core("lib", folder)));
			Assert.Equal(new double[] { 0, 0, 2 }, new double[] { ClassDTD.NbAttributes, ClassDTD.AveDepth, ClassDTD.MaxNodeDepth });

			// Siblings sorted by name; the attribute takes its siblings' "And".
			Assert.Equal(new[] { "library;0;;Composite;;0;;0", "book;1;+;Composite;And;0;library,;1", "author;2;*;#PCDATA;And;-0.5;library,book,;3",
				"isbn;2;:;CDATA;And;0;library,book,;4", "title;2;;#PCDATA;And;0.5;library,book,;2", "owner;1;?;#PCDATA;And;0;library,;5" },
				Rows(ClassDTD.ReadingDTDDocument_ForDTDComparison("lib", folder)));
			Assert.Equal(new double[] { 1, 8.0 / 6, 2 }, new double[] { ClassDTD.NbAttributes, ClassDTD.AveDepth, ClassDTD.MaxNodeDepth });
		}

		[Fact]
		public void ContentModelsGiveConnectorsKindsAndAttributeMarks()
		{
			// Groups are numbered in the order met (a (#PCDATA) model counts too); chapter inside chapter is
			// not expanded; keeper has leaf content and an attribute, so its type is "".
			Assert.Equal(new[] { "library;0;;;;;0", "book;1;library;+;;And1,;0", "title_PCDATA;2;book;;#PCDATA;And3,;0",
				"author;2;book;;;And3,Or+4,;0", "title_PCDATA;3;author;;#PCDATA;Or*6,;0", "editor_EMPTY;2;book;;EMPTY;And3,Or+4,;0",
				"chapter;2;book;*;;And3,;0", "title_PCDATA;3;chapter;;#PCDATA;And8,;0", "chapter_ANY;3;chapter;?;ANY;And8,;0",
				"isbn_Att;2;book;:;ID;;0", "kind_Att;2;book;!;Enumeration;;0", "owner_ANY;1;library;;ANY;And1,Or*2,;0",
				"keeper_PCDATA;1;library;;;And1,Or*2,;0", "lang_Att;2;keeper_PCDATA;:;CDATA;;0" },
				Rows(ClassDTD.ReadingDTDDocument_ForDTDComparison_Core("chg", Files.Folder("chg.dtd", Changed))));
		}

		[Theory]
		[InlineData("<!ELEMENT a (b, c>")]
		[InlineData("<!ELEMENT a (b | c, d)>")]
		[InlineData("<!ELEMENT a (b)>")]
		[InlineData("<!ELEMENT a EMPTY>\n<!ATTLIST a x FOO #IMPLIED>")]
		[InlineData("<!ELEMENT a EMPTY> a")]
		[InlineData("")]
		public void MalformedGrammarsRaiseTypeTwo(string grammar)
		{
			string folder = Files.Folder("bad.dtd", grammar);
			Assert.Equal(2, Assert.Throws<ClassDetailedException>(() => ClassDTD.ReadingDTDDocument_ForDTDComparison("bad", folder)).type);
		}

		[Fact]
		public void SDSXClustAndCOMAGiveOneForTheSameGrammarAndLessForAChangedOne()
		{
			string folder = Files.Folder("lib.dtd", Library, "chg.dtd", Changed);
			// Label weight with the syntactic matchers only (edit distance, 3-grams): no database.
			double[] matchers = { 1, 0, 0, 0, 0, 1, 0, 0.5, 0.5, 0, 0, 3 };
			string[][] lib = ClassDTD.ReadingDTDDocument_ForDTDComparison("lib", folder), chg = ClassDTD.ReadingDTDDocument_ForDTDComparison("chg", folder);
			Assert.Equal(1, ClassEditDistance.SDS(lib, 0, lib, 0, matchers), 6);
			Assert.True(ClassEditDistance.SDS(lib, 0, chg, 0, matchers) < 0.99);

			// Form10's XClust weights with the ontology weight (a database lookup) moved to the constraints.
			double[] weights = { 1.0 / 3, 1.0 / 3, 1.0 / 3, 0, 1 };
			lib = ClassAlgorithmXClust.ReadingDTDDocument_ForDTDComparison_XClust("lib", folder);
			chg = ClassAlgorithmXClust.ReadingDTDDocument_ForDTDComparison_XClust("chg", folder);
			Assert.Equal(1, ClassAlgorithmXClust.XClustDTDComparisonAlgorithm(lib, lib, 0, weights), 6);
			Assert.True(ClassAlgorithmXClust.XClustDTDComparisonAlgorithm(lib, chg, 0, weights) < 0.99);

			// Form10's COMA defaults but for the synonym name weight (a database lookup).
			Func<string[][], string[][], double> coma = (a, b) => ClassAlgorithmCOMA.COMAComparisonApproach(a, b, "Ave", "Ave", "Ave", "Ave", "Both",
				"Ave", "Ave", "Ave", "Ave", new[] { 0.2, 0.2, 0.2, 0.2, 0.2 }, new[] { 0.5, 0.5, 0 }, new[] { 0.5, 0.5 }, 1);
			lib = ClassAlgorithmCOMA.ReadingDTDDocument_ForDTDComparison_COMA("lib", folder);
			chg = ClassAlgorithmCOMA.ReadingDTDDocument_ForDTDComparison_COMA("chg", folder);
			Assert.Equal(1, coma(lib, lib), 6);
			Assert.True(coma(lib, chg) < 0.99);
			// chapter holds chapter: the children matcher took the outer chapter for the inner one and recursed without end.
			Assert.Equal(1, coma(chg, chg), 6);

			// IDREFS (a set) scores the same against the single-valued ENTITY and NMTOKEN; the data type table left IDREFS-ENTITY at 0.
			Func<string, string[][]> attribute = type => ClassAlgorithmCOMA.ReadingDTDDocument_ForDTDComparison_COMA(type,
				Files.Folder(type + ".dtd", "<!ELEMENT a (b)>\n<!ELEMENT b EMPTY>\n<!ATTLIST b r " + type + " #REQUIRED>"));
			Assert.Equal(coma(attribute("IDREFS"), attribute("NMTOKEN")), coma(attribute("IDREFS"), attribute("ENTITY")), 6);
		}

		[Fact]
		public void SiblingsInChoicesOfOneSequenceAllCountTheirDisplacement()
		{
			// (a0|b0), ..., (a18|b18): groups Or2 to Or20 in And1. Sorting moves b0 from second to twentieth place, past
			// a1 to a18; a18's group Or20 was read as sharing Or2 with b0's, so its pass did not count.
			string grammar = "<!ELEMENT r (" + string.Join(",", Enumerable.Range(0, 19).Select(i => "(a" + i + "|b" + i + ")")) + ")>"
				+ string.Concat(Enumerable.Range(0, 19).Select(i => "<!ELEMENT a" + i + " (#PCDATA)><!ELEMENT b" + i + " (#PCDATA)>"));
			string[][] rows = ClassDTD.ReadingDTDDocument_ForDTDComparison("g", Files.Folder("g.dtd", grammar));
			Assert.Equal(18.0 / 37, Convert.ToDouble(rows.Single(r => r[0] == "b0")[5]), 6);
		}
	}
}
