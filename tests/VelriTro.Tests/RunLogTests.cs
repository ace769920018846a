using System;
using System.IO;
using VelriTro.Data;
using Xunit;

namespace VelriTro.Tests
{
    public class RunLogTests
    {
        [Fact, Trait("job", "16")]
        public void AppendsToTodaysWeekdayFileAndReplacesOneFromAnEarlierWeek()
        {
            string file = Startup.PathOf("log/VelriTro_" + (int)DateTime.Now.DayOfWeek + ".log");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "last week\n");
            File.SetLastWriteTime(file, DateTime.Now.AddDays(-7));

            RunLog.getInstance().writeLog("first");
            RunLog.getInstance().writeLog("second");

            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            Assert.Matches("^\uFEFF?[0-9]{4}-[0-9]{2}-[0-9]{2} [0-9]{2}:[0-9]{2}:[0-9]{2} +first$", lines[0]);
            Assert.EndsWith("second", lines[1]);
        }
    }
}
