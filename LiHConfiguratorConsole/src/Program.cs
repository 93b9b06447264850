using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace LiH_Configurator_Console
{
    class Program
    {
        /// <summary>
        /// Directory of the running assembly, not the working directory; every source and target
        /// path is built from it.
        /// </summary>
        private static string StartupPath { get; } = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Only the value "ru" switches the texts to Russian; any other language code gets English.
        /// </summary>
        private static string Language { get; } = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        public static void Main(string[] arg)
        {
            var Window = GetConsoleWindow();
            // The value 5 is the Win32 SW_SHOW command, so the console window is made visible.
            ShowWindow(Window, 5);

            var x32Dir = Path.Combine(StartupPath, "configurator\\", "x32\\");
            var x64Dir = Path.Combine(StartupPath, "configurator\\", "x64\\");

            // Unicode output is needed for the Cyrillic texts and the arrow glyphs in the key hint
            // to print.
            Console.OutputEncoding = System.Text.Encoding.Unicode;
            Console.Title = "LiH-Configurator";

            WriteColored("* Developed and distributed by ", ConsoleColor.Gray);
            WriteColored("Brirera Ixrerex ", ConsoleColor.DarkYellow);
            WriteColored("aka ", ConsoleColor.Gray);
            WriteColored("calronor ", ConsoleColor.DarkYellow);
            WriteColored("from ", ConsoleColor.Gray);
            WriteColored("Brivevel Studio ", ConsoleColor.DarkYellow); 
            WriteColored("for the game \"", ConsoleColor.Gray); 
            WriteColored("Life is Hard", ConsoleColor.DarkYellow); 
            WriteColored("\".\n", ConsoleColor.Gray);

            Console.WriteLine();
            Console.WriteLine(Language != "ru" ? "Hello! This assistant will help you to set up the game.\n" +
                                                 "Please choose the game's default launch configuration.\n" +
                                                 "Note that your choice might affect the performance." :

                                                 "Привет! Этот ассистент поможет Вам настроить игру.\n" +
                                                 "Пожалуйста, выберите конфигурацию запуска игры по-умолчанию.\n" +
                                                 "Внимание! Ваш выбор может повлиять на производительность.");
            Console.WriteLine();
            // The order of these entries fixes the meaning of the returned index: 0 is 64-bit, 1
            // is 32-bit and 2 is quit. The arrays indexed on the following lines use the same
            // order, so x64Dir comes before x32Dir.
            var result = ReadChoice(new[] {"64-bit", "32-bit", Language != "ru" ? "Quit" : "Выход"});
            Console.WriteLine();

            if (result == 2)
            {
                Environment.Exit(0);
            }

            Console.WriteLine($"Switching to {new[] {"64-bit", "32-bit"}[result]} configuration.");

            // Deleting the old folders before copying means files that exist only in the
            // previously installed configuration do not stay behind.
            CleanupDirs();
            CopyFiles(new[] { x64Dir, x32Dir }[result]);

            // Contains is an exact, case-sensitive match against whole arguments, so only "/first"
            // itself skips the launch.
            if (arg.Contains("/first"))
                return;

            Console.WriteLine("Launching the game. Please, wait...");
            // Passing a URI to Process.Start hands it to the shell's registered protocol handler.
            Process.Start("steam://run/414080");
        }

        /// <summary>
        /// Draws the menu at the current cursor, marking the selected row with "&gt; ". Navigation
        /// keys move the mark, Enter confirms the marked row, and digit keys 1 to 3 pick a row
        /// directly. Returns a zero-based index; choices must not be empty, because First throws on
        /// an empty sequence.
        /// </summary>
        public static int ReadChoice(params string[] choices)
        {
            Console.WriteLine(Language != "ru" ? "Use ↑/←/W/A and ↓/→/S/D buttons to navigate or use numpad to make a selection.\n" :
                                                 "Используйте клавиши ↑/←/W/A и ↓/→/S/D для навигации или используйте клавиши цифр для выбора.\n");

            ConsoleKey op;

            // Row i of the menu is always drawn at top + i, so each redraw overwrites its row in
            // place.
            var left = Console.CursorLeft;
            var top = Console.CursorTop;


            // Width used to pad the marked row with spaces so it covers earlier text; for "Выход"
            // against the 6-character "64-bit", one space is added.
            var longest = choices.OrderByDescending(s => s.Length).First().Length;

            var idx = 0;

            var updated = false;

            WriteColored("> ", ConsoleColor.Yellow);
            Console.Write($"{idx + 1}. {choices[idx] + new string(' ', longest - choices[idx].ToCharArray().Length)}");

            for (var x = 1; x < choices.Length; x++)
            {
                Console.SetCursorPosition(left, top + x);
                Console.Write(($"  {x + 1}. {choices[x]}\n"));
            }

            do
            {
                // The moves are clamped to 0 through choices.Length - 1. Before idx changes, the
                // old row is redrawn without the mark.
                op = Console.ReadKey(true).Key;

                if (new[] {ConsoleKey.UpArrow, ConsoleKey.LeftArrow, ConsoleKey.W, ConsoleKey.A}.Contains(op) && (op != ConsoleKey.Enter))
                {
                    if (idx != 0)
                    {
                        Console.SetCursorPosition(left, top + idx);
                        Console.Write($"  {idx + 1}. {choices[idx]}  ");
                        idx--;
                        updated = true;
                    }
                }
                else if (new[] { ConsoleKey.DownArrow, ConsoleKey.RightArrow, ConsoleKey.S, ConsoleKey.D }.Contains(op) && (op != ConsoleKey.Enter))
                {
                    if (idx < (choices.Length - 1))
                    {
                        Console.SetCursorPosition(left, top + idx);
                        Console.Write($"  {idx + 1}. {choices[idx]}  ");
                        idx++;
                        updated = true;
                    }
                }

                if (updated)
                {
                    Console.SetCursorPosition(left, top + idx);
                    WriteColored("> ", ConsoleColor.Yellow);
                    Console.Write($"{idx + 1}. {choices[idx] + new string(' ', longest - choices[idx].ToCharArray().Length)}");
                }
            } while (!new[] {ConsoleKey.Enter, ConsoleKey.D1, ConsoleKey.NumPad1, ConsoleKey.D2, ConsoleKey.NumPad2, ConsoleKey.D3, ConsoleKey.NumPad3}.Contains(op));

            // After a digit key, the row under the mark is cleared and the digit decides the
            // result over any navigation; for example, pressing 2 gives idx 1.
            if (op != ConsoleKey.Enter)
            {
                Console.SetCursorPosition(left, top + idx);
                Console.Write(($"  {idx + 1}. {choices[idx]}  "));

                switch (op)
                {
                    case ConsoleKey.D1:
                    case ConsoleKey.NumPad1:
                        idx = 0;
                        break;
                    case ConsoleKey.D2:
                    case ConsoleKey.NumPad2:
                        idx = 1;
                        break;
                    case ConsoleKey.D3:
                    case ConsoleKey.NumPad3:
                        idx = 2;
                        break;
                }
            }

            // The confirmed row is repainted in dark gray with its mark so the final choice stays
            // visible.
            Console.ForegroundColor = ConsoleColor.DarkGray;
            Console.SetCursorPosition(left, top + idx);
            Console.Write($"> {idx + 1}. {choices[idx] + new string(' ', longest - choices[idx].ToCharArray().Length)}");

            Console.ForegroundColor = ConsoleColor.White;
            Console.SetCursorPosition(left, top + choices.Length - (idx));
            Console.WriteLine();

            return idx;
        }

        /// <summary>
        /// The previous foreground color is saved and restored, so later plain writes keep their
        /// color.
        /// </summary>
        public static void WriteColored(string text, ConsoleColor color)
        {
            var current = Console.ForegroundColor;
            Console.ForegroundColor = color;

            Console.Write(text);

            Console.ForegroundColor = current;
        }

        /// <summary>
        /// Copies every file under xDir, recursively, to the same relative path under StartupPath,
        /// overwriting existing files. The target path is made by replacing the xDir prefix of each
        /// full name with StartupPath plus a separator.
        /// </summary>
        public static void CopyFiles(string xDir)
        {
            // FullName spells xDir as the files' FullName does (Mono turns its backslashes into '/').
            xDir = new DirectoryInfo(xDir).FullName;
            var x64Files = new DirectoryInfo(xDir).GetFiles("*", SearchOption.AllDirectories);

            foreach (var FI in x64Files)
            {
                var dest = FI.FullName.Replace(xDir, StartupPath + "\\");

                // An existing target is deleted first; otherwise its parent directory is created
                // if missing, because File.Copy does not create directories.
                if (File.Exists(dest))
                {
                    File.Delete(FI.FullName.Replace(xDir, StartupPath + "\\"));
                } else if (!Directory.Exists(new FileInfo(dest).DirectoryName))
                {
                    Directory.CreateDirectory((new FileInfo(dest).DirectoryName));
                }

                File.Copy(FI.FullName, dest, true);
            }
        }

        private static void CleanupDirs()
        {
            // Where(Directory.Exists) skips folders that are absent, so a first run does not
            // throw. Delete with true removes each folder's whole subtree.
            var removeDirs = new[] {Path.Combine(StartupPath, "LifeIsHard_Data\\", "Plugins\\"), Path.Combine(StartupPath, "LifeIsHard_Data\\", "Mono\\")}.ToList().Where(Directory.Exists);

            foreach (var dir in removeDirs)
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
