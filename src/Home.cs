/*
 * Shows the player's name, V-Bucks, lifetime wins and current skin from constants, and its buttons
 * move to News, Shop or back to MainWindow through Pages, which hides this window rather than
 * closing it.
 */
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
            // Read once here, so later changes to constants appear only in a new Home.
            Username.Text = constants.username;
            Vbucks.Text = "V-Bucks: " + constants.vbucks;
            LifetimeWins.Text = "Lifetime wins: " + constants.lifetimewins;
            CurrentSkin.Text = "Current skin: " + constants.currentskin;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Pages.LogOut(this);
        }

        private void FluentWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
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
