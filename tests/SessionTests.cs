using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Mongaba.Core;
using Mongaba.Core.DataContracts;
using Mongaba.Core.Factory;
using Mongaba.Core.Registers;
using Mongaba.Core.ServiceContracts;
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
            // Only visible forms count. The result is null when there is none and throws if two
            // are visible.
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
            // Waits until the local contract is listed before sending a message whose sender is
            // that id.
            Assert.True(Ui.WaitFor(() => frmMainWindow.ProcessContractList.ContainsKey(id), 15));

            // Sender and receiver are both the local process, reached through its WCF endpoint on
            // loopback.
            ProcessFactory.GetRemoteInstance("127.0.0.1").ReceiveMessage(new MessageContract { SenderId = id, ReceiverId = id, Body = "olá", Date = DateTime.Now });

            Assert.True(Ui.WaitFor(() => Session() != null, 10));
            frmSession session = Session();
            Assert.Contains("ana Diz: olá", Messages(session));

            Ui.Click(session, "tsmCloseSession");
            // After closing, no visible session remains.
            Assert.Null(Session());
        }

        [Fact]
        public void MessagesWrittenWhileTheLastIsOnItsWayFollowIt()
        {
            var received = new List<string>();
            // A peer at 127.0.0.2 that takes a second to take each message.
            var peer = new MongabaProcess(new UserContract { Name = "bia" }, new GroupContract());
            // Each message takes 1 s to handle, so the later ones are sent while the first is
            // still on its way. The lock is needed because the list is filled on service threads
            // and read by the test.
            peer.OnMessageContractReceived += m => { Thread.Sleep(1000); lock (received) received.Add(m.Body); };
            ServiceHost host = Ui.Host(peer, typeof(IMongabaProcess), Utilities.generateProcessEndPointAddress("127.0.0.2"), BindingCreator.GetProcessBinding());
            try
            {
                var self = new ProcessContract { Id = "s", Address = "127.0.0.1", User = new UserContract { Name = "ana" } };
                Ui.Run(() => frmSession.OpenSession(self, new ProcessContract { Id = peer.getId(), Address = "127.0.0.2", User = peer.getProcessUser() }));
                frmSession session = Session();

                Ui.Run(() =>
                {
                    // All three sends run in one UI call, with no pause between them.
                    foreach (string text in new[] { "um", "dois", "tres" })
                    {
                        Ui.Find<TextBox>(session, "txtWriter").Text = text;
                        Ui.Find<Button>(session, "btnSend").PerformClick();
                    }
                });

                // 30 s is ample for three deliveries of about 1 s each.
                Assert.True(Ui.WaitFor(() => { lock (received) return received.Count == 3; }, 30));
                Assert.Equal(new[] { "um", "dois", "tres" }, received);
                Ui.Click(session, "tsmCloseSession");
            }
            finally
            {
                host.Close();
            }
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
            // After the disconnect the writer box becomes read-only.
            Assert.True(Ui.Run(() => Ui.Find<TextBox>(session, "txtWriter").ReadOnly));
            Ui.Click(session, "tsmCloseSession");
        }
    }
}
