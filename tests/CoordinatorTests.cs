using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Threading;
using Mongaba.Core;
using Mongaba.Core.DataContracts;
using Mongaba.Core.Exceptions;
using Mongaba.Core.Factory;
using Mongaba.Core.Registers;
using Mongaba.Core.ServiceContracts;
using Xunit;

namespace Mongaba.Tests
{
    public class CoordinatorTests : IDisposable
    {
        /// <summary>
        /// Runs after every test. It closes the forms the test left open and stops the local
        /// coordinator and process, so the static factory instances do not carry over into the next
        /// test.
        /// </summary>
        public void Dispose()
        {
            Ui.Reset();
        }

        /// <summary>
        /// Sends the text as one UDP datagram to loopback, on the port where the local coordinator
        /// collects answers.
        /// </summary>
        static void Answer(string address)
        {
            // What another machine's CoordinatorListener answers to a broadcast.
            Ui.Datagram(address, Utilities.ProcessResponseListenerPort);
        }

        [Fact]
        public void RegisteringTheSameProcessTwiceFails()
        {
            // A bare coordinator with no form and no hosting is enough here; the duplicate is the
            // very same contract object.
            var coordinator = new MongabaCoordinator(new GroupContract { Id = "g", Name = "grupo" });
            var process = new ProcessContract { Id = "p", Address = "127.0.0.1", User = new UserContract { Name = "ana" } };
            coordinator.RegisterProcess(process);

            // The second registration throws, and the list still holds only the first entry.
            Assert.Throws<ProcessAlreadyExistsException>(() => coordinator.RegisterProcess(process));
            Assert.Single(coordinator.getProcesses());
        }

        [Fact]
        public void ACoordinatorThatAnsweredIsReturnedAsKnown()
        {
            Utilities.HostIp = IPAddress.Loopback;
            // The coordinator of another machine, at 127.0.0.2.
            ServiceHost other = Ui.Host(new MongabaCoordinator(new GroupContract { Id = "g2", Name = "outro" }), typeof(IMongabaCoordinator), Utilities.generateCoordinatorEndPointAddress("127.0.0.2"), BindingCreator.GetCoordinatorBinding());
            CoordinatorFactory.StartLocalInstance(new GroupContract { Id = "g1", Name = "amigos" });
            try
            {
                // An answer that is no address is dropped, and the listener goes on.
                Answer("lixo");
                // Names the coordinator hosted above; the local coordinator should fetch its
                // contract from 127.0.0.2.
                Answer("127.0.0.2");

                // Polls every 200 ms for up to 15 s until one coordinator is known. The extra half
                // second lets a late duplicate entry show up before Single checks for exactly one.
                DateTime end = DateTime.Now.AddSeconds(15);
                while (CoordinatorFactory.GetLocalInstance().getKnownCoordinators().Length == 0 && DateTime.Now < end)
                    Thread.Sleep(200);
                Thread.Sleep(500);

                // Asked as another machine asks it.
                CoordinatorContract known = CoordinatorFactory.GetRemoteInstance("127.0.0.1").getKnownCoordinators().Single();
                Assert.Equal("127.0.0.2", known.Address);
                // That group name exists only in the hosted coordinator's contract, so a match
                // shows it was fetched from the remote service rather than built from the
                // datagram.
                Assert.Equal("outro", known.Group.Name);
            }
            finally
            {
                // The local instance is stopped here, since this test started it without a form.
                CoordinatorFactory.StopLocalInstance();
                other.Close();
            }
        }

        [Fact]
        public void ALowerScoringCoordinatorOfTheSameGroupHandsItsMembersOver()
        {
            frmMainWindow form = Ui.MainWindow();
            // Creating the group starts the local process and coordinator. RenewScore then gives
            // the local process a score, which the other machine's process lacks, so the local
            // side outscores it.
            Ui.Run(() => form.CreateGroup("ana", "amigos"));
            frmMainWindow.LocalProcess.RenewScore();
            GroupContract group = CoordinatorFactory.GetLocalInstance().getGroup();
            // Another machine at 127.0.0.2 coordinates the same group; its process has not been scored.
            var otherCoordinator = new MongabaCoordinator(group);
            var otherProcess = new MongabaProcess(new UserContract { Name = "bia" }, group);
            string newCoordinator = null;
            // Records the address the other machine's member is told to follow.
            otherProcess.OnReceiveNewCoordinator += address => newCoordinator = address;
            otherCoordinator.RegisterProcess(new ProcessContract { Id = otherProcess.getId(), Address = "127.0.0.2", User = otherProcess.getProcessUser() });
            ServiceHost coordinatorHost = Ui.Host(otherCoordinator, typeof(IMongabaCoordinator), Utilities.generateCoordinatorEndPointAddress("127.0.0.2"), BindingCreator.GetCoordinatorBinding());
            ServiceHost processHost = Ui.Host(otherProcess, typeof(IMongabaProcess), Utilities.generateProcessEndPointAddress("127.0.0.2"), BindingCreator.GetProcessBinding());
            try
            {
                // The groups are checked every 40 s; the known coordinators are forgotten every 30 s.
                DateTime end = DateTime.Now.AddSeconds(90);
                while (newCoordinator == null && DateTime.Now < end)
                {
                    Answer("127.0.0.2");
                    Thread.Sleep(3000);
                }

                // The member was pointed at the local coordinator, and the losing coordinator went
                // to sleep after handing its members over.
                Assert.Equal("127.0.0.1", newCoordinator);
                Assert.Equal(Mongaba.Core.Enumerators.CoordinatorStatus.Sleeping, otherCoordinator.getStatus());
            }
            finally
            {
                coordinatorHost.Close();
                processHost.Close();
            }
        }

        [Fact]
        public void TheCoordinationMovesToTheBestScoringProcessAndTheMembersFollow()
        {
            frmMainWindow form = Ui.MainWindow();
            Ui.Run(() => form.CreateGroup("ana", "amigos"));
            // The coordinator that CreateGroup just started; it is the one expected to give up the
            // coordination.
            IMongabaCoordinator old = CoordinatorFactory.GetLocalInstance();
            // A better machine at 127.0.0.2: its process accepts the coordination, its coordinator receives the members.
            var better = new BetterProcess();
            var newCoordinator = new MongabaCoordinator(old.getGroup());
            ServiceHost processHost = Ui.Host(better, typeof(IMongabaProcess), Utilities.generateProcessEndPointAddress("127.0.0.2"), BindingCreator.GetProcessBinding());
            ServiceHost coordinatorHost = Ui.Host(newCoordinator, typeof(IMongabaCoordinator), Utilities.generateCoordinatorEndPointAddress("127.0.0.2"), BindingCreator.GetCoordinatorBinding());
            try
            {
                // Joining the local group puts it into the score rounds.
                old.RegisterProcess(better.getContract());

                // Every 45 s the scores are taken: the best process goes into observation, then receives the coordination.
                DateTime end = DateTime.Now.AddSeconds(120);
                // Polls until members reach the new coordinator. The 120 s limit leaves room for
                // more than two 45 s rounds.
                while (newCoordinator.getProcesses().Length == 0 && DateTime.Now < end)
                    Thread.Sleep(1000);

                Assert.True(better.ReceivedCoordination);
                // Only the local user is handed over; the process that took the coordination is
                // not listed among the members.
                Assert.Equal(new[] { "ana" }, newCoordinator.getProcesses().Select(p => p.User.Name));
                // Once the handover succeeds, the old coordinator sleeps.
                Assert.Equal(Mongaba.Core.Enumerators.CoordinatorStatus.Sleeping, old.getStatus());
            }
            finally
            {
                processHost.Close();
                coordinatorHost.Close();
            }
        }

        [Fact]
        public void AFailedHandoverLeavesTheCoordinatorUpdatingItsGroup()
        {
            frmMainWindow form = Ui.MainWindow();
            Ui.Run(() => form.CreateGroup("ana", "amigos"));
            IMongabaCoordinator coordinator = CoordinatorFactory.GetLocalInstance();
            // The process in observation, at 127.0.0.2, fails to take the coordination.
            var failing = new BetterProcess { Fails = true };
            ServiceHost processHost = Ui.Host(failing, typeof(IMongabaProcess), Utilities.generateProcessEndPointAddress("127.0.0.2"), BindingCreator.GetProcessBinding());
            try
            {
                ProcessContract contract = failing.getContract();
                // Registered already in observation, the state from which the coordinator hands
                // over.
                contract.Status = Mongaba.Core.Enumerators.ProcessStatus.Observation;
                coordinator.RegisterProcess(contract);

                DateTime end = DateTime.Now.AddSeconds(60);
                // Polls every 500 ms for up to 60 s until the handover is attempted.
                while (!failing.ReceivedCoordination && DateTime.Now < end)
                    Thread.Sleep(500);

                Assert.True(failing.ReceivedCoordination);
                // After the failure the coordinator returns to Normal within 5 s instead of
                // sleeping.
                Assert.True(Ui.WaitFor(() => coordinator.getStatus() == Mongaba.Core.Enumerators.CoordinatorStatus.Normal, 5));
            }
            finally
            {
                processHost.Close();
            }
        }

        [Fact]
        public void AMemberThatReceivesTheCoordinationCoordinatesItsGroup()
        {
            // Opening the form through Ui.MainWindow puts the local services on loopback, where
            // the remote ReceiveCoordination call below is sent.
            frmMainWindow form = Ui.MainWindow();
            // The group's coordinator runs on another machine, at 127.0.0.2.
            var group = new GroupContract { Id = "g", Name = "amigos" };
            ServiceHost coordinatorHost = Ui.Host(new MongabaCoordinator(group), typeof(IMongabaCoordinator), Utilities.generateCoordinatorEndPointAddress("127.0.0.2"), BindingCreator.GetCoordinatorBinding());
            try
            {
                // Joining registers the local process with the coordinator at 127.0.0.2.
                Ui.Run(() => form.JoinGroup(new CoordinatorContract { Address = "127.0.0.2", Group = group }, "ana"));

                // As that coordinator hands the coordination over.
                Assert.True(ProcessFactory.GetRemoteInstance("127.0.0.1").ReceiveCoordination());

                // After accepting, the local contract reports itself as coordinator, and a local
                // coordinator now holds the local member.
                Assert.True(frmMainWindow.LocalProcess.getContract().IsCoordinator);
                Assert.Equal(new[] { "ana" }, CoordinatorFactory.GetLocalInstance().getProcesses().Select(p => p.User.Name));
            }
            finally
            {
                coordinatorHost.Close();
            }
        }

        [Fact]
        public void ASleepingCoordinatorsExceptionKeepsItsMessageAcrossSerialization()
        {
            // Round-trips the exception through BinaryFormatter in memory and compares its message
            // with that of a fresh instance.
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var stream = new System.IO.MemoryStream())
            {
                formatter.Serialize(stream, new CoordinatorIsSleepingException());
                // Rewinds the stream so deserialization reads from the start.
                stream.Position = 0;

                Assert.Equal(new CoordinatorIsSleepingException().Message, ((Exception)formatter.Deserialize(stream)).Message);
            }
        }

        /// <summary>
        /// The process of a machine that outscores every other.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
        class BetterProcess : IMongabaProcess
        {
            /// <summary>
            /// Set on a WCF service thread and read by the polling test thread, hence volatile.
            /// </summary>
            public volatile bool ReceivedCoordination;
            public bool Fails;
            public float getScore() { return float.MaxValue; }
            public bool ReceiveCoordination()
            {
                // Recorded before the possible throw, so a failing handover still counts as
                // received.
                ReceivedCoordination = true;
                if (Fails)
                    throw new InvalidOperationException();
                return true;
            }
            public void RenewScore() { }
            public void ReveiveProcessList(ProcessContract[] plist) { }
            public bool Ping() { return true; }
            public string getId() { return "melhor"; }
            public UserContract getProcessUser() { return new UserContract { Name = "bia" }; }
            public ProcessContract getContract() { return new ProcessContract { Id = getId(), Address = "127.0.0.2", User = getProcessUser() }; }
            /// <summary>
            /// Members that these flows are not expected to call throw, so any such call fails
            /// visibly.
            /// </summary>
            public DateTime getConnectionTime() { throw new NotSupportedException(); }
            public void ReceiveMessage(MessageContract m) { throw new NotSupportedException(); }
            public Mongaba.Core.Enumerators.ProcessStatus getStatus() { throw new NotSupportedException(); }
            public GroupContract getProcessGroup() { throw new NotSupportedException(); }
            public void ReceiveNewCoordinator(string newCoordAddress) { throw new NotSupportedException(); }
            public bool BeginReceiveFile(string fileName, string operationGuid, long fileBytes, ProcessContract pContract) { throw new NotSupportedException(); }
            public bool ReceiveFilePart(string operationGuid, byte[] data, int offset, int count, ProcessContract pContract) { throw new NotSupportedException(); }
            public void CancelReceiveFile(string operationGuid, ProcessContract pContract) { throw new NotSupportedException(); }
            public void EndReceiveFile(string operationGuid, ProcessContract pContract) { throw new NotSupportedException(); }
        }
    }
}
