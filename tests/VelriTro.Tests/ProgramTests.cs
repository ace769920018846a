/*
 * Runs the built program as its own mono process and checks it only from outside, through the
 * shared log text, the X window tree that xwininfo prints, and key and mouse events sent with
 * xdotool. The first test follows one run from startup through hiding to the tray, the Alt+1
 * hotkey and the exit button. The second puts an update package and a shell script at the path of
 * Update.bat and checks the stored version and the single argument the script gets. Both tests
 * kill the process in finally if it is still running, so a failed assertion does not leave it
 * alive.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace VelriTro.Tests
{
    public class ProgramTests
    {
        /// <summary>The id of the X window with this exact title, or 0.</summary>
        static int WindowId(string title)
        {
            // xwininfo -root -tree prints each window as a hex id followed by its quoted title.
            // The title is escaped so that dots or brackets in it match literally, and only the
            // first match is used; a line such as 0x3a00004 "进程监控" yields 0x3a00004.
            Match match = Regex.Match(Native.Run("xwininfo", "-root -tree"), "(0x[0-9a-f]+) \"" + Regex.Escape(title) + "\"");
            // Convert.ToInt32 with base 16 accepts the 0x prefix, so 0x3a00004 becomes 60817412; 0
            // means no such window yet, which callers poll on.
            return match.Success ? Convert.ToInt32(match.Groups[1].Value, 16) : 0;
        }

        /// <summary>The program as the README starts it, from its own folder.</summary>
        static Process StartProgram()
        {
            // The exe path is quoted in case the folder has spaces, and the working directory is
            // the program folder so that relative file paths the program opens resolve there.
            return Process.Start(new ProcessStartInfo("mono", "\"" + Startup.PathOf("VelriTro.exe") + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = Startup.PathOf("")
            });
        }

        [Fact, Trait("job", "1"), Trait("job", "5"), Trait("job", "6")]
        public void StartsLogsHidesToTheTrayShowsOnAltOneAndExitsOnTheExitButton()
        {
            Startup.WriteMainFormFiles("");
            // The log is shared across runs and only grows, so just the text after this length
            // belongs to this run.
            int mark = Startup.Log().Length;
            Process program = StartProgram();
            try
            {
                // The other startup lines are checked in the same slice only once this line has
                // appeared.
                Assert.True(Startup.WaitUntil(() => Startup.Log().Substring(mark).Contains("自动运行，开始监控！")));
                string log = Startup.Log().Substring(mark);
                Assert.Contains("the mutex value is: True", log);
                Assert.Contains("begin running application", log);
                // The window can appear after the log line, so its id is polled for before waiting
                // for it to be unmapped.
                Assert.True(Startup.WaitUntil(() => WindowId("进程监控") != 0));
                int window = WindowId("进程监控");
                Assert.True(Startup.WaitUntil(() => Native.MapState(window) == "hidden"));

                // Alt+1 is sent to the X server as a whole, not to the window, so it must act as a
                // global hotkey.
                Native.Run("xdotool", "key alt+1");
                Assert.True(Startup.WaitUntil(() => Native.MapState(window) == "shown"));

                // The button is found as its own X window by its caption, and the click lands 10
                // pixels in from its corner.
                Native.Run("xdotool", "mousemove --window " + WindowId("退出监控") + " 10 10 click 1");
                Assert.True(program.WaitForExit(10000));
                Assert.Equal(0, program.ExitCode);
                Assert.Contains("点击“退出监控”按钮", Startup.Log().Substring(mark));
            }
            finally
            {
                if (!program.HasExited)
                {
                    program.Kill();
                }
            }
        }

        [Fact, Trait("job", "13")]
        public void HandsAnUpdatePackageToUpdateBatAsOneArgumentAndEnds()
        {
            // The deployment's d:\filedir\Update.bat, which MONO_IOMAP maps to /filedir; it writes
            // each argument it gets on a line.
            string arguments = Path.Combine(Path.GetTempPath(), "velritro-update-arguments.txt");
            // Remembering whether /filedir existed lets cleanup remove only a folder this test
            // created.
            bool madeFolder = !Directory.Exists("/filedir");
            Directory.CreateDirectory("/filedir");
            // printf '%s\n' puts each argument on its own line, so a path split at its space into
            // two arguments would give two lines and fail Assert.Single below.
            File.WriteAllText("/filedir/Update.bat", "#!/bin/sh\nprintf '%s\\n' \"$@\" > '" + arguments + "'\n");
            Native.Run("chmod", "+x /filedir/Update.bat");
            // A file left from an earlier run would satisfy the wait below at once.
            File.Delete(arguments);
            Startup.WriteMainFormFiles("");
            // The name holds a space and ends in _20, and 20 is the value expected in
            // LastVersion.conf after the program runs.
            string package = Startup.PathOf("Update/new pkg_20.rar");
            Directory.CreateDirectory(Path.GetDirectoryName(package));
            File.WriteAllText(package, "");
            Process program = StartProgram();
            try
            {
                // The program is expected to end by itself after handing the package over, within
                // 20 seconds.
                Assert.True(program.WaitForExit(20000));
                Assert.Equal(0, program.ExitCode);
                Assert.Equal("20", File.ReadAllText(Startup.PathOf("LastVersion.conf")).Trim());
                // The script can still be writing after the program has exited, so the test waits
                // for the trailing newline.
                Assert.True(Startup.WaitUntil(() => File.Exists(arguments) && File.ReadAllText(arguments).EndsWith("\n")));
                Assert.EndsWith("new pkg_20.rar", Assert.Single(File.ReadAllLines(arguments)));
            }
            finally
            {
                if (!program.HasExited)
                {
                    program.Kill();
                }
                File.Delete(package);
                File.Delete("/filedir/Update.bat");
                if (madeFolder)
                {
                    Directory.Delete("/filedir");
                }
            }
        }
    }
}
