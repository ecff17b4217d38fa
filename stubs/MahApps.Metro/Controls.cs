// Stand-in for MahApps.Metro: holds only what EldeDex's MainWindow calls, built on plain WPF.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// The main window's base class, a plain WPF window.
    /// </summary>
    public class MetroWindow : Window
    {
    }

    /// <summary>
    /// A check box shown as a switch. Toggled is raised whenever IsOn changes, by a click or by code.
    /// </summary>
    public class ToggleSwitch : CheckBox
    {
        public event RoutedEventHandler Toggled;

        public object Header
        {
            get { return Content; }
            set { Content = value; } //the label shown beside the box
        }

        public bool IsOn
        {
            get { return IsChecked == true; }
            set { IsChecked = value; }
        }

        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            Toggled?.Invoke(this, e);
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            base.OnUnchecked(e);
            Toggled?.Invoke(this, e);
        }
    }
}
