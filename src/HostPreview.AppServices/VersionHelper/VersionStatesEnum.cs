namespace HostPreview.AppServices.VersionHelper
{
    /// <summary>
    /// How the driver's version stands to HostPreview's
    /// </summary>
    public enum VersionStatesEnum
    {
        HostPreviewClient,
        Unsuported,
        VersionsNotMatch
    }
}
