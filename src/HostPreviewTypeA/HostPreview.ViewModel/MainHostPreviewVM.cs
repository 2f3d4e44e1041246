using HostPreview.ViewModel.Interfaces;

namespace HostPreview.ViewModel
{
    /// <summary>
    /// View model of the preview window
    /// </summary>
    public class MainHostPreviewVM : MainVMBase
    {
        #region Fields

        private readonly IPreviewContainer m_previewContainer;

        #endregion

        public MainHostPreviewVM(IPreviewContainer previewContainer)
        {
            m_previewContainer = previewContainer;
        }
    }
}
