using System.ComponentModel;
using System.IO;
using System.Threading;
using HostPreview.AppServices;
using HostPreview.Common;
using HostPreview.Common.Services.Interfaces;
using HostPreview.ViewModel.Interfaces;

namespace HostPreview.ViewModel
{
    /// <summary>
    /// View model of the preview window: loads the job that the driver names and writes it back on Print
    /// </summary>
    public class MainHostPreviewVM : MainVMBase, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// A 102 message carries the path of the job file.
        /// </summary>
        private const int JobFileCode = 102;

        private readonly IPreviewContainer m_previewContainer;

        private readonly SynchronizationContext m_synchronizationContext;

        private string m_jobFilePath;

        private PreviewJob m_job;

        #endregion

        public MainHostPreviewVM(IPreviewContainer previewContainer)
        {
            m_previewContainer = previewContainer;
            // MessageReceived may be raised off the UI thread, so loads are posted to the context
            // captured here. Without a context, a plain SynchronizationContext posts to the thread
            // pool.
            m_synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            ServiceLocator.Get<INamedPipesService<object>>().MessageReceived += OnMessageReceived;
        }

        #region Events

        /// <summary>
        /// Raised when a property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the job is still awaited from the driver
        /// </summary>
        public bool IsLoading
        {
            get { return m_job == null; }
        }

        /// <summary>
        /// Gets the job: its settings, the user's choices among them included
        /// </summary>
        public PreviewJob Job
        {
            get { return m_job; }
            private set
            {
                m_job = value;
                OnPropertyChanged("Job");
                // IsLoading is derived from the job, so it is raised together with Job.
                OnPropertyChanged("IsLoading");
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Writes the job, with the user's choices, back to its file, then asks to close the window and print
        /// </summary>
        protected override void Print()
        {
            // Print pressed before any job has arrived saves nothing but still closes as Print.
            if (Job != null)
            {
                Job.Save(m_jobFilePath);
            }
            base.Print();
        }

        #endregion

        #region Private Methods

        private void OnMessageReceived(int code, object payload)
        {
            if (code == JobFileCode)
            {
                // Post does not wait, so the pipe's reader is not held up while the job loads.
                m_synchronizationContext.Post(LoadJob, payload);
            }
        }

        private void LoadJob(object jobFilePath)
        {
            // The payload must be a string, otherwise this throws InvalidCastException.
            m_jobFilePath = (string)jobFilePath;
            Job = PreviewJob.Load(m_jobFilePath);
            // PreviewImage is taken relative to the job file's folder. Job "C:\jobs\job.xml" with
            // "img\p.png" gives "C:\jobs\img\p.png". A rooted PreviewImage replaces the folder
            // entirely.
            m_previewContainer.ShowPreview(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(m_jobFilePath), Job.PreviewImage)));
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
