/*
 * Tests the RunLog singleton's files: one per weekday number under log/, a file left from the same
 * weekday of an earlier week being replaced rather than extended, and no line lost when two
 * threads write at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using VelriTro.Data;
using Xunit;

namespace VelriTro.Tests
{
    public class RunLogTests
    {
        [Fact, Trait("job", "16")]
        public void AppendsToTodaysWeekdayFileAndReplacesOneFromAnEarlierWeek()
        {
            // DayOfWeek as int runs from 0 for Sunday to 6 for Saturday, so a Wednesday run uses
            // VelriTro_3.log.
            string file = Startup.PathOf("log/VelriTro_" + (int)DateTime.Now.DayOfWeek + ".log");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "last week\n");
            // Backdating by seven days makes the file look like last week's; seeing exactly two
            // lines afterwards shows "last week" was dropped.
            File.SetLastWriteTime(file, DateTime.Now.AddDays(-7));

            RunLog.getInstance().writeLog("first");
            RunLog.getInstance().writeLog("second");

            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            // An optional byte-order mark, then a yyyy-MM-dd HH:mm:ss timestamp, one or more
            // spaces and the message.
            Assert.Matches("^\uFEFF?[0-9]{4}-[0-9]{2}-[0-9]{2} [0-9]{2}:[0-9]{2}:[0-9]{2} +first$", lines[0]);
            Assert.EndsWith("second", lines[1]);
        }

        [Fact, Trait("job", "16")]
        public void KeepsEveryLineWhenTwoThreadsWriteAtOnce()
        {
            string[] names = { "guard", "window" };
            Exception error = null;
            // Each thread writes 300 numbered lines; an exception on another thread would not fail
            // the test, so it is kept in error and checked after Join.
            Thread[] threads = names.Select(name => new Thread(() =>
            {
                try
                {
                    for (int i = 0; i < 300; i++)
                    {
                        RunLog.getInstance().writeLog(name + " " + i);
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
            })).ToArray();

            foreach (Thread thread in threads) thread.Start();
            foreach (Thread thread in threads) thread.Join();

            Assert.Null(error);
            string log = Startup.Log();
            foreach (string name in names)
            {
                for (int i = 0; i < 300; i++)
                {
                    // The leading space and trailing newline pin a whole line, so "guard 3" is not
                    // found inside "guard 30".
                    Assert.Contains(" " + name + " " + i + Environment.NewLine, log);
                }
            }
        }
    }
}
