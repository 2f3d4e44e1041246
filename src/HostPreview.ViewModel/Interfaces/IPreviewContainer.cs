namespace HostPreview.ViewModel.Interfaces
{
    /// <summary>
    /// The view that shows the rendered page
    /// </summary>
    public interface IPreviewContainer
    {
        /// <summary>
        /// Shows the image at this full path
        /// </summary>
        void ShowPreview(string imagePath);
    }
}
