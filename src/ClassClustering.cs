using System;
using System.Collections;
using System.IO;

namespace XMLSimilarity
{
	/// <summary>
	/// Clusters files from their pairwise similarities. A cluster is an ArrayList of file indices.
	/// </summary>
	public class ClassClustering
	{
		/// <summary>
		/// Starts with one cluster per file and merges the two clusters whose lowest cross
		/// similarity is highest, as long as every cross pair has an edge (a non-empty label).
		/// So every pair inside a cluster has an edge, and a file without edges stays alone.
		/// </summary>
		public static ArrayList SingleLevelClustering(ArrayList graph, FileInfo[] files)
		{
			// -1 marks a pair without an edge; similarities are never below 0.
			double[,] sim = new double[files.Length, files.Length];
			for (int i = 0; i < files.Length; i++)
			{
				for (int j = 0; j < files.Length; j++)
				{
					sim[i,j] = -1;
				}
			}
			foreach (GraphObject edge in graph)
			{
				if (edge.similarity != "")
				{
					sim[edge.i, edge.j] = Convert.ToDouble(edge.similarity);
					sim[edge.j, edge.i] = sim[edge.i, edge.j];
				}
			}

			ArrayList clusters = new ArrayList();
			for (int i = 0; i < files.Length; i++)
			{
				ArrayList cluster = new ArrayList();
				cluster.Add(i);
				clusters.Add(cluster);
			}
			while (true)
			{
				int a = -1, b = -1;
				double best = -1;
				for (int x = 0; x < clusters.Count; x++)
				{
					for (int y = x + 1; y < clusters.Count; y++)
					{
						// The lowest cross similarity, -1 when a cross pair has no edge.
						double link = double.MaxValue;
						foreach (int i in (ArrayList)clusters[x])
						{
							foreach (int j in (ArrayList)clusters[y])
							{
								link = Math.Min(link, sim[i,j]);
							}
						}
						if (link > best)
						{
							best = link; a = x; b = y;
						}
					}
				}
				if (a == -1)
				{
					return clusters;
				}
				((ArrayList)clusters[a]).AddRange((ArrayList)clusters[b]);
				((ArrayList)clusters[a]).Sort();
				clusters.RemoveAt(b);
			}
		}

		/// <summary>
		/// Groups file indices by the name part before the first '_', in order of first
		/// appearance: Book_1.xml is in set Book. A name without '_' throws.
		/// </summary>
		public static ArrayList PredefinedClusters(FileInfo[] files)
		{
			ArrayList names = new ArrayList();
			ArrayList clusters = new ArrayList();
			for (int i = 0; i < files.Length; i++)
			{
				string name = files[i].Name.Substring(0, files[i].Name.IndexOf("_"));
				if (!names.Contains(name))
				{
					names.Add(name);
					clusters.Add(new ArrayList());
				}
				((ArrayList)clusters[names.IndexOf(name)]).Add(i);
			}
			return clusters;
		}

		/// <summary>
		/// Returns one SingleLevelClustering per threshold: start, then start + pace (start * pace
		/// when op is "*"), and so on while the threshold is at most max. dist holds the distance
		/// text for i &lt; j; a pair is an edge when 1 / (1 + d) reaches the threshold.
		/// </summary>
		public static ArrayList AutomatedClustering(string[,] dist, FileInfo[] files, double start, double max, double pace, string op)
		{
			ArrayList sets = new ArrayList();
			double threshold = start;
			while (threshold <= max)
			{
				ArrayList graph = new ArrayList();
				for (int i = 0; i < files.Length; i++)
				{
					for (int j = i + 1; j < files.Length; j++)
					{
						// Rounded like the similarities the forms print.
						double similarity = Math.Round(1 / (1 + Convert.ToDouble(dist[i,j])), 6);
						graph.Add(new GraphObject(i, j, similarity >= threshold ? similarity.ToString() : ""));
					}
				}
				sets.Add(SingleLevelClustering(graph, files));

				double next = op == "*" ? threshold * pace : threshold + pace;
				// A step that does not raise the threshold (a start of 0 with "*", a pace of 0 or
				// less) would repeat the same clustering forever.
				if (next <= threshold)
				{
					break;
				}
				threshold = next;
			}
			return sets;
		}
	}
}
