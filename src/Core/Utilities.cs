/*
 * Holds the program-wide networking constants and helpers: fixed port numbers, service and binding
 * names, delay values, the chosen host address, and builders for net.tcp endpoint addresses.
 * HostIp is plain static state with no default and stays null until something assigns it.
 * ResponseListener reads it when binding and broadcasting.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Net;
using System.Net.Sockets;

namespace Mongaba.Core
{
    internal static class Utilities
    {
        private static IPAddress hostIp = null;

        public static string GenerateUniqueIdentifier()
        {
            // Each call returns a new GUID in its 36-character hyphenated text form.
            return Guid.NewGuid().ToString();
        }

        public static IPAddress HostIp
        {
            get { return Utilities.hostIp; }
            set { Utilities.hostIp = value; }
        }

        public static IPAddress[] AvailableIps
        {
            get
            {
                // Resolves the machine's own name through DNS on every read and keeps only IPv4
                // addresses, so IPv6 entries never appear; the result can be empty.
                IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
                return host.AddressList.Where(x => x.AddressFamily == AddressFamily.InterNetwork).ToArray();
            }
        }

        public static string ProcessBindingName
        {
            get { return "ProcessBinding"; }
        }

        public static string CoordinatorServiceName
        {
            get { return "MongabaCoordinatorService"; }
        }

        public static string ProcessServiceName
        {
            get { return "MongabaProcessService"; }
        }

        public static string CoordinatorBindingName
        {
            get { return "CoordinatorBinding"; }
        }

        public static int CoordinatorServiceMainPort
        {
            get { return 50001; }
        }

        public static int ProcessResponseListenerPort
        {
            get { return 50002; }
        }

        public static int CoordinatorRequestListenerPort
        {
            get { return 50003; }
        }

        public static int ProcessServiceMainPort
        {
            get { return 50004; }
        }

        public static int CoordinatorStatusCheckerDelay
        {
            get { return 15000; }
        }

        public static int ProcessListUpdateDelay
        {
            get { return 8000; }
        }

        public static int ProcessScoreUpdateDelay
        {
            get { return 45000; }
        }

        public static int KnownCoordinatorsCheckerDelay
        {
            get { return 30000; }
        }

        public static int KnownCoordinatorsVerificationDelay
        {
            get { return 40000; }
        }

        public static int EqualsGroupsCheckerDelay
        {
            get { return 60000; }
        }

        public static EndpointAddress generateProcessEndPointAddress(string address)
        {
            return new EndpointAddress(String.Format("net.tcp://{0}:{1}/{2}", address, ProcessServiceMainPort, ProcessServiceName));
        }

        public static EndpointAddress generateCoordinatorEndPointAddress(string address)
        {
            return new EndpointAddress(String.Format("net.tcp://{0}:{1}/{2}", address, CoordinatorServiceMainPort, CoordinatorServiceName));
        }
    }
}
