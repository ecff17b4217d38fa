// Stand-in for MahApps.Metro: holds only what EldeDex's MainWindow calls, built on plain WPF.
using System.Threading.Tasks;
using System.Windows;

namespace MahApps.Metro.Controls.Dialogs
{
    public static class DialogManager
    {
        /// <summary>
        /// Shows the message under its title, owned by the window. The task is complete once the
        /// user has closed it.
        /// </summary>
        public static Task ShowMessageAsync(MetroWindow window, string title, string message)
        {
            MessageBox.Show(window, message, title);
            return Task.CompletedTask;
        }
    }
}
