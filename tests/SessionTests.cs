using System;
using System.Linq;
using System.Windows.Forms;
using Mongaba.Core.DataContracts;
using Mongaba.Core.Factory;
using Xunit;

namespace Mongaba.Tests
{
    public class SessionTests : IDisposable
    {
        public void Dispose()
        {
            Ui.Reset();
        }

        static frmSession Session()
        {
            return Ui.Run(() => Application.OpenForms.OfType<frmSession>().SingleOrDefault(f => f.Visible));
        }

        static string Messages(frmSession session)
        {
            return Ui.Run(() => Ui.Find<TextBox>(session, "txtMessages").Text);
        }

        [Fact]
        public void ReceivedMessageOpensASessionThatShowsIt()
        {
            frmMainWindow form = Ui.MainWindow();
            Ui.Run(() => form.CreateGroup("ana", "amigos"));
            string id = frmMainWindow.LocalProcess.getId();
            Assert.True(Ui.WaitFor(() => frmMainWindow.ProcessContractList.ContainsKey(id), 15));

            ProcessFactory.GetRemoteInstance("127.0.0.1").ReceiveMessage(new MessageContract { SenderId = id, ReceiverId = id, Body = "olá", Date = DateTime.Now });

            Assert.True(Ui.WaitFor(() => Session() != null, 10));
            frmSession session = Session();
            Assert.Contains("ana Diz: olá", Messages(session));

            Ui.Click(session, "tsmCloseSession");
            Assert.Null(Session());
        }

        [Fact]
        public void AMessageToAClosedPeerShowsItDisconnected()
        {
            var peer = new ProcessContract { Id = "p", Address = "127.0.0.3", User = new UserContract { Name = "caio" } };
            var self = new ProcessContract { Id = "s", Address = "127.0.0.1", User = new UserContract { Name = "ana" } };
            Ui.Run(() => frmSession.OpenSession(self, peer));
            frmSession session = Session();

            Ui.Run(() =>
            {
                Ui.Find<TextBox>(session, "txtWriter").Text = "oi";
                Ui.Find<Button>(session, "btnSend").PerformClick();
            });

            Assert.True(Ui.WaitFor(() => Messages(session).Contains("O usuário caio desconectou-se."), 30));
            Assert.True(Ui.Run(() => Ui.Find<TextBox>(session, "txtWriter").ReadOnly));
            Ui.Click(session, "tsmCloseSession");
        }
    }
}
