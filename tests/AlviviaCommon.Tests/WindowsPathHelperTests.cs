/*
 * Checks that backslash paths behave as on Windows: only a bare drive root counts as a drive
 * letter, and a trailing backslash leaves two paths equal.
 */
using Alvivia.Common.Helpers;
using Xunit;

namespace AlviviaCommon.Tests
{
    public class WindowsPathHelperTests
    {
        [Fact]
        public void BackslashPathsSplitAndTrimAsOnWindows()
        {
            Assert.False(WindowsPathHelper.IsGivePathDriveLetter(@"C:\mnt\x"));
            Assert.True(WindowsPathHelper.IsGivePathDriveLetter(@"C:\"));
            Assert.True(WindowsPathHelper.CompareTwoWindowsPaths(@"C:\mnt\x", @"C:\mnt\x\"));
        }
    }
}
