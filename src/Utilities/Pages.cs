using System.Windows;

namespace LanleTia.Utilities
{
    public class Pages
    {
        /// <summary>
        /// Shows the next window and takes the current one off screen without closing it, since
        /// closing a page fires its Closed handler, which shuts the program down. The next window
        /// becomes the application's MainWindow, so closing it ends the program.
        /// </summary>
        public static void OpenWindow(Window current, Window next)
        {
            Application.Current.MainWindow = next;
            next.Show();
            current.Hide();
        }
    }
}
