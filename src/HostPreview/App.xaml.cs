/*
 * Starts the app from the driver's arguments: it registers the logger and the pipe service,
 * connects to the pipe named by the first argument, then builds the view chosen by the second
 * argument's version state.
 */
using System.Windows;
using HostPreview.AppServices;
using HostPreview.AppServices.Log;
using HostPreview.AppServices.VersionHelper;
using HostPreview.Common.Services;
using HostPreview.Common.Services.Interfaces;
using HostPreview.View.Sources;

namespace HostPreview
{
    /// <summary>
    /// The start: HostPreview.exe &lt;pipeName&gt; &lt;driverVersion&gt;, as the driver runs it
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            ServiceLocator.Register<ILoggerService>(new LoggerService());
            INamedPipesService<object> namedPipesService = new NamedPipesService<object>();
            // T is inferred from the variable's declared type, so Get calls must ask for
            // INamedPipesService<object>.
            ServiceLocator.Register(namedPipesService);
            // Connect waits until the pipe accepts, so the view below is built only once the pipe
            // is open.
            namedPipesService.Connect(e.Args.Length > 0 ? e.Args[0] : null);
            // A missing or unparsable version gives Unsuported; against own version 2.3, "2.1"
            // gives VersionsNotMatch.
            VersionStatesEnum versionState = VersionChecker.GetVersionState(e.Args.Length > 1 ? e.Args[1] : null);
            ViewManagerFactory.GetInstance(versionState).InitializeComponents();
        }
    }
}
