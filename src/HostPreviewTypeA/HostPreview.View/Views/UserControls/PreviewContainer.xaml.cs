using Com.Hp.Ppsg.Lfp.HpWpf.Controls;
using HostPreview.AppServices;
using HostPreview.ViewModel;
using System.Windows;
using System.Windows.Controls;
namespace HostPreview.View.UserControls
{
    public partial class PreviewContainer : UserControl
    {
        public PreviewContainer()
        {
            this.InitializeComponent();
        }
    }
}
