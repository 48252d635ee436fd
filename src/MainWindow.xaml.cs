/*
 * Runs the launcher's sign-in window. On load it downloads a trailer video, and when client
 * settings were saved it logs in with them at once. The sign-in button opens Discord authorization
 * in the browser and waits on a local HttpListener for the redirect carrying a code. It trades
 * that code with the backend for account data kept in the static constants class, checks for a
 * launcher update, then calls BackendLogin. A successful login goes through cont(), which opens
 * the Trailer page when the remote trailer version differs from the saved one and Home otherwise.
 * Closing the window kills any game or anticheat process held in constants.
 */
using LanleTia.Utilities;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Wpf.Ui.Controls;
using MessageBox = System.Windows.MessageBox;

namespace LanleTia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : FluentWindow
    {
        /// <summary>
        /// Plain-text version tag of the newest trailer; cont() compares it with the text kept at
        /// VersionFilePath.
        /// </summary>
        private const string LatestTrailerUrl = "https://downloads.launcher.example/launcherdata/latesttrailer.txt";
        private const string VideoUrl = "https://example.com/video.mp4";
        /// <summary>
        /// Holds the version text last acted on. It shares its folder with settingsFilePath, which
        /// Button_Click creates before BackendLogin can reach cont() and write here.
        /// </summary>
        private const string VersionFilePath = @"C:\GarlevexLauncher\LauncherData\LatestTrailer.txt";
        
        /// <summary>
        /// Follows the remember-me toggle; BackendLogin saves the credentials only while it is
        /// true.
        /// </summary>
        private bool RememberMeToggled;
        /// <summary>
        /// Set by Trailer_Loaded once its download attempt returns; cont() polls it before opening
        /// the Trailer page.
        /// </summary>
        private bool TrailerInstalled;
        /// <summary>
        /// Set true in Button_Click after the callback arrives; it decides whether BackendLogin or
        /// the validate request follows.
        /// </summary>
        private bool startedThroughSignIn;
        private bool clicked;



        /// <summary>
        /// Download target for both the trailer and the banned video; being public static, it is
        /// readable without a MainWindow instance.
        /// </summary>
        public static string VideoFilePath = @"C:\GarlevexLauncher\Videos\trailer.mp4";

        /// <summary>
        /// JSON with Email and Password keys, written by BackendLogin on success with remember-me
        /// on and read by SavedLogin_Loaded.
        /// </summary>
        string settingsFilePath = @"C:\GarlevexLauncher\LauncherData\ClientSettings.json";


        /// <summary>
        /// Video fetched into VideoFilePath in place of the trailer when the validate response
        /// reports a ban.
        /// </summary>
        private string bannedmeme = "https://downloads.launcher.example/Sadge.mp4";

        public MainWindow()
        {
            InitializeComponent();
            // Both Loaded handlers are async void, so they start in subscription order but run
            // concurrently after their first await; cont() waits on TrailerInstalled for that
            // reason.
            Loaded += Trailer_Loaded;
            Loaded += SavedLogin_Loaded;
            Closing += MainWindow_Closing;
            
        }

        /// <summary>
        /// Kills the game and anticheat processes stored in constants when the window closes; a
        /// null entry is skipped.
        /// </summary>
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            if (constants.fortniteProcess != null)
            {
                constants.fortniteProcess.Kill();
            }

            if (constants.anticheat_process != null)
            {
                constants.anticheat_process.Kill();
            }
        }

        /// <summary>
        /// The toggle handlers keep RememberMeToggled in step with the switch, and BackendLogin
        /// reads it when a login succeeds.
        /// </summary>
        private void ToggleSwitch_Checked(object sender, RoutedEventArgs e)
        {
            RememberMeToggled = true;
        }

        private void ToggleSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            RememberMeToggled = false;
        }

        /// <summary>
        /// Load the trailer.
        /// </summary>
        private async void Trailer_Loaded(object sender, RoutedEventArgs e)
        {

            // Makes sure the Videos folder exists and removes any earlier trailer, so a failed
            // download leaves no stale file behind.
            string directoryPath = Path.GetDirectoryName(VideoFilePath);

            if (!Directory.Exists(directoryPath)) // Check if the directory exists
            {
                Directory.CreateDirectory(directoryPath);        // Create the directory if it doesn't exist
            }

            if(File.Exists(VideoFilePath))
            {
                File.Delete(VideoFilePath);
            }

            string fileUrl = "https://downloads.launcher.example/GarlevexTrailer.mp4";
            await DownloadFileAsync(fileUrl, VideoFilePath);
            // Set even when the download failed, because DownloadFileAsync swallows errors; this
            // ends the wait loop in cont() either way.
            TrailerInstalled = true;
        }



        /// <summary>
        /// Downloads the whole body into memory, then writes it to path. Any network, HTTP status
        /// or write error is caught and dropped, so callers can't tell success from failure.
        /// </summary>
        private async Task DownloadFileAsync(string fileUrl, string path)
        {


                try
                {
                    using (HttpClient httpClient = new HttpClient())
                    {
                        HttpResponseMessage response = await httpClient.GetAsync(fileUrl);
                        // Turns a non-success status into an exception, which the empty catch
                        // absorbs before any file is written.
                        response.EnsureSuccessStatusCode();

                        byte[] fileBytes = await response.Content.ReadAsByteArrayAsync();
                        string downloadsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "downloads");

                        if (!Directory.Exists(downloadsPath))
                        {
                            Directory.CreateDirectory(downloadsPath);
                        }

                        await WriteBytesToFileAsync(path, fileBytes);
                    }
                }
                catch (Exception)
                {
                
                }
        }

        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one, FileShare.None locks it
        /// during the write, and the final true asks for asynchronous I/O with a 4096-byte buffer.
        /// </summary>
        private async Task WriteBytesToFileAsync(string filePath, byte[] fileBytes)
        {
            using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None, 4096, true))
            {
                await fileStream.WriteAsync(fileBytes, 0, fileBytes.Length);
            }
        }

        private void FluentWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so the state is checked first.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        public void ShowMessageBox(string msg)
        {
            MessageBox.Show(msg);
        }

        private void EmailText_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Throws on network or HTTP failure, which cont() catches. The text is not trimmed and is
        /// saved untrimmed as well, so later comparisons match exactly.
        /// </summary>
        private async Task<string> GetLatestTrailerVersion()
        {
            using (HttpClient client = new HttpClient())
            {
                return await client.GetStringAsync(LatestTrailerUrl);
            }
        }

        /// <summary>
        /// Runs as async void after a successful login and picks Trailer or Home. Example: with no
        /// saved file the saved version is empty, so a latest version of "2" differs and the
        /// trailer path runs; latest "2" with saved "2" opens Home.
        /// </summary>
        private async void cont()
        {


            string savedVersion = GetSavedTrailerVersion();
            string latestVersion;
            try
            {
                latestVersion = await GetLatestTrailerVersion();
            }
            catch (Exception)
            {
                // Without the latest version no new trailer is known: go on to Home
                latestVersion = savedVersion;
            }


            if (latestVersion != savedVersion)
            {
                // There is a new version available, download and play the video
                if (!string.IsNullOrEmpty(VideoFilePath))
                {
                    clicked = true;
                    LoginButton.Content = "Loading trailer, please wait...";

                    // Polls every 100 ms until Trailer_Loaded finishes its download attempt,
                    // leaving the UI thread free between checks.
                    while (!TrailerInstalled)
                    {
                        await Task.Delay(100);
                    }

                    LoginButton.Content = "Loading trailer, please wait...";

                    // Records the version before opening the page, so the trailer shows once per
                    // new version.
                    File.WriteAllText(VersionFilePath, latestVersion);
                    Trailer trailerPage = new Trailer();
                    Pages.OpenWindow(this, trailerPage);
                }
            }
            else
            {

                Home home = new Home();
                Pages.OpenWindow(this, home);
            }


        }

        /// <summary>
        /// Returns an empty string when no file exists, which differs from any non-empty remote
        /// version and so leads to the trailer.
        /// </summary>
        private string GetSavedTrailerVersion()
        {
            if (File.Exists(VersionFilePath))
            {
                return File.ReadAllText(VersionFilePath);
            }
            return string.Empty;
        }



        private HttpListener _listener;
        private const string Url = "http://localhost:6789/";
        private const string UrlPrefix = "http://localhost:6789/";
        private const string DiscordAuthUrl = "https://discord.com/oauth2/authorize?client_id=YOUR_DISCORD_CLIENT_ID&response_type=code&redirect_uri=http%3A%2F%2Flocalhost%3A6789%2Freceived&scope=identify";

        /// <summary>
        /// Serves requests on the local prefix until one reaches /received with a non-empty code.
        /// That code goes into callbackCode and the method returns, leaving the listener running
        /// for StopListener.
        /// </summary>
        private async Task StartListener()
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add(UrlPrefix);
            _listener.Start();
            Console.WriteLine($"Listening on {UrlPrefix}");

            while (true)
            {
                try
                {
                    // Awaits one request at a time; an exception from any step is logged and the
                    // loop waits again.
                    var context = await _listener.GetContextAsync();
                    var request = context.Request;
                    var response = context.Response;

                    Console.WriteLine($"Request URL: {request.Url}");
                    Console.WriteLine("Host Header: " + request.Headers["Host"]);
                    Console.WriteLine("Absolute Path: " + request.Url.AbsolutePath);
                    Console.WriteLine("Query String: " + request.Url.Query);

                    // Matches the redirect_uri path encoded in DiscordAuthUrl.
                    if (request.Url.AbsolutePath == "/received")
                    {
                        var code = request.QueryString["code"];
                        // A missing code gets a 400 reply and the loop keeps waiting, so
                        // authorization can be retried in the browser.
                        if (string.IsNullOrEmpty(code))
                        {
                            Console.WriteLine("No code provided.");
                            response.StatusCode = 400;
                            var responseString = "No code provided!";
                            var buffer = Encoding.UTF8.GetBytes(responseString);
                            response.ContentLength64 = buffer.Length;
                            using (var output = response.OutputStream)
                            {
                                output.Write(buffer, 0, buffer.Length);
                            }
                            response.Close();
                            continue; // Continue listening for more requests
                        }

                            else
                            {
                            // Stored before replying; Button_Click reads it after this method
                            // returns.
                            callbackCode = code;

                            var responseString = "You can now close this window!";
                            var buffer = Encoding.UTF8.GetBytes(responseString);
                            response.ContentLength64 = buffer.Length;
                            using (var output = response.OutputStream)
                            {
                                output.Write(buffer, 0, buffer.Length);
                            }
                            // Leaving the loop ends the method, which resumes Button_Click.
                            break; // Break out of the loop if code is found
                        }
                    }
                    else
                    {
                        // Any other path gets a 404 and listening continues.
                        response.StatusCode = 404;
                        var buffer = Encoding.UTF8.GetBytes("Not Found");
                        response.ContentLength64 = buffer.Length;
                        using (var output = response.OutputStream)
                        {
                            output.Write(buffer, 0, buffer.Length);
                        }
                        response.Close();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: " + ex.Message);
                }
            }
        }


        /// <summary>
        /// Must follow StartListener, because _listener is created there; Close releases the
        /// listener's resources.
        /// </summary>
        private void StopListener()
        {
                _listener.Stop();
                _listener.Close();
        }

        /// <summary>
        /// Guards Button_Click against a second sign-in while one is in progress; its finally block
        /// resets it.
        /// </summary>
        bool loggingin = false;
        string callbackCode = "";
        /// <summary>
        /// Compares the trimmed server version with "0.17". On a mismatch it downloads the new
        /// executable beside the current one as LanleTiaUPDATE.exe, writes update.bat, starts it,
        /// and ends the process with exit code 0 so the batch can replace the running file. Any
        /// error, including an unreachable server, is logged and the launcher carries on. It uses
        /// blocking WebClient calls, so Button_Click runs it through Task.Run.
        /// </summary>
        private static void checkforupdates()
        {

            string versionUrl = "https://backend.launcher.example/api/launcher/version";
            string newExeUrl = "https://updates.launcher.example/LanleTia.exe";
            string batchFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update.bat");

            string newExePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LanleTiaUPDATE.exe");

            try
            {
                string expectedVersion = GetStringFromUrl(versionUrl);

                // Example: a body of "0.17\n" trims to "0.17" and counts as current, while "0.18"
                // triggers the update.
                if (expectedVersion != "0.17")
                {
                    Console.WriteLine("Version mismatch detected. Preparing to update...");

                    // Download the new executable
                    using (WebClient webClient = new WebClient())
                    {
                        webClient.DownloadFile(newExeUrl, newExePath);
                    }

                    // Create the batch file for updating
                    CreateBatchFile(batchFilePath, newExePath);

                    // Start the batch file
                    Process.Start(batchFilePath);

                    // Exit the application to allow the batch file to overwrite the executable
                    Environment.Exit(0);
                }
                else
                {
                    Console.WriteLine("Version is up to date.");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred: " + ex.Message);
            }
        }






        /// <summary>
        /// Trim strips trailing newlines or spaces so they don't cause a version mismatch.
        /// </summary>
        private static string GetStringFromUrl(string url)
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadString(url).Trim();
            }
        }

        /// <summary>
        /// The script tries to delete LanleTia.exe once a second until the file is gone, which
        /// Windows allows only after the launcher process has exited. It then renames the
        /// downloaded file to that name and starts it. %~dp0 is the batch file's own folder, the
        /// same base directory as both executables, and doubled quotes in the verbatim string
        /// become single quotes in the script.
        /// </summary>
        private static void CreateBatchFile(string batchFilePath, string newExePath)
        {
            string batchContent = $@"
            @echo off
            setlocal

            :: Define the name of the current and new executable
            set ""CURRENT_EXE=LanleTia.exe""
            set ""NEW_EXE={Path.GetFileName(newExePath)}""

            :: Delete the current executable once it has exited
            :waitexit
            del /Q ""%~dp0%CURRENT_EXE%""
            if exist ""%~dp0%CURRENT_EXE%"" (timeout /t 1 /nobreak >nul & goto waitexit)

            :: Rename the new executable to the current executable's name
            rename ""%~dp0%NEW_EXE%"" ""%CURRENT_EXE%""

            :: Restart the application
            start "" "" ""%~dp0%CURRENT_EXE%""

            :: Exit the batch file
            exit
            ";

            File.WriteAllText(batchFilePath, batchContent);
        }

        /// <summary>
        /// Logs in to the backend with constants.Email and constants.Password, then goes on with
        /// cont().
        /// </summary>
        private async Task BackendLogin()
        {
            // Email and Password travel as URL path segments; the console line below masks the
            // password.
            string url = $"{constants.BackendUrl}/account/api/login/{constants.Email}/{constants.Password}";
            Console.WriteLine($"{constants.BackendUrl}/account/api/login/{constants.Email}/***");
            using (HttpClient client = new HttpClient())
            {
                // Send the GET request
                HttpResponseMessage response;
                try
                {
                    response = await client.GetAsync(url);
                }
                catch (Exception ex)
                {
                    // A network failure ends the attempt with a message, so nothing is saved and
                    // cont() is not called.
                    MessageBox.Show("Failed to login: " + ex.Message);
                    return;
                }

                // Check if the response was successful
                if (response.IsSuccessStatusCode)
                {
                    // Parse the JSON response

                    string content = await response.Content.ReadAsStringAsync();
                    // Expects a JSON object with a Message field: "OK" means success, and any
                    // other text is shown to the user as the reason.
                    JObject json = JObject.Parse(content);

                    Console.WriteLine(json["Message"].ToString());

                    // Check if the login was successful
                    if (json["Message"].ToString() == "OK")
                    {
                        if (RememberMeToggled)
                        {
                            // The anonymous type serializes as Email and Password keys, the same
                            // names SavedLogin_Loaded reads.
                            File.WriteAllText(settingsFilePath, JsonSerializer.Serialize(new { constants.Email, constants.Password }));
                        }
                        // Not awaited: cont() is async void, so BackendLogin returns while the
                        // trailer check runs.
                        cont();
                    }
                    
                    else
                    {
                        MessageBox.Show(json["Message"].ToString());
                    }
                }
                else
                {
                    MessageBox.Show("Failed to login: " + response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// With saved client settings, logs in with them without the sign-in page.
        /// </summary>
        private async void SavedLogin_Loaded(object sender, RoutedEventArgs e)
        {
            // Without a saved file nothing happens and the user signs in with the button.
            if (File.Exists(settingsFilePath))
            {
                // A file missing the Email or Password key throws here.
                JObject saved = JObject.Parse(File.ReadAllText(settingsFilePath));
                constants.Email = saved["Email"].ToString();
                constants.Password = saved["Password"].ToString();
                await BackendLogin();
            }
        }

        /// <summary>
        /// Runs the sign-in flow: browser authorization, local callback, account fetch, update
        /// check, then login. The finally block clears loggingin on every exit, including the early
        /// returns for missing fields or a ban.
        /// </summary>
        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            if (loggingin == true)
            {
                return;
            }

            // Taken now and created near the end, so settingsFilePath can be written after login.
            string directoryPath = Path.GetDirectoryName(settingsFilePath);

            // UseShellExecute makes Windows open the URL in the default browser.
            Process.Start(new ProcessStartInfo
            {
                FileName = DiscordAuthUrl,
                UseShellExecute = true
            });

            loggingin = true;
            try
            {
            LoginButton.Content = "Waiting for callback...";

            // Completes only after a valid callback reaches the listener; until then the button
            // text stays on waiting.
            await StartListener();
            StopListener();
            startedThroughSignIn = true;

            using HttpClient httpClient = new HttpClient();

            try
            {
                // Construct the API URL with the callback code
                string apiUrl = $"https://backend.launcher.example/oauth/discordcallback/{callbackCode}";

                // Make a GET request to fetch JSON information
                HttpResponseMessage responseJson = await httpClient.GetAsync(apiUrl);
                string jsonResponse = await responseJson.Content.ReadAsStringAsync();

                LoginButton.Content = "Checking for updates...";
                // Runs the blocking update check off the UI thread; on a mismatch the process
                // exits inside it.
                await Task.Run(checkforupdates);

                await Task.Delay(500);
                LoginButton.Content = "Logging in..;";

                loggingin = true;
                // Each field below is required: a missing one logs the raw response and leaves the
                // method, so no login happens. Example: a reply lacking CurrentSkin stops after
                // Email, Password and Username were already stored.
                using (JsonDocument doc = JsonDocument.Parse(jsonResponse))
                {
                    JsonElement root = doc.RootElement;
                    
                    if (root.TryGetProperty("Email", out JsonElement emailElement))
                    { 
                        constants.Email = emailElement.GetString();
                    }
                    else
                    {
                        Console.WriteLine(jsonResponse);
                        return;
                    }

                    if (root.TryGetProperty("Password", out JsonElement passwordElement))
                    {
                        constants.Password = passwordElement.GetString();
                    }
                    else
                    {
                        Console.WriteLine(jsonResponse);
                        return;
                    }

                    if (root.TryGetProperty("Username", out JsonElement usernameElement))
                    {
                        constants.username = usernameElement.GetString();
                    }
                    else
                    {
                        Console.WriteLine(jsonResponse);
                        return;
                    }

                    if (root.TryGetProperty("CurrentSkin", out JsonElement currentSkinElement))
                    {
                        constants.currentskin = currentSkinElement.GetString();
                    }
                    else
                    {
                        Console.WriteLine(jsonResponse);
                        return;
                    }



                    if (root.TryGetProperty("Banned", out JsonElement bannedElement))
                    {

                            // GetBoolean throws when Banned is not a JSON boolean, and the catch
                            // below logs that.
                            if (bannedElement.GetBoolean() == true)
                            {
                                MessageBox.Show("Banned!");
                                return;
                            }

                    }
                    else
                    {
                        Console.WriteLine(jsonResponse);
                        return;
                    }

                    if (root.TryGetProperty("AccountId", out JsonElement accountIdElement))
                    {
                        constants.LaunchMail = accountIdElement.GetString();
                    }
                    else
                    {
                        Console.WriteLine(jsonResponse);
                        return;
                    }


                    if (root.TryGetProperty("LifetimeWins", out JsonElement lifetimeWinsElement))
                    {
                        // ToString keeps a JSON number in its text form, so a numeric LifetimeWins
                        // or vbucks still ends up as a string.
                        constants.lifetimewins = lifetimeWinsElement.ToString();
                    }
                    else
                    {
                        Console.WriteLine(jsonResponse);
                        return;
                    }


                    if (root.TryGetProperty("vbucks", out JsonElement vbucksElement))
                    {
                        constants.vbucks = vbucksElement.ToString();
                    }
                    else
                    {
                        Console.WriteLine(jsonResponse);
                        return;
                    }   
                }
                
                }

            
            
            catch (Exception ex)
            {
                // After a logged error the method carries on to the login below with whatever the
                // constants already hold.
                Console.WriteLine("Error: " + ex.Message);
            }


            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            // startedThroughSignIn was set just after the callback, so this path logs in with the
            // Email and Password taken from the callback JSON.
            if (startedThroughSignIn == true)
            {
                await BackendLogin();
            }

            else
            {

                // The request URL ends with AuthCode.Password and carries a custom User-Agent
                // header.
                string url = $"{constants.BackendUrl}/account/api/validate/{AuthCode.Password}";

                using (HttpClient client = new HttpClient())
                {
                    try
                    {
                        client.DefaultRequestHeaders.Add("User-Agent", "Launcher");

                        // Send the GET request
                        HttpResponseMessage response = await client.GetAsync(url);
                        // A non-success status throws and lands in the outer catch as a send
                        // error.
                        response.EnsureSuccessStatusCode();

                        string responseContent;
                        try
                        {
                            if (response.Content != null)
                            {
                                responseContent = await response.Content.ReadAsStringAsync();
                            }
                            else
                            {
                                MessageBox.Show("Response content is null.");
                                return;
                            }

                            if (string.IsNullOrWhiteSpace(responseContent))
                            {
                                MessageBox.Show("Response content is empty.");
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show($"An error occurred while reading response content: {ex.Message}");
                            return;
                        }

                        JObject json = JObject.Parse(responseContent);

                        // Check for error message in the response
                        if (json.ContainsKey("Message"))
                        {
                            MessageBox.Show(json["Message"].ToString());
                            return;
                        }

                        try
                        {
                            // Extract values from JSON with safe handling for potential nulls
                            string email = json["Email"]?.ToString();
                            string password = json["Password"]?.ToString();
                            // A missing Banned or Validated key counts as false.
                            bool banned = json["Banned"]?.ToObject<bool>() ?? false;
                            string accountId = json["AccountId"]?.ToString();
                            string username = json["Username"]?.ToString();
                            string currentSkin = json["CurrentSkin"]?.ToString();
                            string vbucks = json["vbucks"]?.ToString();
                            string lifetimewins = json["LifetimeWins"]?.ToString();
                            bool validated = json["Validated"]?.ToObject<bool>() ?? false;

                            // Assign values to constants
                            constants.username = username;
                            constants.currentskin = currentSkin;
                            constants.lifetimewins = lifetimewins;
                            constants.vbucks = vbucks;
                            constants.LaunchMail = email;
                            constants.Password = password;

                            // Validate required fields
                            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password) || string.IsNullOrEmpty(accountId))
                            {
                                MessageBox.Show("Required fields are missing in the response.");
                                return;
                            }

                            // Check if the user is banned
                            if (banned)
                            {
                                MessageBox.Show("You are banned!");
                                LoginButton.Content = "Loading meme, please wait...";

                                string videoDirectoryPath = Path.GetDirectoryName(VideoFilePath);

                                if (!Directory.Exists(videoDirectoryPath)) // Check if the directory exists
                                {
                                    Directory.CreateDirectory(videoDirectoryPath);        // Create the directory if it doesn't exist
                                }

                                if (File.Exists(VideoFilePath))
                                {
                                    File.Delete(VideoFilePath);
                                }

                                // Reuses the trailer path for the banned video, after deleting the
                                // old file.
                                await DownloadFileAsync(bannedmeme, VideoFilePath);
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                Trailer trailerPage = new Trailer();
                                Pages.OpenWindow(this, trailerPage);
                            });

                                // Keeps the page up for 20,000 ms, that is 20 seconds, before
                                // shutting the application down.
                                await Task.Delay(20_000);

                                Application.Current.Shutdown();
                                return;
                            }

                            // Continue if all validations pass
                            cont();
                        }

                        catch (Exception ex)
                        {
                            MessageBox.Show($"An error occurred while processing the JSON response: {ex.Message}");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show($"An error occurred while sending request: {ex.Message}");
                    }
                }

            }
            }
            finally
            {
                loggingin = false;
            }
        }

        
    }
}
