using HostPreview.AppServices.VersionHelper;

namespace HostPreview.ViewModel
{
    /// <summary>
    /// View model of the version error window: Print prints without the preview
    /// </summary>
    public class MainErrorVM : MainVMBase
    {
        public MainErrorVM(VersionStatesEnum errorType)
        {
            // Any state other than VersionsNotMatch gets the "not supported" message.
            Message = errorType == VersionStatesEnum.VersionsNotMatch
                ? "The printer driver's version does not match this HostPreview, so the job can't be previewed."
                : "This version of the printer driver is not supported by HostPreview, so the job can't be previewed.";
        }

        #region Properties

        /// <summary>
        /// Gets the message that tells the user why there is no preview
        /// </summary>
        public string Message { get; private set; }

        #endregion
    }
}
