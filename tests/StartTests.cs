/*
 * Starts the built program twice as separate operating-system processes. The second start must
 * exit with code 0 and no exception text on standard error, while the first keeps running. The
 * first process is killed at the end if it is still alive.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Mongaba.Tests
{
    public class StartTests
    {
        static Process Start()
        {
            // The program as it is built and started, through Mono's runtime under the program's name.
            string dir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/bin/Debug/net48/"));
            return Process.Start(new ProcessStartInfo(dir + "Mongaba", "\"" + dir + "Mongaba.exe\"") { UseShellExecute = false, RedirectStandardError = true });
        }

        [Fact]
        public void ASecondStartEndsCleanlyAndTheFirstRunsOn()
        {
            Process first = Start();
            try
            {
                DateTime end = DateTime.Now.AddSeconds(30);
                // Waits up to 30 s for the first process to be listed under the program's name,
                // then 2 s more for startup. If it has already exited, the assertion message shows
                // its standard error.
                while (!Process.GetProcessesByName("Mongaba").Any(p => p.Id == first.Id) && DateTime.Now < end)
                    Thread.Sleep(200);
                Thread.Sleep(2000);
                Assert.False(first.HasExited, first.HasExited ? first.StandardError.ReadToEnd() : "");

                Process second = Start();
                // Reading standard error to the end before waiting keeps a full pipe from blocking
                // the child process.
                string errors = second.StandardError.ReadToEnd();

                Assert.True(second.WaitForExit(30000));
                Assert.Equal(0, second.ExitCode);
                Assert.DoesNotContain("Exception", errors);
                Assert.False(first.HasExited);
            }
            finally
            {
                // Only a process that is still running is killed.
                if (!first.HasExited)
                    first.Kill();
            }
        }
    }
}
