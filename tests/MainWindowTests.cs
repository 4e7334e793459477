using System;
using System.Linq;
using System.Windows.Forms;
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
        public void CreatedGroupListsTheLocalUserAndClosingLeavesIt()
        {
            frmMainWindow form = Ui.MainWindow();
            Ui.Run(() => form.CreateGroup("ana", "amigos"));
            string id = frmMainWindow.LocalProcess.getId();

            Assert.True(Ui.WaitFor(() => frmMainWindow.ProcessContractList.ContainsKey(id), 15));
            Assert.Equal("ana", frmMainWindow.ProcessContractList[id].User.Name);
            Assert.Equal(new[] { "ana" }, Ui.Run(() => Ui.Find<ListBox>(form, "lstUsers").Items.Cast<string>().ToArray()));

            Ui.Run(() => form.Close());
            Assert.False(ProcessFactory.IsStarted);
            Assert.Null(CoordinatorFactory.GetLocalInstance());
        }
    }
}
