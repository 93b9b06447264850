/*
 * Runs the configurator exe under Mono inside a terminal that script provides, in a fresh
 * temporary game folder holding x64 and x32 trees, and types keys into it. Each test then checks
 * the exit code, the captured output, the files left in the folder, and what the store stub on
 * PATH recorded in store.log. GameFolder builds the folder through Put, Run drives the process,
 * and Repo finds the solution root so the stub directory can go first on PATH. Each test makes its
 * own folder, so tests share only the copied binaries.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace LiH.Tests
{
    // Runs the configurator as a user does: its exe under Mono in a terminal (script(1) gives it one),
    // in a game folder made for the test, with keys typed in.
    public class ConfiguratorTests
    {
        /// <summary>
        /// The test output directory, which the configurator exe, its config and libwinstub.so are
        /// copied from.
        /// </summary>
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        [Fact]
        public void K1_ArrowsAndLettersMoveTheMarkerAndEnterConfirms()
        {
            var dir = GameFolder(true);
            // The keys are s, d, w, a, then ESC O B (a terminal's down-arrow sequence in
            // application cursor mode), then carriage return; the marker has to end on the 32-bit
            // choice.
            var r = Run(dir, new[] { "s", "d", "w", "a", "\x1bOB", "\r" }, "/first");
            Assert.Equal(0, r.code);
            Assert.Contains("Switching to 32-bit configuration.", r.output);
        }

        [Theory]
        [InlineData("1", "x64", "64-bit", true)]
        [InlineData("2", "x32", "32-bit", false)] // no old Plugins or Mono folder: nothing to delete
        public void K2_K3_SwitchReplacesPluginsAndMonoWithTheChosenTree(string key, string tree, string label, bool withOldDirs)
        {
            // In the x32 case the stale files never exist, so the two File.Exists checks pass
            // without a deletion taking place.
            var dir = GameFolder(withOldDirs);
            var r = Run(dir, new[] { key }, "/first");
            Assert.Equal(0, r.code);
            Assert.Contains($"Switching to {label} configuration.", r.output);
            Assert.False(File.Exists(Path.Combine(dir, "LifeIsHard_Data/Plugins/old/stale.dll")));
            Assert.False(File.Exists(Path.Combine(dir, "LifeIsHard_Data/Mono/stale.dll")));
            var src = Path.Combine(dir, "configurator", tree);
            foreach (var f in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
                Assert.Equal(File.ReadAllText(f), File.ReadAllText(dir + f.Substring(src.Length)));
            Assert.DoesNotContain("Launching", r.output);
            // An empty store result means no log was written: with /first nothing is launched.
            Assert.Equal("", r.store);
        }

        [Fact]
        public void K4_WithoutFirstTheGameIsLaunchedThroughTheStore()
        {
            var dir = GameFolder(true);
            var r = Run(dir, new[] { "\r" });
            Assert.Equal(0, r.code);
            Assert.Contains("Launching the game. Please, wait...", r.output);
            Assert.Equal("steam://run/414080\n", r.store);
            Assert.True(File.Exists(Path.Combine(dir, "LifeIsHard_Data/Plugins/x86_64/steam_api64.dll")));
        }

        [Fact]
        public void K5_QuitExitsWithNothingChanged()
        {
            var dir = GameFolder(true);
            var before = Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Length;
            // Key 3 quits. A store.log would also raise the file count, so an equal count shows
            // that nothing was launched.
            var r = Run(dir, new[] { "3" });
            Assert.Equal(0, r.code);
            Assert.True(File.Exists(Path.Combine(dir, "LifeIsHard_Data/Plugins/old/stale.dll")));
            Assert.False(Directory.Exists(Path.Combine(dir, "LifeIsHard_Data/Plugins/x86_64")));
            Assert.Equal(before, Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Length);
            Assert.Equal("", r.store);
        }

        static string Repo()
        {
            var d = new DirectoryInfo(Bin);
            while (!File.Exists(Path.Combine(d.FullName, "LiH.slnx"))) d = d.Parent;
            return d.FullName;
        }

        static string GameFolder(bool withOldDirs)
        {
            var dir = Path.Combine(Path.GetTempPath(), "lihcfg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (var f in new[] { "LiHConfiguratorConsole.exe", "LiHConfiguratorConsole.exe.config", "libwinstub.so" })
                File.Copy(Path.Combine(Bin, f), Path.Combine(dir, f));
            Put(dir, "configurator/x64/LifeIsHard_Data/Mono/etc/mono64.config", "m64");
            Put(dir, "configurator/x64/LifeIsHard_Data/Plugins/x86_64/steam_api64.dll", "p64");
            Put(dir, "configurator/x32/LifeIsHard_Data/Mono/mono32.dll", "m32");
            Put(dir, "configurator/x32/LifeIsHard_Data/Plugins/x86/steam_api.dll", "p32");
            if (withOldDirs)
            {
                Put(dir, "LifeIsHard_Data/Plugins/old/stale.dll", "old");
                Put(dir, "LifeIsHard_Data/Mono/stale.dll", "old");
            }
            return dir;
        }

        static void Put(string dir, string rel, string text)
        {
            var path = Path.Combine(dir, rel);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        // Types the keys one by one and returns the exit code, the output and what the store received.
        static (int code, string output, string store) Run(string dir, string[] keys, string args = "")
        {
            var log = Path.Combine(dir, "store.log");
            // stty fixes the terminal at 120 by 40. exec replaces the shell, so the exit code is
            // Mono's own; script's -e option passes that code on.
            var cmd = $"stty cols 120 rows 40; exec mono LiHConfiguratorConsole.exe {args}";
            var psi = new ProcessStartInfo("script", $"-qec \"{cmd}\" /dev/null")
            {
                WorkingDirectory = dir, UseShellExecute = false,
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            psi.EnvironmentVariables["PATH"] = Path.Combine(Repo(), "stubs/store") + ":" + Environment.GetEnvironmentVariable("PATH");
            // Makes Mono ignore case and separator differences in paths.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["STORE_STUB_LOG"] = log;
            using (var p = Process.Start(psi))
            {
                // Raw bytes: the program writes UTF-16 (its OutputEncoding) among the terminal's ASCII.
                var bytes = new MemoryStream();
                var output = p.StandardOutput.BaseStream.CopyToAsync(bytes);
                // The 1.5 s start delay and the 200 ms gap between keys let the program read each
                // key as its own input.
                System.Threading.Thread.Sleep(1500);
                foreach (var k in keys)
                {
                    p.StandardInput.Write(k);
                    p.StandardInput.Flush();
                    System.Threading.Thread.Sleep(200);
                }
                Assert.True(p.WaitForExit(30000), "the configurator did not end");
                p.StandardInput.Close();
                output.Wait();
                // Code page 28591 maps each byte to one char. Dropping the NULs turns the UTF-16
                // text of ASCII characters into plain readable text.
                var text = System.Text.Encoding.GetEncoding(28591).GetString(bytes.ToArray()).Replace("\0", "");
                // The store's handler runs on its own after the launch: give it time to record.
                for (int i = 0; i < 50 && text.Contains("Launching") && !File.Exists(log); i++) System.Threading.Thread.Sleep(100);
                return (p.ExitCode, text, File.Exists(log) ? File.ReadAllText(log) : "");
            }
        }
    }
}
