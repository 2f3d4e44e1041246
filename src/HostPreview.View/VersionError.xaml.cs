/*
 * Topmost window whose only code builds its content from its XAML.
 */
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;
using System.Windows.Controls;
namespace HostPreview.View
{
    /// <summary>
    /// Interaction logic for VersionError.xaml
    /// </summary>
    public partial class VersionError : CustomWindow
    {
        public VersionError()
        {
            InitializeComponent();
            Topmost = true;
        }
    }
}
