/*
 * Runs an interactive console menu that posts text or embed messages to webhook URLs and keeps a
 * per-user list of named links. Main first removes the window's sizing border and centres it, then
 * loops: it clears the screen, draws Banner and Menu, reads one key and dispatches to
 * webhookMessage, SendEmbed, displaySavedWebhooks or the inline saved-link flow until '5' is
 * pressed. The flows share links only through the text file from GetSaveFilePath: saveWebhook
 * appends name|link lines and loadWebhooks rebuilds a dictionary from that file on every call.
 * Each send builds its JSON body as text, creates an HttpClient and POSTs the body to the URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.IO;
using System.Threading.Tasks;

namespace dradaTec
{
    /// <summary>
    /// All members are static and there are no fields, so the only state carried between menu
    /// rounds is the console window itself and the save file on disk.
    /// </summary>
    class Program
    {
        #region Encapsulated Methods
        /// <summary>
        /// Sequential layout keeps the four ints in the declared order, Left, Top, Right, Bottom,
        /// so the struct can be filled by GetWindowRect through the out parameter.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Each window helper starts from this handle, so they all act on the window hosting this
        /// process's console.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true)]
        private static extern IntPtr GetConsoleWindow();

        /// <summary>
        /// Reads the style bits at GWL_STYLE, so MakeConsoleNonResizable can change one bit and
        /// write the rest back unchanged.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        /// <summary>
        /// The uFlags bits decide which of X, Y, cx and cy are used, so callers can pass zeros for
        /// the values they mark as ignored.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int nIndex);

        private const int GWL_STYLE = -16;
        /// <summary>
        /// The window's sizing border comes from this style bit, and clearing it is what stops the
        /// user from dragging the edges.
        /// </summary>
        private const int WS_SIZEBOX = 0x00040000; 
        private const int SWP_NOMOVE = 0x0002;
        private const int SWP_NOSIZE = 0x0001;
        private const int SWP_NOZORDER = 0x0004;
        private const int SWP_FRAMECHANGED = 0x0020;
        /// <summary>
        /// Case '4' adds this many pixels to the window width before listing links and subtracts it
        /// again afterwards, so the two calls must stay paired.
        /// </summary>
        public const int DefaultWidthChange = 300; 
        private const int SM_CXSCREEN = 0;
        private const int SM_CYSCREEN = 1;

        /// <summary>
        /// Reads the current style, clears only the sizing bit and writes the style back, so all
        /// other style bits are kept.
        /// </summary>
        public static void MakeConsoleNonResizable()
        {
            IntPtr consoleHandle = GetConsoleWindow();
            int windowStyle = GetWindowLong(consoleHandle, GWL_STYLE);

            // ~WS_SIZEBOX has every bit set except the sizing bit, so the AND clears that one bit
            // and leaves the rest of the style as it was.
            windowStyle &= ~WS_SIZEBOX;

            SetWindowLong(consoleHandle, GWL_STYLE, windowStyle);

            // SWP_FRAMECHANGED makes the window redraw its frame under the new style; NOMOVE,
            // NOSIZE and NOZORDER make it ignore the zero position and size.
            SetWindowPos(consoleHandle, IntPtr.Zero, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOZORDER | SWP_FRAMECHANGED);
        }

        /// <summary>
        /// Moves the window so its outer rectangle sits in the middle of the primary screen and
        /// keeps its size; nothing happens if the window rectangle can't be read.
        /// </summary>
        public static void CenterConsoleWindow()
        {
            IntPtr consoleHandle = GetConsoleWindow();

            int screenWidth = GetSystemMetrics(SM_CXSCREEN);
            int screenHeight = GetSystemMetrics(SM_CYSCREEN);

            RECT consoleRect;
            if (GetWindowRect(consoleHandle, out consoleRect))
            {
                int consoleWidth = consoleRect.Right - consoleRect.Left;
                int consoleHeight = consoleRect.Bottom - consoleRect.Top;

                // With a 1920x1080 screen and a 1000x600 window, x = (1920-1000)/2 = 460 and y =
                // (1080-600)/2 = 240; a window larger than the screen gets a negative coordinate.
                int x = (screenWidth - consoleWidth) / 2;
                int y = (screenHeight - consoleHeight) / 2;

                SetWindowPos(consoleHandle, IntPtr.Zero, x, y, 0, 0, SWP_NOSIZE | SWP_NOZORDER);
            }
        }

        /// <summary>
        /// Grows or shrinks the window width by widthChange pixels and keeps its height and
        /// top-left corner; a negative value narrows it.
        /// </summary>
        public static void AdjustConsoleWidth(int widthChange)
        {
            IntPtr consoleHandle = GetConsoleWindow();
            RECT consoleRect;

            if (GetWindowRect(consoleHandle, out consoleRect))
            {
                int consoleWidth = consoleRect.Right - consoleRect.Left;
                int consoleHeight = consoleRect.Bottom - consoleRect.Top;

                // A 1000-pixel-wide window and widthChange 300 give 1300; the later call with -300
                // brings it back to 1000.
                int newWidth = consoleWidth + widthChange;

                SetWindowPos(consoleHandle, IntPtr.Zero, 0, 0, newWidth, consoleHeight, SWP_NOMOVE | SWP_NOZORDER);
            }
        }
        #endregion
        /// <summary>
        /// Each round redraws the screen and waits for one key, and the loop ends only through the
        /// return in case '5'.
        /// </summary>
        static async Task Main(string[] args)
        {
            MakeConsoleNonResizable();
            CenterConsoleWindow();
            Console.Title = "Webhook Tool - by toolmaker";
            
            do
            {
                Console.Clear();
                Banner();
                Menu();
                
                // ReadKey echoes the key on the prompt line, and the WriteLine after it moves
                // output below the prompt.
                ConsoleKeyInfo input = Console.ReadKey();
                char option = input.KeyChar;
                Console.WriteLine(); 

                switch (option)
                {
                    // Case '1' does not pause here, because webhookMessage pauses on its own
                    // failure path and ends with the save prompt on success.
                    case '1':
                        await webhookMessage();
                        break;
                    case '2':
                        await SendEmbed();
                    Console.WriteLine("\nPress any key to return to the menu...");
                    Console.ReadKey();
                        break;
                    case '3':
                        Console.Clear();
                        displaySavedWebhooks();
                    Console.WriteLine("\nPress any key to return to the menu...");
                    Console.ReadKey();
                        break;
                    case '4':
                        Console.Clear();
                        // The list is loaded here and is also reloaded inside
                        // displaySavedWebhooks, and both read the same file, so the numbers shown
                        // match this dictionary.
                        var webhooks = loadWebhooks();
                    if (webhooks.Count > 0)
                    {
                        // The window is widened only when there is something to list; both inner
                        // branches below undo it, and the empty-list branch never widens it.
                        AdjustConsoleWidth(DefaultWidthChange);
                        displaySavedWebhooks();
                        Console.ResetColor();
                        Console.ForegroundColor = ConsoleColor.Blue;
                        Console.Write("\nType the number of the webhook you want to use: ");
                        Console.ForegroundColor = ConsoleColor.DarkCyan;
                        Console.ResetColor();
                        Console.ForegroundColor = ConsoleColor.Blue;

                        // Accepts only whole numbers from 1 to Count, so "0", "abc", an empty line
                        // or Count+1 all go to the error branch.
                        if (int.TryParse(Console.ReadLine(), out int selectedIndex) && selectedIndex > 0 && selectedIndex <= webhooks.Count)
                        {
                            // The list shows IDs starting at 1, so ID 3 becomes position 2 in the
                            // dictionary's enumeration, the same order displaySavedWebhooks
                            // numbered them in.
                            var selectedWebhook = webhooks.ElementAt(selectedIndex - 1).Value;

                            Console.ForegroundColor = ConsoleColor.DarkCyan;
                            Console.Write("Type the message: ");
                            Console.ResetColor();
                            Console.ForegroundColor = ConsoleColor.Blue;
                            var message = Console.ReadLine();

                            // Create the JSON payload
                            string json = "{\"content\":" + JsonSerializer.Serialize(message) + "}";

                            // Send POST request to the Discord webhook URL using a single HttpClient instance
                            try
                            {
                                using (HttpClient client = new HttpClient())
                                {
                                    HttpContent content = new StringContent(json, Encoding.UTF8, "application/json");
                                    // Both an invalid URL and an error status (through
                                    // EnsureSuccessStatusCode) go to the same catch and print the
                                    // same notice.
                                    HttpResponseMessage response = await client.PostAsync(selectedWebhook, content);
                                    response.EnsureSuccessStatusCode();
                                }

                                Console.WriteLine("Message sent succesfuly.");
                            }
                            catch (Exception)
                            {
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.Write("[!] ");
                                Console.ResetColor();
                                Console.ForegroundColor = ConsoleColor.Blue;
                                Console.WriteLine("Please, make sure the link is correct or the webhook is set up on discord.");
                            }
                            // Runs after both success and the caught failure, restoring the width
                            // added before the list was shown.
                            AdjustConsoleWidth(-DefaultWidthChange);
                        }
                        else
                        {
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.Write("[!] ");
                            Console.ResetColor();
                            Console.ForegroundColor = ConsoleColor.Blue;
                            Console.WriteLine("Wrong option, please, try again.");
                            AdjustConsoleWidth(-DefaultWidthChange);

                        }
                    }
                    else
                    {
                        // The window was never widened on this path, so there is no width to
                        // restore.
                        Console.ForegroundColor= ConsoleColor.Red;
                        Console.Write("[!] ");
                        Console.ResetColor();
                        Console.ForegroundColor=ConsoleColor.Blue;
                        Console.WriteLine("There are no saved webhooks.");

                    }
                    Console.WriteLine("\nPress any key to return to the menu...");
                    Console.ReadKey();
                    break;

                    // Returning from Main exits the loop and ends the program without a further
                    // key press.
                    case '5':
                        return;
                    // Any other key, digits outside 1 to 5 included, shows the notice and waits
                    // for a key before the menu is redrawn.
                    default:
                        Console.ForegroundColor= ConsoleColor.Red;
                        Console.Write("[!] ");
                        Console.ResetColor();
                        Console.ForegroundColor=ConsoleColor.Blue;
                        Console.WriteLine("Wrong option, please, try again.");
                        Console.ReadKey();
                        break;
                }
            } while (true);
        }

        #region Main Banner

        /// <summary>
        /// The art rows are written with Write and contain no line breaks, so each row starts on a
        /// new line only when the console wraps it there.
        /// </summary>
        public static void Banner()
        {
            Console.ForegroundColor = ConsoleColor.Cyan;
            Console.Write(" _____ ______   ________  ________   ________  ________  ________  ________ _________  ________  ________  ___          ");
            Console.ForegroundColor = ConsoleColor.Cyan;
            Console.Write(@"|\   _ \  _   \|\   __  \|\   ___  \|\   ____\|\   __  \|\   ___ \|\   ____\\___   ___\\   __  \|\   __  \|\  \         ");
            Console.ForegroundColor = ConsoleColor.DarkCyan;
            Console.Write(@"\ \  \\\__\ \  \ \  \|\  \ \  \\ \  \ \  \___|\ \  \|\  \ \  \_|\ \ \  \___\|___ \  \_\ \  \|\  \ \  \|\  \ \  \        ");
            Console.ForegroundColor = ConsoleColor.DarkCyan;
            Console.Write(@" \ \  \\|__| \  \ \   __  \ \  \\ \  \ \  \  __\ \  \\\  \ \  \ \\ \ \  \       \ \  \ \ \  \\\  \ \  \\\  \ \  \       ");
            Console.ForegroundColor = ConsoleColor.Blue;
            Console.Write(@"  \ \  \    \ \  \ \  \ \  \ \  \\ \  \ \  \|\  \ \  \\\  \ \  \_\\ \ \  \____   \ \  \ \ \  \\\  \ \  \\\  \ \  \____  ");
            Console.ForegroundColor = ConsoleColor.Blue;
            Console.Write(@"   \ \__\    \ \__\ \__\ \__\ \__\\ \__\ \_______\ \_______\ \_______\ \_______\  \ \__\ \ \_______\ \_______\ \_______\");
            Console.ForegroundColor = ConsoleColor.DarkBlue;
            Console.Write(@"    \|__|     \|__|\|__|\|__|\|__| \|__|\|_______|\|_______|\|_______|\|_______|   \|__|  \|_______|\|_______|\|_______|");
            Console.ForegroundColor = ConsoleColor.Blue;
            Console.WriteLine();
            Console.Write(@"                                                                                   discord tool - @toolmaker     ");
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine();
            Console.ResetColor();
        }

        #endregion

        #region Menu
        /// <summary>
        /// The colour is left as Blue at the end, so the key the user types at the "$&gt;" prompt
        /// echoes in blue.
        /// </summary>
        public static void Menu()
        {
            Console.WriteLine();
            Console.ResetColor();
            Console.ForegroundColor = ConsoleColor.Cyan;
            Console.WriteLine("[1]. Send Webhook Message");
            Console.ForegroundColor = ConsoleColor.DarkCyan;
            Console.WriteLine("[2]. Send Webhook EMBED Message");
            Console.ForegroundColor = ConsoleColor.Blue;
            Console.WriteLine("[3]. View Saved Webhooks");
            Console.ForegroundColor = ConsoleColor.DarkBlue;
            Console.WriteLine("[4]. Send Message Using Saved Webhook");
            Console.WriteLine("[5]. Exit");
            Console.WriteLine();
            Console.ForegroundColor = ConsoleColor.DarkCyan;
            Console.Write("$>");
            Console.ForegroundColor = ConsoleColor.Blue;
        }
        #endregion

        #region Webhook
        /// <summary>
        /// Posts a single "content" message. A link is offered for saving only after a post
        /// completes without an exception and with a success status.
        /// </summary>
        public static async Task webhookMessage()
        {
            Console.Clear();
            Console.Write("Webhook url: ");

            Console.ForegroundColor = ConsoleColor.DarkCyan;
            string webhookLink = Console.ReadLine();
            Console.ResetColor();
            Console.ForegroundColor = ConsoleColor.Blue;
            
            Console.Write("Message: ");
            Console.ForegroundColor = ConsoleColor.DarkCyan;
            Console.ForegroundColor = ConsoleColor.Blue;
            var message = Console.ReadLine();
            Console.ResetColor();

            // Create the JSON payload

            string json = "{\"content\":" + JsonSerializer.Serialize(message) + "}";

            // Send POST request to the Discord webhook URL using a single HttpClient instance
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    HttpContent content = new StringContent(json, Encoding.UTF8, "application/json");
                    // An unparsable URL makes PostAsync throw, and EnsureSuccessStatusCode throws
                    // on an error status, so both reach the catch below.
                    HttpResponseMessage response = await client.PostAsync(webhookLink, content);
                    response.EnsureSuccessStatusCode();
                }
            }
            catch (Exception) {
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine();
            Console.ForegroundColor = ConsoleColor.Red;
            Console.Write("[!] ");
            Console.ResetColor();
            Console.ForegroundColor = ConsoleColor.Blue;
            Console.WriteLine("Please, make sure the link is correct or the webhook is set up on discord.");
            Console.WriteLine("\nPress any key to return to the menu...");
            Console.ReadKey();
            // The early return skips the save prompt, so a link whose post failed is never offered
            // for saving.
            return;
            }
            
            Console.WriteLine("Message sent succesfuly");

            //saving webhook
            Console.Write("Do you want to save this webhook for its later use? (y/n): ");
            var answer = Console.ReadKey();
                // Only 'y' or 'Y' saves; any other key returns straight to the menu loop, which
                // clears the screen.
                if (answer.KeyChar == 'y' || answer.KeyChar == 'Y')
                {
                    Console.ResetColor();
                    Console.ForegroundColor = ConsoleColor.Blue;
                    Console.Write("\nPlease, type the name for the webhook: ");
                    Console.ForegroundColor = ConsoleColor.DarkCyan;
                    var webhookSaveName = Console.ReadLine();
                    Console.ForegroundColor = ConsoleColor.Blue;
                    // The name is not checked, so an empty name or one already in the file is
                    // appended as given.
                    saveWebhook(webhookSaveName, webhookLink);
                }
        }
        #endregion

        #region SAVE WEBHOOK
        /// <summary>
        /// Saving and loading both build the path here, so they always point at the same file in
        /// the user's application data folder.
        /// </summary>
        private static string GetSaveFilePath()
        {
            string appDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(appDataFolderPath, "webhookSaveFile.txt");
        }
        /// <summary>
        /// Appends one "name|link" line per call, creating the file if it does not exist; earlier
        /// lines are never rewritten or removed.
        /// </summary>
        public static void saveWebhook(string webhookSaveName, string webhookLink)
        {
            string filePath = GetSaveFilePath();
            using (StreamWriter writer = new StreamWriter(filePath, true))
            {
                // A name or link that contains '|' gives a line with more than two parts, and
                // loadWebhooks skips such lines.
                writer.WriteLine($"{webhookSaveName}|{webhookLink}");
            }
            Console.WriteLine("Webhook Saved Succesfuly");
        }

        /// <summary>
        /// Rebuilds the saved list from the file on every call and returns an empty dictionary when
        /// the file does not exist.
        /// </summary>
        public static Dictionary<string, string> loadWebhooks()
        {

            string filePath = GetSaveFilePath();
            Dictionary<string, string> webhooks = new Dictionary<string, string>();
            if (File.Exists(filePath))
            {
                // Leer el contenido del archivo
                string[] lines = File.ReadAllLines(filePath);

                // Procesar cada línea para extraer el nombre y el enlace
                foreach (var line in lines)
                {
                    if (string.IsNullOrWhiteSpace(line)) // Ignorar líneas vacías
                        continue;

                    string[] parts = line.Split('|');
                    // Lines that do not split into exactly two parts are skipped without notice.
                    // When a name appears on more than one line, the assignment below keeps the
                    // link from the last of those lines.
                    if (parts.Length == 2)
                    {
                        string nombre = parts[0];
                        string enlace = parts[1];

                        // Agregar al diccionario
                        webhooks[nombre] = enlace;
                    }
                }
            }
            return webhooks;
        }
        /// <summary>
        /// Prints the list as a table whose ID column starts at 1 and follows the dictionary's
        /// enumeration order; case '4' relies on that numbering to pick a link.
        /// </summary>
        public static void displaySavedWebhooks()
        {
            var webhooks = loadWebhooks();
            int i = 0;
            if (webhooks.Count > 0)
            {
                Console.ForegroundColor = ConsoleColor.White;
                // -5 and -20 pad the ID and NAME columns with spaces on the right; a name longer
                // than 20 characters is not cut and pushes its link to the right.
                Console.WriteLine($"{"ID",-5} {"NAME",-20} {"LINK"}");
                Console.ResetColor();

                foreach (var webhook in webhooks)
                {
                    i++;
                    Console.ForegroundColor = ConsoleColor.Cyan;
                    Console.WriteLine($"{i,-5} {webhook.Key,-20} {webhook.Value}");
                    Console.ResetColor();
                }
            }
            else
            {
                Console.ForegroundColor = ConsoleColor.Red;
                Console.Write("[!] ");
                Console.ResetColor();
                Console.ForegroundColor = ConsoleColor.Blue;
                Console.WriteLine("There are no saved webhooks.");
            }
        }
        #endregion

        #region Embed
        /// <summary>
        /// Reads eight lines of input, checks only the colour, and posts one embed with a title,
        /// description, colour, image and two inline fields. Fields marked with * are not checked
        /// for blanks, and empty answers are sent as empty JSON strings.
        /// </summary>
        public static async Task SendEmbed()
        {
            Console.Clear();

            Console.Write("*Webhook url: ");
            Console.ForegroundColor = ConsoleColor.DarkCyan;
            string webhookUrl = Console.ReadLine();
            Console.ResetColor();
            Console.ForegroundColor = ConsoleColor.Blue;
            Console.Write("*Title: ");
            Console.ForegroundColor = ConsoleColor.DarkCyan;
            string title = Console.ReadLine();
            Console.ForegroundColor = ConsoleColor.Blue;
            Console.Write("*Description: ");
            Console.ForegroundColor = ConsoleColor.DarkCyan;
            string description = Console.ReadLine();
            Console.ForegroundColor = ConsoleColor.Blue;
            Console.Write("Extra 1 Title: ");
            Console.ForegroundColor = ConsoleColor.DarkCyan;
            string campo1 = Console.ReadLine();
            Console.ForegroundColor = ConsoleColor.Blue;
            Console.Write("Extra 1 message: ");
            Console.ForegroundColor = ConsoleColor.DarkCyan;
            string campo1content = Console.ReadLine();
            Console.ForegroundColor = ConsoleColor.Blue;
            Console.Write("Extra 2 Title: ");
            Console.ForegroundColor = ConsoleColor.DarkCyan;
            string campo2 = Console.ReadLine();
            Console.ForegroundColor = ConsoleColor.Blue;
            Console.Write("Extra 2 message: ");
            Console.ForegroundColor = ConsoleColor.DarkCyan;
            string campo2content = Console.ReadLine();
            Console.ForegroundColor = ConsoleColor.Blue;
            Console.Write("Image URL: ");
            Console.ForegroundColor = ConsoleColor.DarkCyan;
            string imageUrl = Console.ReadLine();
            Console.ForegroundColor = ConsoleColor.Blue;
            Console.Write("*Color in Hex (Example: #fc0303): ");
            Console.ForegroundColor = ConsoleColor.DarkCyan;
            string colorHex = Console.ReadLine();

            // TrimStart removes every leading '#'. "#fc0303" becomes "fc0303", which parses to
            // 16515843, the decimal integer placed in "color". HexNumber accepts no "0x" prefix,
            // and text that is not hex is refused here before anything is sent.
            if (!int.TryParse(colorHex.TrimStart('#'), System.Globalization.NumberStyles.HexNumber, null, out int color))
            {
                // The method returns before any request is sent; Main still shows its "press any
                // key" pause afterwards.
                Console.WriteLine("Error al enviar el embed: color no válido.");
                return;
            }

            // Literal braces are doubled as {{ }} because this is an interpolated verbatim string.
            // Quotes are doubled as "" for the same reason. The user's text is inserted as JSON
            // strings, so quotes and backslashes in it are escaped.
            string jsonPayload = $@"
                {{
                    ""content"": """",
                    ""embeds"": [
                        {{
                            ""title"": {JsonSerializer.Serialize(title)},
                            ""description"": {JsonSerializer.Serialize(description)},
                            ""color"": {color},
                            ""image"": {{
                                ""url"": {JsonSerializer.Serialize(imageUrl)}
                            }},
                            ""fields"": [
                                {{
                                    ""name"": {JsonSerializer.Serialize(campo1)},
                                    ""value"": {JsonSerializer.Serialize(campo1content)},
                                    ""inline"": true
                                }},
                                {{
                                    ""name"": {JsonSerializer.Serialize(campo2)},
                                    ""value"": {JsonSerializer.Serialize(campo2content)},
                                    ""inline"": true
                                }}
                            ]
                        }}
                    ]
                }}";

            // The catch covers URLs PostAsync can't use and request failures, printing the
            // exception message; an HTTP error status does not throw here.
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    var content = new StringContent(jsonPayload, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await httpClient.PostAsync(webhookUrl, content);

                    // This path reports the HTTP status. The plain message paths take an error
                    // status as a failed post.
                    if (response.IsSuccessStatusCode)
                    {
                        Console.WriteLine("Embed enviado correctamente.");
                    }
                    else
                    {
                        Console.WriteLine($"Error al enviar el embed: {response.StatusCode}");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error al enviar el embed: {ex.Message}");
            }
        }
        #endregion
    }
}
