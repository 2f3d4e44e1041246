// Stand-in for NewPreviewControl of HP's own WPF control library (HPWPF), which can't be had:
// shows an image in a scroll area.
using System.Windows.Controls;
using System.Windows.Media;

namespace Com.Hp.Ppsg.Lfp.HpWpf.Controls
{
    /// <summary>
    /// Shows the preview's image in a scroll area.
    /// </summary>
    public class NewPreviewControl : ScrollViewer
    {
        #region Fields

        private readonly Image m_image = new Image { Stretch = Stretch.None };

        #endregion

        public NewPreviewControl()
        {
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            Content = m_image;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the image that is shown.
        /// </summary>
        public ImageSource ImageSource
        {
            get { return m_image.Source; }
            set { m_image.Source = value; }
        }

        #endregion
    }
}
