using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using LanleTia.Utilities;

namespace LanleTia
{
    /// <summary>
    /// Interaction logic for Home.xaml
    /// </summary>
    public partial class Home
    {
        public Home()
        {
            InitializeComponent();
            Username.Text = constants.username;
            Vbucks.Text = "V-Bucks: " + constants.vbucks;
            LifetimeWins.Text = "Lifetime wins: " + constants.lifetimewins;
            CurrentSkin.Text = "Current skin: " + constants.currentskin;
            this.Closed += Home_Closed;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            string filePath = @"C:\GarlevexLauncher\LauncherData\ClientSettings.json";
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            Pages.OpenWindow(this, new MainWindow());
        }

        private void FluentWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void Home_Closed(object sender, EventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            Pages.OpenWindow(this, new Shop());
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Pages.OpenWindow(this, new News());
        }
    }
}
