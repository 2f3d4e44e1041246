/*
 * Creates the single ViewManager for the process. The first call picks the subclass from the
 * version state, and every later call returns that same instance.
 */
using HostPreview.AppServices.VersionHelper;

namespace HostPreview.View.Sources
{
    /// <summary>
    /// Factory class for the ViewManager
    /// </summary>
    public static class ViewManagerFactory
    {
        #region Fields

        private static ViewManager s_instance;

        #endregion

        /// <summary>
        /// Gets the ViewManager instance
        /// </summary>
        /// <param name="type">Requested application type</param>
        /// <returns>ViewManager instance</returns>
        public static ViewManager GetInstance(VersionStatesEnum type)
        {
            // Later calls ignore type, so once a HostPreviewClient manager exists, asking for
            // VersionsNotMatch still returns it. A type not listed below leaves s_instance null,
            // so null is returned and the next call tries again.
            if (s_instance == null)
            {
                switch (type)
                {
                    case VersionStatesEnum.HostPreviewClient:
                        s_instance = new ViewManagerHostPreviewClient();
                        break;

                    case VersionStatesEnum.Unsuported:
                    case VersionStatesEnum.VersionsNotMatch:
                        s_instance = new ViewManagerErrorClient(type);
                        break;
                }
            }
            return s_instance;
        }
    }
}
