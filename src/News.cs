/*
 * Fetches a JSON document with a title and a message over HTTP and shows them in two text blocks.
 * The load starts from the constructor without being awaited, so the window shows "Loading..."
 * until the request finishes or an error dialog appears. Buttons hand off to Pages to log out or
 * switch to the Home or Shop window, the window can be dragged by its body, and the Closed handler
 * shuts the application down.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Windows;
using System.Windows.Input;
using LanleTia.Utilities;
using System.Windows.Controls;
using Brushes = System.Windows.Media.Brushes;
using Clipboard = System.Windows.Clipboard;
using Color = System.Windows.Media.Color;
using System.IO;
using System.Windows.Media;

namespace LanleTia
{
    /// <summary>
    /// Interaction logic for News.xaml
    /// </summary>
    public partial class News
    {
        public News()
        {
            InitializeComponent();
            // LoadNews is async void and returns at its first await, so the constructor finishes
            // before the news arrives; the null arguments are unused.
            LoadNews(null, null);
            this.Closed += News_Closed;
        }

        private async void LoadNews(object sender, RoutedEventArgs e)
        {
            Title.Text = "Loading...";
            Message.Text = "";

            string apiUrl = "https://news.example/launcherdata/launchernews.json";

            using (HttpClient client = new HttpClient())
            {
                try
                {
                    HttpResponseMessage response = await client.GetAsync(apiUrl);
                    // A non-success status throws here and goes to the catch, leaving the title at
                    // "Loading...".
                    response.EnsureSuccessStatusCode();

                    string json = await response.Content.ReadAsStringAsync();

                    // If the body is the JSON literal null, news is null and the next line throws,
                    // which the catch turns into the error dialog.
                    var news = JsonConvert.DeserializeObject<LauncherNews>(json);

                    Title.Text = news.Title;
                    Message.Text = news.Message;
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("An error occurred while loading the data: " + ex.Message);
                }
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Pages.LogOut(this);
        }

        private void FluentWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws if the left button is not down, hence the check.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void News_Closed(object sender, EventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            Pages.OpenWindow(this, new Home());
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Pages.OpenWindow(this, new Shop());
        }
    }
}
