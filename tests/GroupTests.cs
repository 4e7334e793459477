using System;
using System.Linq;
using System.Windows.Forms;
using Mongaba.Core;
using Mongaba.Core.DataContracts;
using Mongaba.Core.Exceptions;
using Mongaba.Core.Factory;
using Mongaba.Core.Listeners;
using Xunit;

namespace Mongaba.Tests
{
    /// <summary>
    /// Finding and joining a group whose coordinator runs beside the form, as on another machine.
    /// </summary>
    public class GroupTests : IDisposable
    {
        readonly frmMainWindow form = Ui.MainWindow();

        public GroupTests()
        {
            CoordinatorFactory.StartLocalInstance(new GroupContract { Id = Utilities.GenerateUniqueIdentifier(), Name = "vizinhos" });
            // On its own machine the coordinator's response port would not be this form's.
            ResponseListener.Stop();
        }

        public void Dispose()
        {
            Ui.Reset();
        }

        [Fact]
        public void FindGroupsListsTheCoordinatorsThatAnswer()
        {
            // A request that is no address is not answered, and the coordinator goes on listening.
            Ui.Datagram("lixo", Utilities.CoordinatorRequestListenerPort);
            Ui.Run(() => form.FindGroups());

            Assert.True(Ui.WaitFor(() => Ui.Find<ListBox>(form, "lstGroups").Items.Count > 0, 15));
            Assert.Equal(new[] { "vizinhos (127.0.0.1)" }, Ui.Run(() => Ui.Find<ListBox>(form, "lstGroups").Items.Cast<string>().ToArray()));
        }

        [Fact]
        public void JoinRegistersTheUserAndRefusesANameAlreadyInTheGroup()
        {
            CoordinatorContract coordinator = CoordinatorFactory.GetLocalInstance().getContract();
            Ui.Run(() => form.JoinGroup(coordinator, "bia"));
            MongabaProcess joined = frmMainWindow.LocalProcess;
            Assert.Equal(new[] { "bia" }, CoordinatorFactory.GetLocalInstance().getProcesses().Select(p => p.User.Name));

            frmMainWindow second = Ui.MainWindow();
            Ui.Run(() => second.JoinGroup(coordinator, "bia"));

            Assert.Equal(new UserNameAlreadyExistsException().Message, Ui.Run(() => Ui.Find<Label>(second, "lblStatus").Text));
            Assert.Same(joined, frmMainWindow.LocalProcess);
            Assert.Single(CoordinatorFactory.GetLocalInstance().getProcesses());
        }
    }
}
