using System.ComponentModel;

namespace HostPreview.ViewModel.Interfaces
{
    /// <summary>
    /// View model of a main window, which asks its view manager to close it
    /// </summary>
    public interface IMainPreviewWindow
    {
        /// <summary>
        /// Raised, with the view model as sender, when Print or Cancel is pressed
        /// </summary>
        event CancelEventHandler RequestClose;
    }
}
