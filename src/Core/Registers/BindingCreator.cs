/*
 * Builds WCF NetTcpBinding objects that all share one configuration: ten-second open and close
 * timeouts, buffered transfer, no security, and 128000-byte reader quotas. The process and
 * coordinator bindings live in static fields. Each Get call builds a fresh binding and replaces
 * the stored one, so the Is properties turn true after the first Create or Get call and stay true.
 */
using System;
using System.ServiceModel;
using System.Net.Security;

namespace Mongaba.Core.Registers
{
    class BindingCreator
    {
        private static NetTcpBinding processBinding;
        private static NetTcpBinding coordinatorBinding;

        public static bool IsProcessChannelCreated
        {
            get { return processBinding != null; }
        }

        public static void CreateProcessBinding()
        {
            processBinding = new NetTcpBinding();
            configure(processBinding, Utilities.ProcessBindingName);
        }

        public static NetTcpBinding GetProcessBinding()
        {
            CreateProcessBinding();
            return processBinding;
        }

        public static void CreateCoordinatorBinding()
        {
            coordinatorBinding = new NetTcpBinding();
            configure(coordinatorBinding, Utilities.CoordinatorBindingName);
        }

        private static void configure(NetTcpBinding ntcp, string name)
        {
            ntcp.OpenTimeout = TimeSpan.FromSeconds(10);
            ntcp.CloseTimeout = TimeSpan.FromSeconds(10);
            ntcp.TransferMode = TransferMode.Buffered;
            ntcp.Security.Mode = SecurityMode.None;
            ntcp.ReaderQuotas.MaxArrayLength = 128000;
            ntcp.ReaderQuotas.MaxBytesPerRead = 128000;
            ntcp.Name = name;
            ntcp.Security.Transport.ProtectionLevel = ProtectionLevel.None;
            ntcp.Security.Transport.ClientCredentialType = TcpClientCredentialType.None;
        }

        public static NetTcpBinding GetCoordinatorBinding()
        {
            CreateCoordinatorBinding();
            return coordinatorBinding;
        }

        public static bool IsCoordinatorChannelRegistered
        {
            get { return coordinatorBinding != null; }
        }

        /// <summary>
        /// Unlike the Get methods, this returns a binding that is not stored, so it changes neither
        /// IsProcessChannelCreated nor IsCoordinatorChannelRegistered.
        /// </summary>
        public static NetTcpBinding CreateNewTcpBinding(string name)
        {
            NetTcpBinding ntcp = new NetTcpBinding();
            configure(ntcp, name);
            return ntcp;
        }
    }
}
