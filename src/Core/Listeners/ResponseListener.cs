/*
 * Collects IPv4 addresses that arrive as ASCII text in UDP datagrams on the process response port,
 * and broadcasts this host's own address to the coordinator request port. Start binds the socket
 * to Utilities.HostIp and arms one asynchronous receive. Each completed receive parses the text,
 * appends the address to a shared list under a lock, raises ResponseReceivedEvent and arms the
 * next receive. Refresh empties the list and sends the broadcast, and Stop closes the socket,
 * which ends the receive chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net;

namespace Mongaba.Core.Listeners
{
    class ResponseListener
    {
        private static int ListenerPort = Utilities.ProcessResponseListenerPort;
        private static int SenderPort = Utilities.CoordinatorRequestListenerPort;
        
        public static event EventHandler ResponseReceivedEvent;
        private static List<IPAddress> _responseList = new List<IPAddress>();
        /// <summary>
        /// Every receive reuses this buffer. That works because at most one receive is outstanding:
        /// the next BeginReceive is issued only after Receive has decoded the previous datagram.
        /// </summary>
        private static byte[] buf = new byte[65000];
        private static Socket sckListener = null;
        private static bool _isListening = false;

        /// <summary>
        /// Returns a copy taken under the lock, so callers can enumerate it while the receive
        /// callback keeps adding.
        /// </summary>
        public static IPAddress[] GetResponseList()
        {
            lock (_responseList)
            {
                return _responseList.ToArray();
            }
        }

        private static void Receive(IAsyncResult ar)
        {
            try
            {
                Socket sckReceived = ar.AsyncState as Socket;
                // After Stop closes the socket the pending callback still runs, and EndReceive
                // throws ObjectDisposedException. That exception is caught without re-arming, so
                // the loop ends there.
                int iRx = sckReceived.EndReceive(ar);

                string szData = System.Text.Encoding.ASCII.GetString(buf, 0, iRx);

                lock (_responseList)
                {
                    _responseList.Add(IPAddress.Parse(szData));
                }
                
                if (ResponseReceivedEvent != null)
                {
                    // Raised with null sender and arguments, so handlers must read the addresses
                    // through GetResponseList.
                    ResponseReceivedEvent(null, null);
                }
                Console.WriteLine(String.Format("Nova mensagem recebida: {0}.", szData));

                // Continue Listening
                WaitForData();
            }
            catch (ObjectDisposedException)
            { }
            catch (FormatException)
            {
                // Not an address: the answer is dropped, and listening goes on
                WaitForData();
            }
        }

        private static void WaitForData()
        {
            try
            {
                // Listen
                sckListener.BeginReceive(buf, 0, buf.Length, SocketFlags.None, new AsyncCallback(Receive), sckListener);
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
        }

        public static void Start()
        {
            _isListening = true;
            _responseList.Clear();
            sckListener = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

            // Bind the socket
            IPEndPoint localEndPoint = new IPEndPoint(Utilities.HostIp, ListenerPort);
            sckListener.Bind(localEndPoint);
            WaitForData();
            Console.WriteLine("Escuta do processo começou.");
        }

        public static void Refresh()
        {
            lock (_responseList)
            {
                _responseList.Clear();
            }
            SendBroadCast();
        }

        private static void SendBroadCast()
        {
            string message = Utilities.HostIp.ToString();

            // Encode the data
            byte[] sendBuf = Encoding.ASCII.GetBytes(message);

            // Create a new Socket
            using (Socket sckSender = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                // Without EnableBroadcast, sending to IPAddress.Broadcast raises a
                // SocketException. Connect on a UDP socket only fixes the default destination for
                // Send and performs no handshake.
                sckSender.EnableBroadcast = true;

                // Connect!
                sckSender.Connect(new IPEndPoint(IPAddress.Broadcast, SenderPort));

                // Send the data
                sckSender.Send(sendBuf);
            }
            Console.WriteLine("Envio de broadcast terminado.");
        }

        

        public static void Stop()
        {
            if (sckListener != null)
            {
                _isListening = false;
                sckListener.Close(1);
                sckListener = null;
                Console.WriteLine("Escuta do processo terminou.");
            }
        }

        public static bool IsListening
        {
            get { return _isListening; }
        }

    }
}
