// Stand-in for CustomWindow of HP's own WPF control library (HPWPF), which can't be had: a plain Window.
using System.Windows;

namespace Com.Hp.Ppsg.Lfp.HpWpf.Controls
{
    /// <summary>
    /// The window that HostPreview's windows derive from.
    /// </summary>
    public class CustomWindow : Window
    {
    }
}
