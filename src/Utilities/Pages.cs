using System.IO;
using System.Windows;

namespace LanleTia.Utilities
{
    public class Pages
    {
        /// <summary>
        /// Shows the next window and takes the current one off screen without closing it, since
        /// closing News or Shop fires its Closed handler, which shuts the program down. The next
        /// window becomes the application's MainWindow, so closing it ends the program.
        /// </summary>
        public static void OpenWindow(Window current, Window next)
        {
            Application.Current.MainWindow = next;
            next.Show();
            current.Hide();
        }

        /// <summary>
        /// Deletes the saved client settings, then opens MainWindow, so it starts without them.
        /// </summary>
        public static void LogOut(Window current)
        {
            string filePath = @"C:\GarlevexLauncher\LauncherData\ClientSettings.json";
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            OpenWindow(current, new MainWindow());
        }
    }
}
