/*
 * Shows the main preview window for a supported host and ends the process when it closes.
 * InitializeComponents loads the shared resources, creates MainWindow, and builds
 * MainHostPreviewVM around the window's PreviewContainer. It then wires one handler to both the
 * view model's RequestClose and the window's Closing events. That handler stops the named-pipe
 * service, logs the outcome and exits with 0 or 1.
 */
using System;
using System.ComponentModel;
using System.Windows;
using HostPreview.AppServices;
using HostPreview.AppServices.Log;
using HostPreview.Common.Services.Interfaces;
using HostPreview.ViewModel;

namespace HostPreview.View.Sources
{
    /// <summary>
    /// Manages the views of the application's client
    /// </summary>
    internal class ViewManagerHostPreviewClient : ViewManager
    {
        private Window m_mainDashboardWindow;

        public override Window MainDashboardWindow
        {
            get { return m_mainDashboardWindow; }
        }

        /// <summary>
        /// Initializes the components of the application
        /// </summary>
        public override void InitializeComponents()
        {
            LoadApplicationResources();
            m_mainDashboardWindow = new MainWindow();
            // The window must exist first because the view model takes its PreviewContainer; the
            // cast holds because MainDashboardWindow was just set to a MainWindow.
            MainWindowVm = new MainHostPreviewVM(((MainWindow)MainDashboardWindow).PreviewContainer);
            OpenMainWindow();
        }

        protected void OpenMainWindow()
        {
            MainDashboardWindow.DataContext = MainWindowVm;
            MainWindowVm.RequestClose += MainDashboardWindowClosingEventHandler;
            MainDashboardWindow.Closing += MainDashboardWindowClosingEventHandler;
            MainDashboardWindow.Show();
        }

        private void MainDashboardWindowClosingEventHandler(object sender, CancelEventArgs e)
        {
            bool isViewModelRequest = sender is MainHostPreviewVM;
            int exitResult = 1;
            bool cancelPressed = false;
            if (isViewModelRequest)
            {
                cancelPressed = ((MainHostPreviewVM)sender).IsCancelPressed;
                // Exit code 0 means print and 1 means cancel. Closing the window directly has the
                // Window as sender, so it keeps 1 and passes false to Stop.
                exitResult = cancelPressed ? 1 : 0;
            }
            ServiceLocator.Get<INamedPipesService<object>>().Stop(cancelPressed);
            ServiceLocator.Get<ILoggerService>().
                    Info("Sending exit code to the driver: " + (exitResult == 1 ? "Cancel" : "Print"));

            Environment.Exit(exitResult);
        }
    }
}
