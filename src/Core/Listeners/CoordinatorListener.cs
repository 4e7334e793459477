using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Mongaba.Core.Factory;
using Mongaba.Core.ServiceContracts;

namespace Mongaba.Core.Listeners
{
    /// <summary>
    /// Classe responsável por receber as requisições de identificação do coordenador.
    /// </summary>
    class CoordinatorListener
    {
        private static Socket sckListener;
        /// <summary>
        /// Only one receive is pending at a time, and Receive re-arms only after decoding, so this
        /// shared buffer is never overwritten mid-read.
        /// </summary>
        private static byte[] buf = new byte[65000];
        private static bool _isListening = false;

        /// <summary>
        /// Responsável por receber as requisições enviadas pelo coordenador
        /// </summary>
        /// <param name="ar"></param>
        private static void Receive(IAsyncResult ar)
        {
            try
            {
                
                Socket socket = ar.AsyncState as System.Net.Sockets.Socket;
                // After Stop closes the socket, EndReceive throws ObjectDisposedException; it is
                // swallowed without re-arming, which ends the loop.
                int recv = socket.EndReceive(ar);
                string coordinatorIP = Encoding.ASCII.GetString(buf, 0, recv);
                // The payload must be address text; anything else throws FormatException, handled
                // below.
                IPAddress coordinatorHostIP = IPAddress.Parse(coordinatorIP); //ip do coordenador
                string localIP = Utilities.HostIp.ToString(); //ip do processo local
                byte[] bufSend = Encoding.ASCII.GetBytes(localIP);
                try
                {
                    #region Conecta ao coordenador e envia o ip atual
                    // The reply goes to the address in the payload, not to the datagram's source,
                    // on the response port.
                    using (Socket sckProcess = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                    {
                        //Envia o ip do processo ao coordenador
                        sckProcess.Connect(new IPEndPoint(coordinatorHostIP, Utilities.ProcessResponseListenerPort));
                        sckProcess.Send(bufSend);
                    }
                    #endregion
                }
                finally
                {
                    // Re-armed in finally so listening continues after each request.
                    WaitForData();

                }                
            }
            catch (ObjectDisposedException)
            { }
            catch (FormatException)
            {
                //O datagrama não traz um endereço: não há a quem responder, e a escuta continua
                WaitForData();
            }
        }

        /// <summary>
        /// Coloca o processo em modo de escuta do coordenador
        /// </summary>
        private static void WaitForData()
        {
            // Stop may already have closed or nulled the socket; both cases end listening quietly.
            try
            {
                sckListener.BeginReceive(buf, 0, buf.Length, SocketFlags.None, new AsyncCallback(Receive), sckListener);
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
        }

        /// <summary>
        /// Inicia a escuta do coordenador
        /// </summary>
        public static void Start()
        {
            sckListener = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            sckListener.Bind(new IPEndPoint(IPAddress.Any, Utilities.CoordinatorRequestListenerPort));
            _isListening = true; 
            WaitForData();
            Console.WriteLine("Escuta do coordenador começou.");
        }

        /// <summary>
        /// Para a escuta do coordenador
        /// </summary>
        public static void Stop()
        {
            if (sckListener != null)
            {
                sckListener.Close(1);
                sckListener = null;
                _isListening = false;
                Console.WriteLine("Escuta do coordenador terminada.");
            }

        }

        public static bool IsListening
        {
            get { return _isListening; }
        }
    }
}
