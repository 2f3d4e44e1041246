/*
 * User control that shows a preview image from a full path and lets the user click images to
 * toggle panning or zoom; every handler works on PreviewControl.
 */
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;
using HostPreview.AppServices;
using HostPreview.ViewModel;
using HostPreview.ViewModel.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
namespace HostPreview.View.UserControls
{
    public partial class PreviewContainer : UserControl, IPreviewContainer
    {
        public PreviewContainer()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the image at this full path
        /// </summary>
        public void ShowPreview(string imagePath)
        {
            // new Uri(string) needs an absolute path or URI, so a relative path throws
            // UriFormatException before any bitmap is created.
            PreviewControl.ImageSource = new BitmapImage(new Uri(imagePath));
        }

        private void PanImage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Each click flips the current pan state, so the same image turns panning on and off.
            PreviewControl.IsPanEnabled = !PreviewControl.IsPanEnabled;
        }

        private void PlusImage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            PreviewControl.ZoomIn();
        }

        private void MinusImage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            PreviewControl.ZoomOut();
        }
    }
}
