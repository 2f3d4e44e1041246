using System.Windows.Controls;

namespace HostPreview.View.UserControls
{
    /// <summary>
    /// Interaction logic for LoadingContainer.xaml
    /// </summary>
    public partial class LoadingContainer : UserControl
    {
        /// <summary>
        /// Only builds the tree defined in XAML; there is no other logic here.
        /// </summary>
        public LoadingContainer()
        {
            InitializeComponent();
        }
    }
}
