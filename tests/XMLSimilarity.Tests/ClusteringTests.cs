using System.Collections;
using System.IO;
using System.Linq;
using Xunit;

namespace XMLSimilarity.Tests
{
	public class ClusteringTests
	{
		// Only Name and the array length are read, so the files need not exist.
		static FileInfo[] Files(params string[] names)
		{
			return names.Select(n => new FileInfo(n + ".xml")).ToArray();
		}

		// "0 1|2": clusters split by '|', file indices by ' '.
		static string Text(ArrayList clusters)
		{
			return string.Join("|", clusters.Cast<ArrayList>().Select(c => string.Join(" ", c.Cast<object>())));
		}

		// edges: i, j, label for each pair i < j that is not "".
		static ArrayList Graph(int n, params object[] edges)
		{
			ArrayList graph = new ArrayList();
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
				{
					string label = "";
					for (int k = 0; k < edges.Length; k += 3)
						if ((int)edges[k] == i && (int)edges[k + 1] == j)
							label = (string)edges[k + 2];
					graph.Add(new GraphObject(i, j, label));
				}
			return graph;
		}

		[Fact]
		public void SingleLevelClusteringKeepsEveryPairOfAClusterLinked()
		{
			Assert.Equal("0 1 2|3 4", Text(ClassClustering.SingleLevelClustering(
				Graph(5, 0, 1, "0.9", 0, 2, "0.7", 1, 2, "0.8", 3, 4, "0.6"), Files("a", "b", "c", "d", "e"))));
			// b-c is the most similar pair, and a-c has no edge, so a stays alone.
			Assert.Equal("0|1 2", Text(ClassClustering.SingleLevelClustering(
				Graph(3, 0, 1, "0.6", 1, 2, "0.8"), Files("a", "b", "c"))));
		}

		[Fact]
		public void PredefinedClustersGroupByThePrefixBeforeTheUnderscore()
		{
			Assert.Equal("0 1|2", Text(ClassClustering.PredefinedClusters(Files("a_1", "a_2", "b_1"))));
		}

		[Fact]
		public void AutomatedClusteringGivesOneClusteringPerRisingThreshold()
		{
			// Similarities: 0-1 0.5, 0-2 and 1-2 0.25.
			string[,] dist = new string[3, 3];
			dist[0, 1] = "1"; dist[0, 2] = "3"; dist[1, 2] = "3";
			FileInfo[] files = Files("a", "b", "c");
			ArrayList sets = ClassClustering.AutomatedClustering(dist, files, 0.25, 1, 2, "*");
			Assert.Equal(new[] { "0 1 2", "0 1|2", "0|1|2" }, sets.Cast<ArrayList>().Select(Text));
			// Steps that do not raise the threshold stop after the first clustering.
			Assert.Single(ClassClustering.AutomatedClustering(dist, files, 0, 1, 2, "*"));
			Assert.Single(ClassClustering.AutomatedClustering(dist, files, 0.25, 1, -0.1, "+"));
		}
	}
}
