/*
 * Checks ManageINI on temp files: building a file from sections and parallel key and value tables,
 * reading ints and strings per section, rewriting one entry, and reading from a file that no
 * longer exists.
 */
using System.IO;
using Xunit;

namespace SettingsEditor.Tests
{
	public class ManageINITests
	{
		[Fact]
		public void ReadsAndWritesEntriesBySection()
		{
			string path = Path.GetTempFileName();
			// Keys and values are indexed [section, entry], so row 1 gives Other the entries
			// Mode=7 and Name=second.
			ManageINI.ManageINI.CreateINI(new string[] { "GlobalSettings", "Other" },
				new string[,] { { "Mode", "Name" }, { "Mode", "Name" } },
				new string[,] { { "1", "first" }, { "7", "second" } }, path);

			Assert.Equal(1u, ManageINI.ManageINI.GetPrivateProfileInt("GlobalSettings", "Mode", "", path));
			Assert.Equal(7u, ManageINI.ManageINI.GetPrivateProfileInt("Other", "Mode", "", path));
			Assert.Equal("first", ManageINI.ManageINI.GetPrivateProfileString("GlobalSettings", "Name", "", path));
			Assert.Equal("second", ManageINI.ManageINI.GetPrivateProfileString("Other", "Name", "", path));

			ManageINI.ManageINI.WritePrivateProfileString("Other", "Mode", "3", path);
			Assert.Equal(3u, ManageINI.ManageINI.GetPrivateProfileInt("Other", "Mode", "", path));
			Assert.Equal(1u, ManageINI.ManageINI.GetPrivateProfileInt("GlobalSettings", "Mode", "", path));
			Assert.Equal("second", ManageINI.ManageINI.GetPrivateProfileString("Other", "Name", "", path));

			File.Delete(path);
			// Once the file is gone, the int read gives 0 and the string read gives null, not the
			// "" default.
			Assert.Equal(0u, ManageINI.ManageINI.GetPrivateProfileInt("GlobalSettings", "Mode", "", path));
			Assert.Null(ManageINI.ManageINI.GetPrivateProfileString("GlobalSettings", "Name", "", path));
		}

		[Fact]
		public void WriteKeepsTheOtherLinesAsTheyWere()
		{
			string path = Path.GetTempFileName();
			File.WriteAllLines(path, new string[] { "[GlobalSettings]", "; Mafia II, édition définitive", "Mode = 0", "", "Path=a=b" });

			ManageINI.ManageINI.WritePrivateProfileString("GlobalSettings", "Mode", "1", path);

			// Only the matching line changes, and it loses the spaces around '='; the non-ASCII
			// comment, the blank line and a value containing '=' stay as they were.
			Assert.Equal(new string[] { "[GlobalSettings]", "; Mafia II, édition définitive", "Mode=1", "", "Path=a=b" }, File.ReadAllLines(path));
			File.Delete(path);
		}
	}
}
