/*
 * Tests the two main window view models through their commands and, for the preview window,
 * through a real pipe. A 102 line written by the test, acting as the driver, loads the job file,
 * shows its image and fills Job. Print then writes the user's changed choice back into that same
 * file. AssertRequestsClose checks that a command raises RequestClose with the view model as
 * sender, and that IsCancelPressed is set only for Cancel.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;
using System.Windows.Input;
using HostPreview.AppServices;
using HostPreview.AppServices.VersionHelper;
using HostPreview.Common;
using HostPreview.Common.Services;
using HostPreview.Common.Services.Interfaces;
using HostPreview.ViewModel;
using HostPreview.ViewModel.Interfaces;
using Xunit;

namespace HostPreview.Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void ErrorWindowPrintAndCancelRequestClose()
        {
            var print = new MainErrorVM(VersionStatesEnum.VersionsNotMatch);
            AssertRequestsClose(print, print.PrintCommand, false);
            var cancel = new MainErrorVM(VersionStatesEnum.Unsuported);
            AssertRequestsClose(cancel, cancel.CancelCommand, true);
        }

        [Fact]
        public void PreviewWindowPrintAndCancelRequestClose()
        {
            // The constructor subscribes to the service registered in ServiceLocator, so one must
            // be registered first. It is never connected, and no 102 arrives, so a null preview
            // container is never used.
            ServiceLocator.Register<INamedPipesService<object>>(new NamedPipesService<object>());
            var print = new MainHostPreviewVM(null);
            AssertRequestsClose(print, print.PrintCommand, false);
            var cancel = new MainHostPreviewVM(null);
            AssertRequestsClose(cancel, cancel.CancelCommand, true);
        }

        [Fact]
        public async Task PreviewWindowShowsTheDriversJobAndPrintWritesTheChoiceBack()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            string jobFile = Path.Combine(folder, "job.xml");
            File.WriteAllText(jobFile, "<PreviewJob><PreviewImage>pages/page.png</PreviewImage><DocumentSize>A4</DocumentSize>"
                + "<Scale>100%</Scale><Scales><string>50%</string><string>100%</string></Scales></PreviewJob>");
            string pipeName = "HostPreviewTest-" + Guid.NewGuid().ToString("N");
            using var driver = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            var service = new NamedPipesService<object>();
            Task connecting = driver.WaitForConnectionAsync();
            service.Connect(pipeName);
            await connecting;
            // Registered after connecting and before the view model is built, because the
            // constructor fetches the service from ServiceLocator. This replaces any service
            // another test registered.
            ServiceLocator.Register<INamedPipesService<object>>(service);
            var previewContainer = new PreviewContainerSpy();
            var viewModel = new MainHostPreviewVM(previewContainer);
            Assert.True(viewModel.IsLoading);

            await new StreamWriter(driver) { AutoFlush = true }.WriteLineAsync("102|" + jobFile);
            // The job's image path is relative to the job file's folder, so it is combined with
            // that folder and made full. The load is posted after the message arrives, so the test
            // waits on the spy before reading Job.
            Assert.Equal(Path.Combine(folder, "pages", "page.png"), await previewContainer.ImagePath.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            Assert.False(viewModel.IsLoading);
            Assert.Equal("A4", viewModel.Job.DocumentSize);
            Assert.Equal(new[] { "50%", "100%" }, viewModel.Job.Scales);

            viewModel.Job.Scale = "50%";
            AssertRequestsClose(viewModel, viewModel.PrintCommand, false);
            // Print saved the job to the file it was loaded from, so reloading that file shows the
            // changed Scale.
            Assert.Equal("50%", PreviewJob.Load(jobFile).Scale);
        }

        private sealed class PreviewContainerSpy : IPreviewContainer
        {
            public TaskCompletionSource<string> ImagePath { get; } = new TaskCompletionSource<string>();

            public void ShowPreview(string imagePath)
            {
                ImagePath.TrySetResult(imagePath);
            }
        }

        private static void AssertRequestsClose(MainVMBase viewModel, ICommand command, bool isCancelPressed)
        {
            object sender = null;
            viewModel.RequestClose += (s, e) => sender = s;
            command.Execute(null);
            Assert.Same(viewModel, sender);
            Assert.Equal(isCancelPressed, viewModel.IsCancelPressed);
        }
    }
}
