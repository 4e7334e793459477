/*
 * Shows one chat window per remote process, kept in a static dictionary keyed by that process's Id
 * so that incoming messages and user requests reach the same window. DeliverMessage and
 * OpenSession create or reuse a window. SendMessage echoes the text locally and hands it to a
 * BackgroundWorker that calls the remote process, while a queue holds messages typed during a send
 * so they leave one at a time and in order. A failed send marks the partner as gone and
 * unregisters the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Mongaba.Properties;
using Mongaba.Core.Factory;
using Mongaba.Core.DataContracts;
using Mongaba.Core.ServiceContracts;
using System.ServiceModel;
using System.IO;

namespace Mongaba
{
    internal partial class frmSession : Form
    {
        private static Dictionary<string, frmSession> activeSessions = null;

        private static Dictionary<string, frmSession> ActiveSessions
        {
            get
            {
                if (activeSessions == null)
                {
                    activeSessions = new Dictionary<string, frmSession>();
                }
                return activeSessions;
            }
        }
        public frmSession(ProcessContract sender, ProcessContract receiver)
        {
            InitializeComponent();
            Icon = Resources.Mongaba;
            _localProcess = sender;
            _remoteProcess = receiver;
            this.Text = String.Format("Mongaba - Conversando com {0}", receiver.User.Name);
        }

        internal static void DeliverMessage(MessageContract m)
        {
            if (!ActiveSessions.ContainsKey(m.SenderId))
            {
                // A sender with no window yet gets one opened first, built from the local contract
                // and the sender's entry in the main window's process list.
                OpenSession(frmMainWindow.LocalProcess.getContract(), frmMainWindow.ProcessContractList[m.SenderId]);
            }

            ActiveSessions[m.SenderId].WriteMessage(m);
            ActiveSessions[m.SenderId].Show();
            ActiveSessions[m.SenderId].Activate();
        }

        internal static void OpenSession(ProcessContract sender, ProcessContract receiver)
        {
            // Re-showing an existing window instead of adding a new one avoids the duplicate-key
            // exception that Dictionary.Add would throw.
            if (ActiveSessions.ContainsKey(receiver.Id))
            {
                ActiveSessions[receiver.Id].Show();
                ActiveSessions[receiver.Id].Activate();
            }
            else
            {
                frmSession fs = new frmSession(sender, receiver);
                ActiveSessions.Add(receiver.Id, fs);
                fs.Show();
                fs.Activate();
            }
        }

        private ProcessContract _localProcess
        {
            get;
            set;
        }

        private ProcessContract _remoteProcess
        {
            get;
            set;
        }

        //Mensagens que aguardam a entrega da anterior
        private Queue<MessageContract> _pendingMessages = new Queue<MessageContract>();

        private void SendMessage(string message)
        {
            MessageContract m = new MessageContract();
            m.ReceiverId = _remoteProcess.Id;
            m.SenderId = _localProcess.Id;
            m.Body = message;
            m.Date = DateTime.Now;
            txtWriter.Text = string.Empty;
            WriteMessage(m);
            // Only one send runs at a time. While the worker is busy the message waits in
            // _pendingMessages and RunWorkerCompleted sends it later; the local echo above happens
            // at once either way.
            if (bgwSendMessage.IsBusy)
                _pendingMessages.Enqueue(m);
            else
                bgwSendMessage.RunWorkerAsync(m);
        }

        private void WriteMessage(MessageContract message)
        {
            ProcessContract process = null;
            if (message.SenderId == _localProcess.Id)
            {
                process = _localProcess;
            }
            else
            {
                process = _remoteProcess;
            }

            txtMessages.Text += String.Format("{0} - {1} Diz: {2}\r\n", 
                message.Date.ToString("HH:mm:ss"), 
                process.User.Name,
                message.Body);

            txtMessages.SelectionStart = txtMessages.Text.Length;
            txtMessages.ScrollToCaret();
        }

        private void txtWriter_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(txtWriter.Text))
            {
                SendMessage(txtWriter.Text);
            }
        }

        private void frmSession_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the user closes a window that is still in ActiveSessions, it is hidden rather
            // than closed, so later messages can reuse it. Once the window is removed from the
            // dictionary, or for other close reasons, closing proceeds.
            if (e.CloseReason == CloseReason.UserClosing && ActiveSessions.ContainsValue(this))
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void txtWriter_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyUp fires after the multiline box has already inserted the line break, so the last
            // Environment.NewLine.Length characters are cut before sending. For example, "oi\r\n"
            // has length 4, greater than 2, and sends "oi"; a bare line break leaves length 2,
            // which only clears the box.
            if (e.KeyCode == Keys.Enter)
            {
                if (txtWriter.Text.Length > Environment.NewLine.Length)
                {
                    txtWriter.Text = txtWriter.Text.Substring(0, txtWriter.Text.Length - Environment.NewLine.Length);
                    SendMessage(txtWriter.Text);
                }
                else
                {
                    txtWriter.Text = string.Empty;
                }
            }
        }

        private void frmSession_Shown(object sender, EventArgs e)
        {
            txtWriter.Focus();
        }

        private void tsmAbout_Click(object sender, EventArgs e)
        {
            new frmAboutBox().Show();
        }

        private void tsmSendFile_Click(object sender, EventArgs e)
        {
            ofdSender.ShowDialog();
        }

        private void SendFile(string filePath, string fileName)
        {
            new frmFileTransfer(FileTransferMode.Send, _remoteProcess).SendFile(filePath, fileName);
        }

        private void frmSession_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void frmSession_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (files.Count() > 0)
                {
                    // Only the first dropped file is sent; FileInfo supplies both the full path
                    // and the bare name.
                    string file = files.First();
                    FileInfo fi = new FileInfo(file);
                    SendFile(fi.FullName, fi.Name);
                }
            }
        }

        private void ofdSender_FileOk(object sender, CancelEventArgs e)
        {
            // FileName is the full path and SafeFileName the name alone.
            SendFile(ofdSender.FileName, ofdSender.SafeFileName);
        }

        private void bgwSendMessage_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread. An exception from the remote call reaches RunWorkerCompleted
            // as e.Error, and the finally block releases the connection whether the call succeeds
            // or fails.
            IMongabaProcess remoteProcess = ProcessFactory.GetRemoteInstance(_remoteProcess.Address);
            MessageContract m = e.Argument as MessageContract;
            try
            {
                remoteProcess.ReceiveMessage(m);
            }
            finally
            {
                ProcessFactory.RemoveRemoteInstanceConnection(_remoteProcess.Address);
            }
        }

        private void bgwSendMessage_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed send is taken as the partner disconnecting: input is locked and the window
            // is unregistered, so the next message or OpenSession for that Id builds a new window.
            // Messages still queued stay unsent.
            if (e.Error != null)
            {
                txtMessages.Text += String.Format("{0} - O usuário {1} desconectou-se.\r\n",
                    DateTime.Now.ToString("HH:mm:ss"),
                    _remoteProcess.User.Name);

                txtMessages.SelectionStart = txtMessages.Text.Length;
                txtMessages.ScrollToCaret();

                txtWriter.ReadOnly = true;
                ActiveSessions.Remove(_remoteProcess.Id);
            }
            else if (_pendingMessages.Count > 0)
            {
                bgwSendMessage.RunWorkerAsync(_pendingMessages.Dequeue());
            }
        }

        private void tsmCloseSession_Click(object sender, EventArgs e)
        {
            // Removing first matters: once the window is out of ActiveSessions,
            // frmSession_FormClosing no longer cancels, so Close really closes it.
            ActiveSessions.Remove(_remoteProcess.Id);
            Close();
        }
    }
}
