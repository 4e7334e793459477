/*
 * Static registry that hosts the single local coordinator in a WCF ServiceHost and hands out
 * per-address channel proxies to remote coordinators. Callers get a proxy with GetRemoteInstance,
 * make their call, then close it with RemoveRemoteInstanceConnection; the two address-keyed
 * dictionaries are filled and emptied together so they stay paired. GetLocalInstance returns null
 * until StartLocalInstance has created the host, and StopLocalInstance discards it so a later
 * start builds a new host and coordinator. Current and CurrentContract are set here only by
 * StartLocalInstance.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Mongaba.Core.ServiceContracts;
using Mongaba.Core.DataContracts;

namespace Mongaba.Core.Factory
{
    internal class CoordinatorFactory
    {
        /// <summary>
        /// Null means no local coordinator is hosted; Pause on the coordinator leaves this set,
        /// only StopLocalInstance clears it.
        /// </summary>
        private static ServiceHost svcHost = null;

        /// <summary>
        /// Proxy per remote address; its entry is added and removed together with the channel
        /// factory entry below under the same key.
        /// </summary>
        private static Dictionary<String, IMongabaCoordinator> remoteCoordinatorInstances = new Dictionary<string, IMongabaCoordinator>();
        private static Dictionary<String, ChannelFactory<IMongabaCoordinator>> remoteCoordinatorChannelFactoryInstances = new Dictionary<string, ChannelFactory<IMongabaCoordinator>>();

        private static IMongabaCoordinator _current;
        private static CoordinatorContract _currentContract;

        public static IMongabaCoordinator Current
        {
            get
            {
                return _current;
            }
            set
            {
                _current = value;
            }
        }

        public static CoordinatorContract CurrentContract
        {
            get
            {
                return _currentContract;
            }
            set
            {
                _currentContract = value;
            }
        }

        public static IMongabaCoordinator GetLocalInstance()
        {

            // Returns the coordinator object the host was built around, because the host was
            // constructed with an instance rather than a type.
            if (svcHost != null)
            {
                return ((IMongabaCoordinator)svcHost.SingletonInstance);
            }
            else
                return null;
        }

        public static void RemoveRemoteInstanceConnection(String address)
        {
            Console.WriteLine(String.Format("Desconectando-se de {0}", address));

            // A graceful Close is tried first; if it throws, the channel and factory are aborted
            // instead.
            try
            {
                if (remoteCoordinatorInstances.ContainsKey(address))
                {
                    (remoteCoordinatorInstances[address] as IClientChannel).Close();
                    remoteCoordinatorChannelFactoryInstances[address].Close();
                }
            }
            catch (Exception)
            {
                (remoteCoordinatorInstances[address] as IClientChannel).Abort();
                remoteCoordinatorChannelFactoryInstances[address].Abort();
            }
            finally
            {
                // Runs whether Close succeeded, failed or the address was never present, so after
                // this call the address has no entries; Remove on a missing key is a no-op.
                remoteCoordinatorInstances.Remove(address);
                remoteCoordinatorChannelFactoryInstances.Remove(address);
            }
        }

        public static IMongabaCoordinator GetRemoteInstance(String address)
        {
            Console.WriteLine(String.Format("Conectando-se a {0}", address));

            // Each address holds at most one proxy: an existing one is closed and replaced rather
            // than reused, which keeps the Add calls below from hitting a duplicate key.
            if(remoteCoordinatorInstances.ContainsKey(address))
            {
                RemoveRemoteInstanceConnection(address);
                
            }
            
            // The binding is built from the address with its dots removed, while the endpoint
            // address is built from the address as given.
            ChannelFactory<IMongabaCoordinator> cf = new ChannelFactory<IMongabaCoordinator>(Mongaba.Core.Registers.BindingCreator.CreateNewTcpBinding(address.Replace(".","")), Utilities.generateCoordinatorEndPointAddress(address));
            IMongabaCoordinator remote = cf.CreateChannel();
            remoteCoordinatorInstances.Add(address, remote);
            remoteCoordinatorChannelFactoryInstances.Add(address, cf);

            return remote;
        }

        public static void StartLocalInstance(GroupContract group)
        {

            // First start creates and opens the host; later calls, for example after the
            // coordinator was paused, reuse the existing singleton and just call Start again.
            if (svcHost == null)
            {
                MongabaCoordinator coordinatorService = new MongabaCoordinator(group);
                svcHost = new ServiceHost(coordinatorService, new Uri[] { Utilities.generateCoordinatorEndPointAddress(Utilities.HostIp.ToString()).Uri });
                // Clears any endpoints the host added from its base address so only the endpoint
                // added below, with the coordinator binding, is exposed.
                svcHost.Description.Endpoints.Clear();

                // The binding must be created before GetCoordinatorBinding is read on the next
                // lines.
                Registers.BindingCreator.CreateCoordinatorBinding();
                svcHost.OpenTimeout = TimeSpan.FromDays(2);
                svcHost.CloseTimeout = TimeSpan.FromSeconds(1);
                svcHost.AddServiceEndpoint(typeof(IMongabaCoordinator), Registers.BindingCreator.GetCoordinatorBinding(), "");
                svcHost.Open();

                // The coordinator's loops and listeners start only after the host is open.
                coordinatorService.Start();

                Current = coordinatorService;
                // Snapshot taken right after Start, so its Status is Normal.
                CurrentContract = coordinatorService.getContract();

                Console.WriteLine("A instância do coordenador local foi iniciada.");
            }
            else
            {
                MongabaCoordinator coordinatorService = svcHost.SingletonInstance as MongabaCoordinator;

                coordinatorService.Start();
                Current = coordinatorService;
                CurrentContract = coordinatorService.getContract();
            }

          
        }

        /// <summary>
        /// False both before any start and while the hosted coordinator is Sleeping, which is the
        /// state Pause leaves it in even though the host still exists.
        /// </summary>
        public static Boolean IsStarted
        {
            get
            {
                return (svcHost != null && GetLocalInstance().getStatus() != Enumerators.CoordinatorStatus.Sleeping);
            }
        }

        public static void StopLocalInstance()
        {
            if (svcHost != null)
            {
                MongabaCoordinator coordinatorService = (svcHost.SingletonInstance as MongabaCoordinator);

                // The coordinator's listeners and threads are stopped before the host is closed.
                coordinatorService.Stop();

                svcHost.Close(TimeSpan.FromSeconds(1));
                // Clearing the field makes the next StartLocalInstance build a fresh host and
                // coordinator.
                svcHost = null;
                Console.WriteLine("A instância do coordenador local foi finalizada.");
            }
            
        }
    }
}
