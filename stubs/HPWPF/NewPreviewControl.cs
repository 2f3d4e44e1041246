// Stand-in for NewPreviewControl of HP's own WPF control library (HPWPF), which can't be had:
// shows an image at a zoom factor in a scroll area; while pan is on, dragging the image scrolls it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Com.Hp.Ppsg.Lfp.HpWpf.Controls
{
    /// <summary>
    /// Shows the preview's image at a zoom factor in a scroll area
    /// </summary>
    public class NewPreviewControl : ScrollViewer
    {
        #region Fields

        private const double ZoomStep = 1.25;

        private readonly Image m_image = new Image { Stretch = Stretch.None };

        private readonly ScaleTransform m_zoom = new ScaleTransform();

        private Point m_dragStart;

        private Point m_dragStartOffset;

        #endregion

        public NewPreviewControl()
        {
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            m_image.LayoutTransform = m_zoom;
            m_image.MouseLeftButtonDown += ImageMouseLeftButtonDown;
            m_image.MouseMove += ImageMouseMove;
            m_image.MouseLeftButtonUp += ImageMouseLeftButtonUp;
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

        /// <summary>
        /// Gets or sets a value indicating whether dragging the image scrolls it.
        /// </summary>
        public bool IsPanEnabled { get; set; }

        #endregion

        /// <summary>
        /// Zooms in one step.
        /// </summary>
        public void ZoomIn()
        {
            Zoom(ZoomStep);
        }

        /// <summary>
        /// Zooms out one step.
        /// </summary>
        public void ZoomOut()
        {
            Zoom(1 / ZoomStep);
        }

        #region Private Methods

        private void Zoom(double factor)
        {
            m_zoom.ScaleX *= factor;
            m_zoom.ScaleY = m_zoom.ScaleX;
        }

        private void ImageMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (IsPanEnabled)
            {
                m_dragStart = e.GetPosition(this);
                m_dragStartOffset = new Point(HorizontalOffset, VerticalOffset);
                m_image.CaptureMouse();
            }
        }

        private void ImageMouseMove(object sender, MouseEventArgs e)
        {
            if (m_image.IsMouseCaptured)
            {
                Vector moved = e.GetPosition(this) - m_dragStart;
                ScrollToHorizontalOffset(m_dragStartOffset.X - moved.X);
                ScrollToVerticalOffset(m_dragStartOffset.Y - moved.Y);
            }
        }

        private void ImageMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_image.ReleaseMouseCapture();
        }

        #endregion
    }
}
