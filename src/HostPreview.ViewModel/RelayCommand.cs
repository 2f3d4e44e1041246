using System;
using System.Windows.Input;

namespace HostPreview.ViewModel
{
    /// <summary>
    /// A command that always can run an action
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Fields

        private readonly Action m_execute;

        #endregion

        /// <summary>
        /// A null action is not rejected here; Execute would then throw NullReferenceException.
        /// </summary>
        public RelayCommand(Action execute)
        {
            m_execute = execute;
        }

        /// <summary>
        /// Never raised: the command always can execute
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // CanExecute is fixed at true, so there is never a change to report and handlers are
            // not even kept.
            add { }
            remove { }
        }

        /// <summary>
        /// Returns true
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Runs the action
        /// </summary>
        public void Execute(object parameter)
        {
            // The command parameter is ignored.
            m_execute();
        }
    }
}
