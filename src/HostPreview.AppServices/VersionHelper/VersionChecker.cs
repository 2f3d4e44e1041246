using System;

namespace HostPreview.AppServices.VersionHelper
{
    /// <summary>
    /// Compares the driver's version with HostPreview's own
    /// </summary>
    public static class VersionChecker
    {
        /// <summary>
        /// Gets the version state of the driver's version: another major version, or none, is unsupported;
        /// another minor version does not match
        /// </summary>
        /// <param name="driverVersion">The driver's version, as the driver passes it</param>
        public static VersionStatesEnum GetVersionState(string driverVersion)
        {
            Version ownVersion = typeof(VersionChecker).Assembly.GetName().Version;
            Version version;
            if (!Version.TryParse(driverVersion, out version) || version.Major != ownVersion.Major)
            {
                return VersionStatesEnum.Unsuported;
            }
            return version.Minor == ownVersion.Minor ? VersionStatesEnum.HostPreviewClient : VersionStatesEnum.VersionsNotMatch;
        }
    }
}
