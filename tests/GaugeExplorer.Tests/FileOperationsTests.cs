/*
 * Checks FileOperations' path helpers with fixed string examples: resolving a relative folder
 * against a base folder, making a path relative to a folder, stepping up one folder, and joining
 * parts.
 */
using Xunit;
using ZalroVia.GaugeExplorer.Helper;

namespace GaugeExplorer.Tests
{
	/// <summary>
	/// The path rules that scanning rests on.
	/// </summary>
	public class FileOperationsTests
	{
		[Fact]
		public void ResolvePathGoesUpForLeadingDotsAndAppendsPlainNames()
		{
			// Each leading "..\" drops one folder from the base before the rest is appended. Here
			// c:\folder plus ..\subfolder becomes c:\subfolder.
			Assert.Equal(@"c:\subfolder", FileOperations.ResolvePath(@"c:\folder", @"..\subfolder"));
			// Trailing backslashes on either argument are not kept in the result.
			Assert.Equal(@"c:\fs9\aircraft\b737\panel", FileOperations.ResolvePath(@"c:\fs9\gauges\", @"..\aircraft\b737\panel\"));
			Assert.Equal(@"c:\folder\subfolder", FileOperations.ResolvePath(@"c:\folder", "subfolder"));
			// A second argument that is already absolute is returned as it is.
			Assert.Equal(@"f:\folder1\folder", FileOperations.ResolvePath(@"c:\folder", @"f:\folder1\folder"));
		}

		[Fact]
		public void GetRelativePathCutsTheStartOrClimbsFromTheSharedPrefix()
		{
			// The prefix matches regardless of case, and the result keeps the path's own case.
			Assert.Equal(@"panel\x.cfg", FileOperations.GetRelativePath(@"c:\g\panel\x.cfg", @"C:\G"));
			// The shared prefix is c:\fs, so one ".." climbs out of gauges before descending into
			// aircraft.
			Assert.Equal(@"..\aircraft\a\panel\x.gau", FileOperations.GetRelativePath(@"c:\fs\aircraft\a\panel\x.gau", @"c:\fs\gauges"));
			// Only whole folder names count as shared.
			Assert.Equal(@"..\panelx\x.gau", FileOperations.GetRelativePath(@"c:\g\panelx\x.gau", @"c:\g\panel"));
			// ab and ac share the letter a, but not a whole folder name, so the result still
			// climbs.
			Assert.Equal(@"..\ab\x.gau", FileOperations.GetRelativePath(@"c:\g\ab\x.gau", @"c:\g\ac"));
		}

		[Fact]
		public void GoUpAndAddWalkTheFolders()
		{
			Assert.Equal(@"c:\g", FileOperations.GoUp(@"c:\g\panel"));
			Assert.Equal(@"c:\g", FileOperations.GoUp(@"c:\g\panel\"));
			// Forward slashes are accepted, and each GoUp returns the path with backslashes.
			Assert.Equal(@"c:\g", FileOperations.GoUp(FileOperations.GoUp(@"c:/g/panel/x")));
			Assert.Equal(@"c:\g\sub\x.gau", FileOperations.GetCompatiblePath(FileOperations.Add(@"c:\g", "sub", "x.gau")));
		}
	}
}
