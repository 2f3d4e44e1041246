/*
 * Settings user control whose only code builds its content from the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using HostPreview.ViewModel;
using Microsoft.Win32;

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
