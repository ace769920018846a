/*
 * Drives the guard against real programs. Each test writes the settings, starts native copies that
 * Native.Build compiles, then polls process counts and the day's log with Startup.WaitUntil until
 * the expected kill or start shows. The first test runs MonitorOperation alone on the JRConfig
 * singleton. The others start MainForm and call its private button and timer handlers as their
 * events would. At the end each test stops the guard and kills leftovers, so that no stray copy
 * reaches the next test.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using VelriTro.Config;
using VelriTro.Data;
using Xunit;

namespace VelriTro.Tests
{
    public class GuardTests
    {
        [Fact, Trait("job", "3")]
        public void StartsAMissingProgramKillsDuplicatesAndLeavesAnUnguardedOneClosed()
        {
            string dup = Native.Build("dup.exe");
            string off = Native.Build("off.exe");
            // No player name: the round's raising step must not end the loop.
            Startup.WriteConfig("<monitoritems>dup.exe|off.exe|</monitoritems><monitortime>100</monitortime>" +
                "<player></player><closemonitorplayer>off.exe</closemonitorplayer>");
            JRConfig.getInstance().initData();
            Process.Start(dup);
            Process.Start(dup);
            Process.Start(off);
            // Both copies must be running before the guard starts, so that its first round finds
            // two dup processes.
            Assert.True(Startup.WaitUntil(() => Native.Count("dup") == 2 && Native.Count("off") == 1));
            // The log is one file per weekday and keeps earlier runs' text, so only what follows
            // this length is checked.
            int mark = Startup.Log().Length;

            MonitorOperation operation = new MonitorOperation();
            try
            {
                Assert.True(Startup.WaitUntil(() => Startup.Log().Substring(mark).Contains("发现2个dup.exe进程，全部杀死")));
                Assert.True(Startup.WaitUntil(() => Startup.Log().Substring(mark).Contains("自动启动进程dup.exe") && Native.Count("dup") == 1));
                Assert.True(Startup.WaitUntil(() => Native.Count("off") == 0));
                // Half a second covers several 100 ms rounds, so any start of off.exe, which
                // closemonitorplayer names, would have shown by now.
                Thread.Sleep(500);
                Assert.Equal(0, Native.Count("off"));
                Assert.DoesNotContain("自动启动进程off.exe", Startup.Log().Substring(mark));
            }
            finally
            {
                operation.stop();
                // Lets a round already under way finish, so that it cannot start dup.exe again
                // after the kills below.
                Thread.Sleep(600);
                Native.KillAll("dup");
                Native.KillAll("off");
            }
        }

        [Fact, Trait("job", "4")]
        public void StopKillsTheProgramsAndPausesStartResumes()
        {
            Native.Build("guarded.exe");
            using (StartedMainForm main = new StartedMainForm("<monitoritems>guarded.exe|</monitoritems>"))
            {
                Button start = Private.Get<Button>(main.Form, "btnStartMonitor");
                Button stop = Private.Get<Button>(main.Form, "btnStopMonitor");
                Assert.True(Startup.WaitUntil(() => Native.Count("guarded") == 1));

                Private.Call(main.Form, "btnStopMonitor_Click", null, EventArgs.Empty);
                Assert.True(start.Enabled && !stop.Enabled);
                Thread.Sleep(600);
                // Stopping killed the program, and while the guard is paused no copy may come back
                // for a full second.
                Assert.False(Startup.WaitUntil(() => Native.Count("guarded") > 0, 1000));

                Private.Call(main.Form, "btnStartMonitor_Click", null, EventArgs.Empty);
                Assert.True(!start.Enabled && stop.Enabled);
                Assert.True(Startup.WaitUntil(() => Native.Count("guarded") == 1));
            }
            Native.KillAll("guarded");
        }

        [Fact, Trait("job", "11")]
        public void DelayedTickKillsEveryCommserviceOnce()
        {
            string commservice = Native.Build("commservice.exe");
            Process.Start(commservice);
            Process.Start(commservice);
            using (StartedMainForm main = new StartedMainForm("<commservicedelay>30</commservicedelay>"))
            {
                System.Windows.Forms.Timer timer = Private.Get<System.Windows.Forms.Timer>(main.Form, "timerCommDelay");
                // commservicedelay is in seconds: 30 gives an interval of 30000 ms.
                Assert.Equal(30000, timer.Interval);

                // Calling the handler directly replaces the thirty-second wait; one tick must kill
                // both copies and disable the timer, so it fires only once.
                Private.Call(main.Form, "timerCommDelay_Tick", timer, EventArgs.Empty);

                Assert.True(Startup.WaitUntil(() => Native.Count("commservice") == 0));
                Assert.False(timer.Enabled);
            }
        }
    }
}
