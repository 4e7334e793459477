/*
 * Tests the main window. Its address list shows this machine's addresses with the host address
 * selected, and creating a group lists the local user. Closing the window stops the local process
 * and coordinator. Dispose resets the shared state after each test.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Mongaba.Core;
using Mongaba.Core.Factory;
using Xunit;

namespace Mongaba.Tests
{
    public class MainWindowTests : IDisposable
    {
        public void Dispose()
        {
            Ui.Reset();
        }

        [Fact]
        public void TheAddressesOfThisMachineAreListedAndTheChosenOneIsTheHostIp()
        {
            // Opened directly rather than through Ui.MainWindow, which would set the host address
            // to loopback after showing.
            frmMainWindow form = Ui.Run(() => { var f = new frmMainWindow(); f.Show(); return f; });
            ComboBox addresses = Ui.Find<ComboBox>(form, "cmbIp");

            Assert.Equal(Utilities.AvailableIps, Ui.Run(() => addresses.Items.Cast<IPAddress>().ToArray()));
            Assert.Equal(Ui.Run(() => addresses.SelectedItem), Utilities.HostIp);
        }

        [Fact]
        public void CreatedGroupListsTheLocalUserAndClosingLeavesIt()
        {
            frmMainWindow form = Ui.MainWindow();
            Ui.Run(() => form.CreateGroup("ana", "amigos"));
            string id = frmMainWindow.LocalProcess.getId();

            // The contract list fills in asynchronously, so it is polled for up to 15 s.
            Assert.True(Ui.WaitFor(() => frmMainWindow.ProcessContractList.ContainsKey(id), 15));
            Assert.Equal("ana", frmMainWindow.ProcessContractList[id].User.Name);
            Assert.Equal(new[] { "ana" }, Ui.Run(() => Ui.Find<ListBox>(form, "lstUsers").Items.Cast<string>().ToArray()));

            Ui.Run(() => form.Close());
            // Closing the window stops both the process factory and the coordinator factory.
            Assert.False(ProcessFactory.IsStarted);
            Assert.Null(CoordinatorFactory.GetLocalInstance());
        }
    }
}
