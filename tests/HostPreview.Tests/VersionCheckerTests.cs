/*
 * Covers each branch of GetVersionState. The cases take HostPreview.AppServices to be version 2.0:
 * same major and minor, another minor, another major, unparsable text and null.
 */
using HostPreview.AppServices.VersionHelper;
using Xunit;

namespace HostPreview.Tests
{
    public class VersionCheckerTests
    {
        [Theory]
        [InlineData("2.0", VersionStatesEnum.HostPreviewClient)]
        [InlineData("2.1", VersionStatesEnum.VersionsNotMatch)]
        [InlineData("3.0", VersionStatesEnum.Unsuported)]
        [InlineData("two", VersionStatesEnum.Unsuported)]
        [InlineData(null, VersionStatesEnum.Unsuported)]
        public void DriverVersionPicksTheWindow(string driverVersion, VersionStatesEnum expected)
        {
            Assert.Equal(expected, VersionChecker.GetVersionState(driverVersion));
        }
    }
}
