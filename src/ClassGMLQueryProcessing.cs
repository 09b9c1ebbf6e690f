using System;
using System.Globalization;

namespace XMLSimilarity
{
	/// <summary>
	/// Matches GML query nodes with GML data nodes. A query label may start with one of the operators
	/// of ClassReadingGML.GeneratingGMLQueryTree ('e', 'lt', 'le', 'ht', 'he'); the value after it is
	/// the bound that a data value is compared with, as a number, a date or else as text.
	/// </summary>
	public class ClassGMLQueryProcessing
	{
		/// <summary>
		/// True when the data label satisfies the query label: the labels are equal, or the query's
		/// operator holds between the data value and the query's bound. Equal labels always satisfy
		/// each other, so the test is also used query against query and data against data.
		/// </summary>
		public static bool QueryNodeSatisfaction(string QueryLabel, string DataLabel)
		{
			if (QueryLabel.Trim().ToLower() == DataLabel.Trim().ToLower())
				return true;
			string Bound = ClassReadingGML.RemoveQueryNodeOperators(QueryLabel);
			string Operator = QueryLabel.Substring(0, QueryLabel.Length - Bound.Length).Trim();
			int Order = Compare(ClassReadingGML.RemoveQueryNodeOperators(DataLabel).Trim(), Bound.Trim());
			switch (Operator)
			{
				case "e"  : return Order == 0;
				case "lt" : return Order < 0;
				case "le" : return Order <= 0;
				case "ht" : return Order > 0;
				case "he" : return Order >= 0;
				default   : return false;
			}
		}

		/// <summary>
		/// Similarity in [0,1] of a query node row and a data node row (column 0 the label, column 4
		/// the type, "P_" marking a query's value type): 0 when the types differ, 1 when the data
		/// node satisfies the query node, else 1/(1+d) with d the distance of the data value from the
		/// query's bound: relative for numbers, in years for dates, the string edit distance for text.
		/// </summary>
		public static double GMLDataQueryNodeSimilarity(string[] QueryNode, string[] GMLNode)
		{
			if (QueryNode[4].Replace("P_", "") != GMLNode[4].Replace("P_", ""))
				return 0;
			if (QueryNodeSatisfaction(QueryNode[0], GMLNode[0]))
				return 1;
			string Bound = ClassReadingGML.RemoveQueryNodeOperators(QueryNode[0]).Trim();
			string Value = ClassReadingGML.RemoveQueryNodeOperators(GMLNode[0]).Trim();
			double b, v;
			DateTime db, dv;
			if (ReadNumber(Bound, out b) && ReadNumber(Value, out v))
				return 1 / (1 + Math.Abs(v - b) / Math.Max(Math.Abs(b), 1));
			if (ReadDate(Bound, out db) && ReadDate(Value, out dv))
				return 1 / (1 + Math.Abs((dv - db).TotalDays) / 365);
			return ClassMatchers.StringED(Value.ToLower(), Bound.ToLower());
		}

		/// <summary>
		/// Orders a value against a bound: as numbers when both are numbers, as dates when both are
		/// dates, else as text ignoring case.
		/// </summary>
		private static int Compare(string Value, string Bound)
		{
			double v, b;
			DateTime dv, db;
			if (ReadNumber(Value, out v) && ReadNumber(Bound, out b))
				return v.CompareTo(b);
			if (ReadDate(Value, out dv) && ReadDate(Bound, out db))
				return dv.CompareTo(db);
			return String.Compare(Value, Bound, StringComparison.OrdinalIgnoreCase);
		}

		private static bool ReadNumber(string s, out double d)
		{
			return Double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
		}

		private static bool ReadDate(string s, out DateTime d)
		{
			return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
		}
	}
}
