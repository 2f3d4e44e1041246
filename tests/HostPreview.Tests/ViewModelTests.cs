using System.Windows.Input;
using HostPreview.AppServices;
using HostPreview.AppServices.VersionHelper;
using HostPreview.Common.Services;
using HostPreview.Common.Services.Interfaces;
using HostPreview.ViewModel;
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
            ServiceLocator.Register<INamedPipesService<object>>(new NamedPipesService<object>());
            var print = new MainHostPreviewVM(null);
            AssertRequestsClose(print, print.PrintCommand, false);
            var cancel = new MainHostPreviewVM(null);
            AssertRequestsClose(cancel, cancel.CancelCommand, true);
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
