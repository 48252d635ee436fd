using System;
using System.Windows;
using LanleTia.Utilities;

namespace LanleTia
{
    /// <summary>
    /// Plays the video that MainWindow downloaded, then opens Home.
    /// </summary>
    public partial class Trailer
    {
        public Trailer()
        {
            InitializeComponent();
            Video.Source = new Uri(MainWindow.VideoFilePath);
            Video.Play();
        }

        private void Video_MediaEnded(object sender, RoutedEventArgs e)
        {
            OpenHome();
        }

        /// <summary>
        /// The download fails silently, so the file may be missing: go on to Home as well.
        /// </summary>
        private void Video_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            OpenHome();
        }

        /// <summary>
        /// Releases the file first, since MainWindow deletes and downloads it again on its next
        /// load.
        /// </summary>
        private void OpenHome()
        {
            Video.Close();
            Pages.OpenWindow(this, new Home());
        }
    }
}
