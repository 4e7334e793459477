/*
 * Checks that ProcessScore, once refreshed, reports this machine's total memory in megabytes, read
 * from /proc/meminfo, and a score at least that large.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Mongaba.Core;
using Xunit;

namespace Mongaba.Tests
{
    public class ScoreTests
    {
        [Fact]
        public void ARefreshedScoreCountsThisMachinesTotalMemory()
        {
            string memTotal = File.ReadLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"));
            // MemTotal is in kB; 8192000 kB, for example, gives 8192000 / 1024 = 8000 MB.
            float megabytes = float.Parse(memTotal.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]) / 1024;
            var score = new ProcessScore();

            score.refreshScore();

            DateTime end = DateTime.Now.AddSeconds(15);
            // The refresh may finish later, so the score is polled every 100 ms for up to 15 s
            // until it is nonzero.
            while (score.getScore() == 0 && DateTime.Now < end)
                Thread.Sleep(100);
            Assert.Equal(megabytes, score.getTotalMemory());
            Assert.True(score.getScore() >= megabytes);
        }
    }
}
