using System.ComponentModel;
using System.Windows.Input;
using HostPreview.ViewModel.Interfaces;

namespace HostPreview.ViewModel
{
    /// <summary>
    /// What the main windows' view models share: the Print and Cancel commands
    /// </summary>
    public abstract class MainVMBase : IMainPreviewWindow
    {
        protected MainVMBase()
        {
            PrintCommand = new RelayCommand(Print);
            CancelCommand = new RelayCommand(Cancel);
        }

        #region Events

        /// <summary>
        /// Raised, with the view model as sender, when Print or Cancel is pressed
        /// </summary>
        public event CancelEventHandler RequestClose;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether Cancel was pressed
        /// </summary>
        public bool IsCancelPressed { get; private set; }

        /// <summary>
        /// Gets the command of the Print button
        /// </summary>
        public ICommand PrintCommand { get; private set; }

        /// <summary>
        /// Gets the command of the Cancel button
        /// </summary>
        public ICommand CancelCommand { get; private set; }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Asks to close the window and print
        /// </summary>
        protected virtual void Print()
        {
            // IsCancelPressed stays false, so the view manager reads this request as Print.
            RequestClose?.Invoke(this, new CancelEventArgs());
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Once set, IsCancelPressed never returns to false.
        /// </summary>
        private void Cancel()
        {
            // Set before raising, so the handler, which ends the process, already reads true.
            IsCancelPressed = true;
            RequestClose?.Invoke(this, new CancelEventArgs());
        }

        #endregion
    }
}
