/*
 * Holds process-wide state the launcher pages share through static members: account data filled in
 * by the login flows, the backend base address, and the game and anticheat processes that the main
 * window kills on close.
 */
using System.Diagnostics;
using System.Windows;

namespace LanleTia.Utilities
{
    public class constants
    {
        public constants()
        {
        }

        public static string Email { get; set; } = "";
        public static string LaunchMail { get; set; } = "";
        public static string Path { get; set; } = "";
        public static string username { get; set; } = "";
        public static string currentskin { get; set; } = "";

        public static string lifetimewins { get; set; } = "";
        public static string vbucks { get; set; } = "";

        public static bool PathSet { get; set; } = false;
        public static bool isDownloading { get; set; } = false;
        public static string Password { get; set; } = "";

        /// <summary>
        /// Stays null until other code starts the process; MainWindow_Closing checks for null
        /// before killing it.
        /// </summary>
        public static Process fortniteProcess { get; set; } = null;
        public static Process anticheat_process { get; set; } = null;

        public static string BackendUrl = "https://backend.launcher.example";

        public static string RedirectUrl = "https://downloads.launcher.example/Cobalt.dll";

    }
}
