using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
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
    public class CoordinatorTests
    {
        [Fact]
        public void RegisteringTheSameProcessTwiceFails()
        {
            var coordinator = new MongabaCoordinator(new GroupContract { Id = "g", Name = "grupo" });
            var process = new ProcessContract { Id = "p", Address = "127.0.0.1", User = new UserContract { Name = "ana" } };
            coordinator.RegisterProcess(process);

            Assert.Throws<ProcessAlreadyExistsException>(() => coordinator.RegisterProcess(process));
            Assert.Single(coordinator.getProcesses());
        }

        [Fact]
        public void ACoordinatorThatAnsweredIsReturnedAsKnown()
        {
            Utilities.HostIp = IPAddress.Loopback;
            // The coordinator of another machine, at 127.0.0.2.
            var other = new ServiceHost(new MongabaCoordinator(new GroupContract { Id = "g2", Name = "outro" }), Utilities.generateCoordinatorEndPointAddress("127.0.0.2").Uri);
            other.Description.Endpoints.Clear();
            other.AddServiceEndpoint(typeof(IMongabaCoordinator), BindingCreator.GetCoordinatorBinding(), "");
            other.Open();
            CoordinatorFactory.StartLocalInstance(new GroupContract { Id = "g1", Name = "amigos" });
            try
            {
                // What the other machine's CoordinatorListener answers to a broadcast.
                using (var udp = new UdpClient())
                    udp.Send(Encoding.ASCII.GetBytes("127.0.0.2"), 9, new IPEndPoint(IPAddress.Loopback, Utilities.ProcessResponseListenerPort));

                DateTime end = DateTime.Now.AddSeconds(15);
                while (CoordinatorFactory.GetLocalInstance().getKnownCoordinators().Length == 0 && DateTime.Now < end)
                    Thread.Sleep(200);
                Thread.Sleep(500);

                // Asked as another machine asks it.
                CoordinatorContract known = CoordinatorFactory.GetRemoteInstance("127.0.0.1").getKnownCoordinators().Single();
                Assert.Equal("127.0.0.2", known.Address);
                Assert.Equal("outro", known.Group.Name);
            }
            finally
            {
                CoordinatorFactory.StopLocalInstance();
                other.Close();
            }
        }
    }
}
