using System.IO;

namespace XMLSimilarity.Tests
{
	/// <summary>Writes test files into a new temporary folder.</summary>
	static class Files
	{
		/// <summary>Pairs of file name and content; returns the folder.</summary>
		public static string Folder(params string[] nameContent)
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			for (int i = 0; i < nameContent.Length; i += 2)
				File.WriteAllText(Path.Combine(folder, nameContent[i]), nameContent[i + 1]);
			return folder;
		}
	}
}
