using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mongaba.Core;
using Mongaba.Core.DataContracts;
using System.ServiceModel;
using System.IO;
using Mongaba.Core.ServiceContracts;

namespace Mongaba
{
    /// <summary>
    /// Tela para envio e recebimento de arquivos
    /// </summary>
    internal partial class frmFileTransfer : Form
    {
        
        /// <summary>
        /// The mode only picks the title here; the transfer itself starts later through SendFile or
        /// ReceiveFile.
        /// </summary>
        internal frmFileTransfer(FileTransferMode mode,ProcessContract pRemoteContract)
        {
            InitializeComponent();
            this.Icon = Properties.Resources.Mongaba;
            _mode = mode;
            _remoteContract = pRemoteContract;
            _localContract = frmMainWindow.LocalProcess.getContract();
            if (mode == FileTransferMode.Receive)
            {
                this.Text = string.Format("Recebendo arquivo de {0}.", pRemoteContract.User.Name);
            }
            else
            {
                this.Text = string.Format("Enviando arquivo para {0}.", pRemoteContract.User.Name);
            }
            lblDescription.Text = "Aguardando...";
        }
        //enumerador com tipos de transferência de arquivo
        private FileTransferMode _mode;
        //Processo remoto
        private ProcessContract _remoteContract;
        //Processo local
        private ProcessContract _localContract;
        //Nome do arquivo seguro
        private string _safeFileName;
        //Guid de identificação da operação
        private string _operationGuid;
        //Bytes recebidos durante a operação
        private long _bytesReceived = 0;
        //Bytes lidos durante a operação
        private int _bytesRead = 0;        
        //Tamanho do arquivo
        private long _fileLength = 0;
        //Caminho onde o arquivo será salvo
        private string _filePath;
        //Stream do arquivo
        private FileStream _flStream;
        //Indica se o cliente cancelou a operação
        private bool stopOperation = false;
        //indica se a operação terminou ou não
        private bool finished = false;


        /// <summary>
        /// Envia o arquivo para o usuário desejado
        /// </summary>
        /// <param name="filePath">Caminho onde se encontra o arquivo</param>
        /// <param name="safeFileName">Nome do arquivo sem o caminho</param>
        internal void SendFile(string filePath, string safeFileName)
        {
            //Copia as informações para variáveis globais
            _filePath = filePath;
            _safeFileName = safeFileName;

            Show();
            lblDescription.Text = "Aguardando a aceitação do usuário...";
            lblFileName.Text = string.Format("Nome do arquivo: {0}",safeFileName);
            lblFileLength.Text = string.Empty;

            // The service calls run on the worker so the form stays responsive while the remote
            // user decides.
            bgwSendFile.RunWorkerAsync();
            
        }

        /// <summary>
        /// Recebe o arquivo enciado pelo usuário desejado
        /// </summary>
        /// <param name="fileName">Nome do arquivo</param>
        /// <param name="operationGuid">Guid de identificação da operação</param>
        /// <param name="fileLength">Tamanho do arquivo a ser recebido</param>
        internal bool ReceiveFile(string fileName, string operationGuid, long fileLength)
        {
            //Copia as informações para variáveis globais
            _safeFileName = fileName;
            _fileLength = fileLength;
            _operationGuid = operationGuid;


            //Atualiza os rótulos de nome do arquivo e tamanho
            lblFileName.Text = string.Format("Nome do arquivo: {0}", fileName);
            lblFileLength.Text = string.Format("Tamanho: {0} bytes", fileLength);

            //Pede a confirmação do usuário
            string confirmMessage = string.Format("O usuário {0} deseja te enviar o arquivo {1}, com {2} bytes. Confirma o recebimento do arquivo?", this._remoteContract.User.Name, this._safeFileName, fileLength);
            DialogResult btn = MessageBox.Show(confirmMessage, "Recebimento de arquivo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            
            // Returns false, without showing the form, when the user refuses or cancels the folder
            // dialog.
            if (btn == DialogResult.Yes)
            {

                //Se o usuário aceitar, joga numa pasta
                DialogResult folderBrowserResult = fbdReceive.ShowDialog();

                //e inicia o recebimento
                if (folderBrowserResult == DialogResult.Cancel)
                {

                    return false;

                }
                else
                {

                    Show();
                    //Se o usuário escolher uma pasta válida, atualiza o endereço onde o arquivo será salvo e esconde a tela de confirmação
                    _filePath = fbdReceive.SelectedPath + @"\" + Path.GetFileName(_safeFileName);

                    // FileMode.Create overwrites an existing file of the same name.
                    _flStream = new FileStream(_filePath, FileMode.Create,FileAccess.Write);

                    // Handlers are attached only after the stream exists, since each one writes to
                    // or closes it.
                    frmMainWindow.LocalProcess.OnReceiveFilePart += new ReceiveFilePartRequestHandle(LocalProcess_OnReceiveFilePart);
                    frmMainWindow.LocalProcess.OnCancelReceiveFile += new CancelReceiveFileHandle(LocalProcess_OnCancelReceiveFile);
                    frmMainWindow.LocalProcess.OnEndReceiveFile += new EndReceiveFileHandle(LocalProcess_OnEndReceiveFile);

                    return true;
                }

            }
            else
            {
                return false;
            }
 
        }

        void LocalProcess_OnEndReceiveFile(string operationGuid, ProcessContract p)
        {
            // Events arrive for every transfer; only the matching sender and operation id are
            // handled.
            if ((p.Id == this._remoteContract.Id)  && (this._operationGuid == operationGuid))
            {
                //O WCF chama fora da thread da tela
                if (InvokeRequired)
                {
                    // BeginInvoke re-runs this on the UI thread without blocking the service call.
                    BeginInvoke(new EndReceiveFileHandle(LocalProcess_OnEndReceiveFile), operationGuid, p);
                    return;
                }
                _flStream.Close();
                // Set before Close: Close() from code also reports UserClosing, so without this
                // the cancel prompt would appear.
                finished = true;
                Close();
            }
        }

        void LocalProcess_OnCancelReceiveFile(string operationGuid, ProcessContract p)
        {
            if ((p.Id == this._remoteContract.Id) && (this._operationGuid == operationGuid))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new CancelReceiveFileHandle(LocalProcess_OnCancelReceiveFile), operationGuid, p);
                    return;
                }
                MessageBox.Show("Cancelado pelo usuário de origem");
                finished = true;
                _flStream.Close();
                File.Delete(_filePath);
                Close();
            }
        }

        bool LocalProcess_OnReceiveFilePart(string operationGuid, byte[] data, int offset, int count, ProcessContract pContract)
        {
            if ((pContract.Id == this._remoteContract.Id) && (this._operationGuid == operationGuid))
            {
                if (InvokeRequired)
                {
                    // Invoke blocks, unlike BeginInvoke, because the sender waits for the returned
                    // bool to decide whether to go on.
                    return (bool)Invoke(new ReceiveFilePartRequestHandle(LocalProcess_OnReceiveFilePart), operationGuid, data, offset, count, pContract);
                }
                try
                {
                    // After the local user cancels, parts are refused, so the sender stops with
                    // its destination-cancelled message.
                    if (!stopOperation)
                    {
                        _bytesReceived += count;
                        _flStream.Write(data, offset, count);
                        // Long arithmetic before conversion: 32,500 of 65,000 bytes gives 50.
                        int perc = Convert.ToInt32(_bytesReceived * 100 / _fileLength);
                        pgbTransfer.Value = perc;
                        lblDescription.Text = string.Format("Recebendo o arquivo... {0}%", perc);
                        
                        return true;
                        
                    }
                }
                catch
                {
                    
                   
                    // Any write or progress failure answers false, which ends the send loop on the
                    // remote side.
                    return false;

                }
                

            }
                return false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            
            Close();
        }

        private void frmFileTransfer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes reported as UserClosing ask for confirmation, and only while the
            // transfer is unfinished.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (!finished)
                {
                    if (_mode == FileTransferMode.Receive)
                    {
                        // Keeps the form open when the user declines to cancel.
                        e.Cancel = !cancelReceive();
                    }
                    else
                    {
                        e.Cancel = !cancelSend();
                    }
                }
            }
        }

        /// <summary>
        /// Cancela o recebimento do arquivo
        /// </summary>
        private bool cancelReceive() 
        {
            string confirmMessage = "Deseja cancelar o recebimento do arquivo?";
            DialogResult btn = MessageBox.Show(confirmMessage, "Recebimento de arquivo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            
            if (btn == DialogResult.Yes)
            {
                stopOperation = true;
                // The stream is closed first so the partial file can be deleted.
                _flStream.Close();
                File.Delete(_filePath);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Cancela o envio do arquivo
        /// </summary>
        /// <returns></returns>
        private bool cancelSend()
        {
            string confirmMessage = "Deseja cancelar o envio do arquivo?";
            DialogResult btn = MessageBox.Show(confirmMessage, "Envio de arquivo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (btn == DialogResult.Yes)
            {
                // CancelAsync only raises a flag that the worker checks once per chunk; the
                // receiver is told directly so it can discard its partial file.
                bgwSendFile.CancelAsync();
                IMongabaProcess remote = Core.Factory.ProcessFactory.GetRemoteInstance(_remoteContract.Address);
                remote.CancelReceiveFile(_operationGuid, _localContract);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Trabalho em background que controla o envio do arquivo
        /// </summary>
        private void bgSendFile_DoWork(object sender, DoWorkEventArgs e)
        {

            //Processo remoto para qual o arquivo será enviado
            NetTcpBinding b = new NetTcpBinding();
            b.Name = _remoteContract.Address;

            // Raised above the default 16,384-byte array quota; each part sent below holds up to
            // 65,000 bytes.
            b.ReaderQuotas.MaxArrayLength = 128000;
            b.ReaderQuotas.MaxBytesPerRead = 128000;

            b.TransferMode = TransferMode.Buffered;

            //Desabilitando as características de segurança
            b.Security.Mode = SecurityMode.None; //Envia dados sem criptografia
            b.Security.Transport.ClientCredentialType = TcpClientCredentialType.None; //Envia credenciais do cliente sem algoritmo de criptografia 
            b.Security.Transport.ProtectionLevel = System.Net.Security.ProtectionLevel.None; //Tipo de proteção dos dados 

            //Abre um chanel para o processo remoto
            ChannelFactory<IMongabaProcess> cFac = new ChannelFactory<IMongabaProcess>(b, Utilities.generateProcessEndPointAddress(_remoteContract.Address));

            try
            {
                //Recupera a referência do processo remoto
                IMongabaProcess remote = cFac.CreateChannel();
                    

                FileInfo fileInfo = new FileInfo(_filePath);
            
                // The length is taken before reading; it is announced to the receiver and is the
                // divisor for the percentage.
                _fileLength = fileInfo.Length;
                try
                {
                    _flStream = fileInfo.OpenRead();
                }
                catch (IOException)
                {
                    // A locked file ends the work here; finally still closes the channel factory.
                    e.Result = "O arquivo está sendo utilizado por outro processo";
                    return;
                }

            
                // A fresh id per send; the receiver ignores parts whose id does not match.
                _operationGuid = Guid.NewGuid().ToString();

                //notifica o início do envio do arquivo
                if (remote.BeginReceiveFile(this._safeFileName, _operationGuid, this._fileLength, frmMainWindow.LocalProcess.getContract()))
                {

                    //Buffer de envio
                    byte[] buffer = new byte[65000];

                    //Bytes enviados, para a barra de transferência
                    float bytesSent = 0;
                    // The last read may be shorter than the buffer, so only _bytesRead bytes are
                    // sent.
                    while ((_bytesRead = _flStream.Read(buffer, 0, buffer.Length)) > 0) 
                    {
                        // Throttles each chunk by 100 ms: a 650,000-byte file is ten chunks, at
                        // least one second of delay.
                        System.Threading.Thread.Sleep(100);

                        //adiciona os bytes lidos na variável de controle de bytes lidos
                        bytesSent += _bytesRead;

                        //Calcula o percentual lido
                        int percentage = Convert.ToInt32(bytesSent * 100 / _fileLength);

                        //Informa a porcentagem para a thread da tela
                        bgwSendFile.ReportProgress(percentage);

                        // Checked before sending, so after a cancel no further part reaches the
                        // receiver.
                        if (bgwSendFile.CancellationPending) 
                        {
                            e.Result = "Recebimento cancelado pelo usuário de origem.";
                            return;
                        }

                        //envia os bytes lidos no buffer
                        if (!remote.ReceiveFilePart(_operationGuid, buffer, 0, _bytesRead,this._localContract))
                        {
                            e.Result = "Recebimento cancelado pelo usuário de destino.";
                            return;
                        }
                    }
                
                    // Sent only after the whole file is read, so the receiver can close its stream
                    // and form.
                    remote.EndReceiveFile(_operationGuid, this._localContract);

                    e.Result = "Arquivo enviado com sucesso.";
                }
                else
                {
                    e.Result = "O usuário recusou o arquivo.";
                }
            }
            finally
            {
                //Libera o arquivo e a conexão com o processo remoto
                if (_flStream != null)
                    _flStream.Close();
                // Close can throw on a faulted channel; Abort then releases it without throwing.
                try
                {
                    cFac.Close();
                }
                catch (Exception)
                {
                    cFac.Abort();
                }
            }
        }

        private void bgSendFile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Exceptions thrown in DoWork surface here; either way the form closes afterwards.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Result != null)
            {
                MessageBox.Show(e.Result.ToString());
            }
            // Same reason as on receive: without it Close would trigger the cancel prompt.
            finished = true;
            Close();
        }

        private void bgSendFile_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //Atualiza a barra de progresso com a porcentagem do arquivo enviado
            pgbTransfer.Value = e.ProgressPercentage;
            lblDescription.Text = string.Format("Enviando o arquivo. {0}%", e.ProgressPercentage);
        }

        
    }
}
