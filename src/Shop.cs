/*
 * Fetches a shop document with eight fixed slots, six daily and two featured, keeps the first
 * grant string of each, and fills each slot's image and caption from a public cosmetics service.
 * LoadShopDataAsync is started from the constructor without being awaited and then calls
 * ProcessItemGrants. That method starts eight async void lookups that run at the same time and may
 * finish in any order. Errors are only written to the console, so a failed slot simply stays
 * empty. Navigation, dragging and shutdown on close work as in the News window.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Brushes = System.Windows.Media.Brushes;
using LanleTia.Utilities;

namespace LanleTia
{
    public partial class Shop
    {
        /// <summary>
        /// Entries are added before each name lookup's first await, so they appear in slot order
        /// Daily1 to Featured2, skip slots without an id, and stay even if the name lookup later
        /// fails.
        /// </summary>
        public List<ItemBitmap> BitmapImages { get; private set; } = new List<ItemBitmap>();

        public Shop()
        {
            InitializeComponent();
            this.Closed += Shop_Closed;
            // The returned task is not awaited; every exception inside is caught and logged, so
            // nothing escapes to the constructor.
            LoadShopDataAsync();
        }

        /// <summary>
        /// Each of these holds the raw grant string of one slot; only the text after its first
        /// colon is used as the item id.
        /// </summary>
        public string Daily1 { get; private set; }
        public string Daily2 { get; private set; }
        public string Daily3 { get; private set; }
        public string Daily4 { get; private set; }
        public string Daily5 { get; private set; }
        public string Daily6 { get; private set; }
        public string Featured1 { get; private set; }
        public string Featured2 { get; private set; }

        public async Task LoadShopDataAsync()
        {
            string apiUrl = "http://203.0.113.10:8080/api/v1/shop";

            using (HttpClient client = new HttpClient())
            {
                try
                {
                    HttpResponseMessage response = await client.GetAsync(apiUrl);
                    response.EnsureSuccessStatusCode();

                    string json = await response.Content.ReadAsStringAsync();

                    ShopData shopData = JsonConvert.DeserializeObject<ShopData>(json);

                    // A missing slot or an empty ItemGrants list throws here, and the catch then
                    // skips ProcessItemGrants entirely, so no slot is filled even though
                    // properties assigned before the failure keep their values.
                    Daily1 = shopData.Daily1.ItemGrants[0];
                    Daily2 = shopData.Daily2.ItemGrants[0];
                    Daily3 = shopData.Daily3.ItemGrants[0];
                    Daily4 = shopData.Daily4.ItemGrants[0];
                    Daily5 = shopData.Daily5.ItemGrants[0];
                    Daily6 = shopData.Daily6.ItemGrants[0];
                    Featured1 = shopData.Featured1.ItemGrants[0];
                    Featured2 = shopData.Featured2.ItemGrants[0];

                    ProcessItemGrants();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("An error occurred while loading the shop data: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns as soon as each call reaches its first await; the lookups complete later on
        /// their own.
        /// </summary>
        public void ProcessItemGrants()
        {
            ProcessGrantAndGenerateBitmap(Daily1, "Daily1");
            ProcessGrantAndGenerateBitmap(Daily2, "Daily2");
            ProcessGrantAndGenerateBitmap(Daily3, "Daily3");
            ProcessGrantAndGenerateBitmap(Daily4, "Daily4");
            ProcessGrantAndGenerateBitmap(Daily5, "Daily5");
            ProcessGrantAndGenerateBitmap(Daily6, "Daily6");
            ProcessGrantAndGenerateBitmap(Featured1, "Featured1");
            ProcessGrantAndGenerateBitmap(Featured2, "Featured2");
        }

        private async void ProcessGrantAndGenerateBitmap(string itemGrant, string itemType)
        {
            if (string.IsNullOrEmpty(itemGrant))
                return;

            int colonIndex = itemGrant.IndexOf(':');
            // Splits at the first colon: "Type:abc" gives "abc" and "a:b:c" gives "b:c", while
            // "abc" with no colon or "Type:" gives an empty id and the slot is skipped.
            string id = colonIndex >= 0 ? itemGrant.Substring(colonIndex + 1) : string.Empty;

            if (string.IsNullOrEmpty(id))
                return;

            // The id goes into the path unescaped.
            string imageUrl = $"https://fortnite-api.com/images/cosmetics/br/{id}/icon.png";

            BitmapImage bitmap = new BitmapImage();
            // The BeginInit and EndInit calls bracket the property settings; WPF then downloads
            // the image from the URI by itself.
            bitmap.BeginInit();
            bitmap.UriSource = new Uri(imageUrl);
            bitmap.EndInit();

            BitmapImages.Add(new ItemBitmap(itemType, bitmap));

            string detailsUrl = $"https://fortnite-api.com/v2/cosmetics/br/{id}";

            using (HttpClient client = new HttpClient())
            {
                try
                {
                    HttpResponseMessage response = await client.GetAsync(detailsUrl);
                    response.EnsureSuccessStatusCode();

                    string json = await response.Content.ReadAsStringAsync();
                    ItemDetailsResponse itemDetailsResponse = JsonConvert.DeserializeObject<ItemDetailsResponse>(json);

                    // A response without Data throws here and the catch leaves the slot blank,
                    // although its bitmap is already in BitmapImages.
                    string itemName = itemDetailsResponse.Data.Name;

                    // The continuation after the await runs on the UI thread under WPF's
                    // synchronization context, so the named controls can be set here; the string
                    // maps each slot name to its image control (F) and caption (T), and an unknown
                    // name sets nothing.
                    switch (itemType)
                    {
                        case "Daily1":
                            Daily1F.Source = bitmap;
                            Daily1T.Text = itemName;
                            break;
                        case "Daily2":
                            Daily2F.Source = bitmap;
                            Daily2T.Text = itemName;
                            break;
                        case "Daily3":
                            Daily3F.Source = bitmap;
                            Daily3T.Text = itemName;
                            break;
                        case "Daily4":
                            Daily4F.Source = bitmap;
                            Daily4T.Text = itemName;
                            break;
                        case "Daily5":
                            Daily5F.Source = bitmap;
                            Daily5T.Text = itemName;
                            break;
                        case "Daily6":
                            Daily6F.Source = bitmap;
                            Daily6T.Text = itemName;
                            break;
                        case "Featured1":
                            Featured1F.Source = bitmap;
                            Featured1T.Text = itemName;
                            break;
                        case "Featured2":
                            Featured2F.Source = bitmap;
                            Featured2T.Text = itemName;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("An error occurred while processing the item grant: " + ex.Message);
                }
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Pages.LogOut(this);
        }

        private void FluentWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void Shop_Closed(object sender, EventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            Pages.OpenWindow(this, new Home());
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Pages.OpenWindow(this, new News());
        }
    }
}
