/*
 * Tests the debug console form on the shared UI thread. Lines written through its OutputWriter
 * from another thread appear in order, the About menu opens a box with the product name and
 * version, and a full console drops its oldest lines whole. Each test gets a freshly shown form,
 * and Dispose disposes it.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Mongaba.Core;
using Xunit;

namespace Mongaba.Tests
{
    public class DebugConsoleTests : IDisposable
    {
        readonly frmDebug debug;

        public DebugConsoleTests()
        {
            Utilities.HostIp = IPAddress.Loopback;
            // Created and shown on the UI thread, so its handles belong to that thread's message
            // loop.
            debug = Ui.Run(() => { var form = new frmDebug(); form.Show(); return form; });
        }

        public void Dispose()
        {
            Ui.Run(() => debug.Dispose());
        }

        string[] Lines()
        {
            // Drops empty lines, such as the one after the final line break.
            return Ui.Run(() => Ui.Find<TextBox>(debug, "txtDebug").Lines.Where(l => l.Length > 0).ToArray());
        }

        [Fact]
        public void LinesFromAnotherThreadReachTheShownConsoleInOrder()
        {
            var writer = new Thread(() =>
            {
                for (int i = 0; i < 200; i++)
                {
                    // 200 lines at 20 ms each take about 4 s, well inside the 30 s join.
                    debug.OutputWriter.WriteLine("linha " + i);
                    Thread.Sleep(20);
                }
            });
            writer.Start();

            Assert.True(writer.Join(TimeSpan.FromSeconds(30)));
            Assert.True(Ui.WaitFor(() => Lines().Length == 200, 10));
            // The part before " - " varies from line to line, so each line is compared from " - "
            // on, with trailing spaces trimmed.
            Assert.Equal(Enumerable.Range(0, 200).Select(i => " - linha " + i), Lines().Select(l => l.Substring(l.IndexOf(" - ")).TrimEnd()));
        }

        [Fact]
        public void TheAboutBoxShowsTheProductAndItsVersion()
        {
            Ui.Click(debug, "mbpAbout");

            frmAboutBox about = Ui.Run(() => Application.OpenForms.OfType<frmAboutBox>().Single());
            Assert.Equal("Mongaba", Ui.Run(() => Ui.Find<Label>(about, "lblProductName").Text));
            Assert.Equal("Versão " + typeof(frmAboutBox).Assembly.GetName().Version, Ui.Run(() => Ui.Find<Label>(about, "lblVersion").Text));
            Ui.Run(() => about.Close());
        }

        [Fact]
        public void AFullConsoleDropsItsOldestLinesOneEntryALine()
        {
            Ui.Run(() =>
            {
                // 40 lines of just over 1000 characters each come to more than 40000 characters,
                // beyond the 30000 bound checked below.
                for (int i = 0; i < 40; i++)
                    debug.OutputWriter.WriteLine(i + ":" + new string('x', 1000));
            });

            string[] lines = Lines();
            // Every kept line is whole, its 1000 x's intact, so trimming removes complete entries
            // only.
            Assert.All(lines, l => Assert.Matches(@"^[^x]+ - \d+:x{1000} $", l));
            Assert.Contains(" - 39:", lines.Last());
            Assert.DoesNotContain(lines, l => l.Contains(" - 0:"));
            // Allows 30000 characters of text plus two per line for the line breaks.
            Assert.True(Ui.Run(() => Ui.Find<TextBox>(debug, "txtDebug").Text.Length) <= 30000 + 2 * lines.Length);
        }
    }
}
