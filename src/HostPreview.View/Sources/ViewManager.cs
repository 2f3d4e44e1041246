/*
 * Sets up application-wide WPF resources and serves as the base for the classes that build and
 * show the main window. LoadApplicationResources merges a converters dictionary into
 * Application.Current resources. It then loads a theme from a config file beside the assembly and
 * applies its skin unless high contrast is on. Subclasses call it, create their window, and store
 * their view model in MainWindowVm.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using HostPreview.View.Utils;
using HostPreview.ViewModel.Interfaces;

namespace HostPreview.View.Sources
{
    /// <summary>
    /// Manages the views of the application
    /// </summary>
    public abstract class ViewManager
    {
        #region Fields

        private IMainPreviewWindow m_mainWindowVm;

        /// <summary>
        /// A file name only; LoadThemesSupport joins it to the executing assembly's directory.
        /// </summary>
        private static readonly string ThemeConfigFile = "HostPreview.Theme.cfg";

        private static readonly string SkinAssemblyName = "HostPreview.DraroRo.Skin";

        /// <summary>
        /// Relative pack URI to a XAML resource dictionary compiled into the HostPreview.View
        /// assembly.
        /// </summary>
        private static readonly string IndexConvertersPath = "/HostPreview.View;component/Sources/Converters/_IndexConverters.xaml";

        #endregion

        #region Properties

        public abstract Window MainDashboardWindow { get; }

        protected IMainPreviewWindow MainWindowVm
        {
            get { return m_mainWindowVm; }
            set { m_mainWindowVm = value; }
        }

        /// <summary>
        /// Initializes the components of the application
        /// </summary>
        public abstract void InitializeComponents();

        #endregion

        /// <summary>
        /// Needs an existing WPF Application, since both steps write to
        /// Application.Current.Resources; the converters are merged before the theme is applied.
        /// </summary>
        public static void LoadApplicationResources()
        {
            LoadConvertersSupport();
            LoadThemesSupport();
        }

        #region Private Static Methods
        /// <summary>
        /// Loads the Converters Support
        /// </summary>
        private static void LoadConvertersSupport()
        {
            Uri sourceUri = new Uri(IndexConvertersPath, UriKind.Relative);
            ResourceDictionary resourceDictionary = new ResourceDictionary { Source = sourceUri };
            Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
        }

        /// <summary>
        /// Loads the themes support
        /// </summary>
        private static void LoadThemesSupport()
        {
            // The CodeBase directory, or the current directory when GetDirectoryName returns null,
            // goes through Uri so that AbsolutePath can be unescaped, turning sequences such as
            // %20 back into spaces, before a backslash and the config file name are appended.
            Theme theme = new Theme(
                Uri.UnescapeDataString(
                    new Uri(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) ?? Environment.CurrentDirectory, UriKind.RelativeOrAbsolute).AbsolutePath) + "\\" + ThemeConfigFile);
            theme.ApplyToApplicationWithDependencies();

            // Skin
            if (!SystemParameters.HighContrast)
            {
                // Under high contrast only the theme is applied and this named skin is left out.
                theme.Skins.ApplySkinToApplicationByName(SkinAssemblyName);
            }
        }

        #endregion
    }
}
