using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Mongaba.Core.ServiceContracts;
using Mongaba.Core.Registers;

namespace Mongaba.Core.Factory
{
    /// <summary>
    /// Factory de criação do Processo.
    /// </summary>
    internal class ProcessFactory
    {
        /// <summary>
        /// These two dictionaries are keyed by address and kept in step. Every Add and Remove below
        /// touches both.
        /// </summary>
        private static Dictionary<string, IMongabaProcess>  remoteProcessInstances = new Dictionary<string, IMongabaProcess>();
        private static Dictionary<string, ChannelFactory<IMongabaProcess>> remoteProcessChannelFactoryInstances = new Dictionary<string, ChannelFactory<IMongabaProcess>>();
        private static ServiceHost svcHost;

        /// <summary>
        /// Obtém a instância local do processo.
        /// </summary>
        /// <returns>Instancia local do processo.</returns>
        public static IMongabaProcess GetLocalInstance()
        {
            // verificando se alguem jah deu new
            if (svcHost != null)
                return (IMongabaProcess)svcHost.SingletonInstance;
            else
                return null;
        }

        /// <summary>
        /// Remove a instância remota associada a um determinado endereço.
        /// </summary>
        /// <param name="address">Endereço da instância remota a ser removida.</param>
        public static void RemoveRemoteInstanceConnection(string address) 
        {
            try
            {
                // Closes only a cached connection. The finally block removes the entries, so a
                // failed channel is never reused. Remove on a missing key does nothing.
                if (remoteProcessInstances.ContainsKey(address))
                {
                    (remoteProcessInstances[address] as IClientChannel).Close();
                    // The factory is closed after its channel.
                    remoteProcessChannelFactoryInstances[address].Close();
                }
            }
            catch (Exception)
            {
                // A faulted channel can't be closed: it and its factory are aborted.
                (remoteProcessInstances[address] as IClientChannel).Abort();
                remoteProcessChannelFactoryInstances[address].Abort();
            }
            finally
            {
                remoteProcessInstances.Remove(address);
                remoteProcessChannelFactoryInstances.Remove(address);
            }            
        }

        /// <summary>
        /// Obtém uma instância remota do processo através do endereço informado.
        /// </summary>
        /// <param name="address">Endereço da instância remota desejada.</param>
        /// <returns>Instância remota do endereço informado.</returns>
        public static IMongabaProcess GetRemoteInstance(string address)
        {
            // Any cached connection is always dropped, so every call returns a freshly created
            // channel.
            if (remoteProcessInstances.ContainsKey(address))
            { 
                RemoveRemoteInstanceConnection(address);
            }

            /* cria uma instancia da ChannelFactory pra criar um proxy de comunicacao com o
             * servico remoto */
            ChannelFactory<IMongabaProcess> factory = new ChannelFactory<IMongabaProcess>(BindingCreator.CreateNewTcpBinding(address.Replace(".","")), Utilities.generateProcessEndPointAddress(address));

            IMongabaProcess channel = factory.CreateChannel();

            // Dictionary.Add throws on a duplicate key. The removal above guarantees the key is
            // free.
            remoteProcessInstances.Add(address, channel);
            remoteProcessChannelFactoryInstances.Add(address, factory);

            return channel;
        }

        /// <summary>
        /// Inicia uma nova instância local de um processo.
        /// </summary>
        /// <param name="group">Grupo associado ao processo.</param>
        /// <param name="user">Usuário associado ao processo.</param>
        public static void StartLocalInstance(Core.DataContracts.GroupContract group, Core.DataContracts.UserContract user)
        {
            // Only one host exists at a time. A second call stops the current one and starts again
            // with the new group and user.
            if (svcHost == null)
            {
                MongabaProcess processService = new MongabaProcess(user,group);
                // Hosts this single instance, which GetLocalInstance later returns through
                // SingletonInstance.
                svcHost = new ServiceHost(processService, Utilities.generateProcessEndPointAddress(Utilities.HostIp.ToString()).Uri);
                // Clears the endpoints so that only the one added below is exposed.
                svcHost.Description.Endpoints.Clear();
                BindingCreator.CreateProcessBinding();
                // Two-day timeouts mean opening never times out in practice. StopLocalInstance
                // passes its own one-second limit.
                svcHost.OpenTimeout = TimeSpan.FromDays(2);
                svcHost.CloseTimeout = TimeSpan.FromDays(2);
                svcHost.AddServiceEndpoint(typeof(IMongabaProcess), BindingCreator.GetProcessBinding(), string.Empty);
                        
                svcHost.Open();
                Console.WriteLine("A instância do processo local foi iniciada.");
            }
            else
            {
                StopLocalInstance();
                StartLocalInstance(group, user);
            }
        }

        /// <summary>
        /// Identifica se o mongaba está iniciado.
        /// </summary>
        public static bool IsStarted
        { 
            get{ return !(svcHost == null);}
        }

        /// <summary>
        /// Para a instância local do processo.
        /// </summary>
        public static void StopLocalInstance() 
        {
            if (svcHost != null)
            {
                // Waits at most one second. Clearing svcHost makes IsStarted false and lets the
                // next start build a new host.
                svcHost.Close(TimeSpan.FromSeconds(1));
                svcHost = null;
            }
            // This is logged even when no host was running.
            Console.WriteLine("A instância do processo local foi finalizada.");
        }
    }
}
