/*
 * Main host window that stays above other windows and, once WPF raises Loaded, reports readiness
 * by sending message 101 with the text "Ready" through the named-pipes service.
 */
using Com.Hp.Ppsg.Lfp.HpWpf.Controls;
using HostPreview.AppServices;
using HostPreview.Common.Services.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace HostPreview.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : CustomWindow
    {
        public MainWindow()
        {
            InitializeComponent();
            Loaded += MainWindow_Loaded;
            Topmost = true;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded fires only after the window's element tree is built and laid out, so the pipe
            // peer is told "Ready" once the window exists on screen rather than during
            // construction.
            ServiceLocator.Get<INamedPipesService<object>>().SendMessage(101, "Ready");
        }
    }
}
