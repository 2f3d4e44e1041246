using System.Windows;
using System.Windows.Controls;
using HostPreview.ViewModel;
using Microsoft.Win32;
using Com.Hp.Ppsg.Lfp.HpWpf.Common;
using Com.Hp.Ppsg.Lfp.HpWpf.Interactivity.ValueConverters;

namespace HostPreview.View.UserControls
{ 
    public partial class Settings : UserControl
    {
        public Settings()
        {
            this.InitializeComponent();
        }
    }
}
