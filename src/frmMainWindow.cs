using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Mongaba.Core;
using Mongaba.Core.DataContracts;
using Mongaba.Core.Exceptions;
using Mongaba.Core.Factory;
using Mongaba.Core.Listeners;
using Mongaba.Core.ServiceContracts;

namespace Mongaba
{
    /// <summary>
    /// Tela principal: escolha do endereço, criação, busca e entrada em grupos e lista de usuários do grupo.
    /// </summary>
    internal partial class frmMainWindow : Form
    {
        /// <summary>
        /// Processo local desta estação, iniciado ao criar ou entrar em um grupo.
        /// </summary>
        internal static MongabaProcess LocalProcess { get; private set; }

        /// <summary>
        /// Processos do grupo, recebidos da coordenação, indexados pelo Id do processo.
        /// </summary>
        internal static Dictionary<string, ProcessContract> ProcessContractList = new Dictionary<string, ProcessContract>();

        //Coordenadores encontrados na última busca, na ordem de lstGroups
        private List<CoordinatorContract> _groups = new List<CoordinatorContract>();

        /// <summary>
        /// Construtor
        /// </summary>
        public frmMainWindow()
        {
            InitializeComponent();
            this.Icon = Mongaba.Properties.Resources.Mongaba;
        }

        /// <summary>
        /// Lista os endereços IP da máquina; o primeiro é escolhido.
        /// </summary>
        private void frmMainWindow_Load(object sender, EventArgs e)
        {
            cmbIp.Items.AddRange(Utilities.AvailableIps);
            if (cmbIp.Items.Count > 0)
                cmbIp.SelectedIndex = 0;
        }

        /// <summary>
        /// O endereço escolhido passa a ser o endereço desta estação.
        /// </summary>
        private void cmbIp_SelectedIndexChanged(object sender, EventArgs e)
        {
            Utilities.HostIp = (IPAddress)cmbIp.SelectedItem;
        }

        private void btnCreateGroup_Click(object sender, EventArgs e)
        {
            CreateGroup(txtUserName.Text, txtGroupName.Text);
        }

        private void btnFindGroups_Click(object sender, EventArgs e)
        {
            FindGroups();
        }

        private void btnJoinGroup_Click(object sender, EventArgs e)
        {
            if (lstGroups.SelectedIndex >= 0)
                JoinGroup(_groups[lstGroups.SelectedIndex], txtUserName.Text);
        }

        /// <summary>
        /// Cria um grupo novo coordenado por esta estação.
        /// </summary>
        /// <param name="userName">Nome do usuário local.</param>
        /// <param name="groupName">Nome do grupo.</param>
        internal void CreateGroup(string userName, string groupName)
        {
            try
            {
                GroupContract group = new GroupContract { Id = Utilities.GenerateUniqueIdentifier(), Name = groupName };
                StartLocalProcess(group, userName);
                CoordinatorFactory.StartLocalInstance(group);
                CoordinatorFactory.GetLocalInstance().RegisterProcess(LocalProcess.getContract());
                InGroup(string.Format("Grupo {0} criado.", groupName));
            }
            catch (Exception ex)
            {
                lblStatus.Text = ex.Message;
            }
        }

        /// <summary>
        /// Procura os coordenadores da rede por broadcast e lista os seus grupos.
        /// </summary>
        internal void FindGroups()
        {
            grpGroup.Enabled = false;
            lblStatus.Text = "Procurando grupos...";
            bgwFindGroups.RunWorkerAsync();
        }

        private void bgwFindGroups_DoWork(object sender, DoWorkEventArgs e)
        {
            IPAddress[] addresses;
            ResponseListener.Start();
            try
            {
                ResponseListener.Refresh();
                Thread.Sleep(2000);
                addresses = ResponseListener.GetResponseList();
            }
            finally
            {
                //A porta de respostas fica livre para o coordenador que esta estação vier a ser
                ResponseListener.Stop();
            }

            List<CoordinatorContract> groups = new List<CoordinatorContract>();
            foreach (IPAddress address in addresses.Distinct())
            {
                try
                {
                    groups.Add(CoordinatorFactory.GetRemoteInstance(address.ToString()).getContract());
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Erro na consulta ao coordenador " + address + ": " + ex.Message);
                }
            }
            e.Result = groups;
        }

        private void bgwFindGroups_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            grpGroup.Enabled = true;
            if (e.Error != null)
            {
                lblStatus.Text = e.Error.Message;
                return;
            }
            _groups = (List<CoordinatorContract>)e.Result;
            lstGroups.Items.Clear();
            foreach (CoordinatorContract coordinator in _groups)
                lstGroups.Items.Add(string.Format("{0} ({1})", coordinator.Group.Name, coordinator.Address));
            lblStatus.Text = string.Format("{0} grupo(s) encontrado(s).", _groups.Count);
        }

        /// <summary>
        /// Entra no grupo de um coordenador encontrado.
        /// </summary>
        /// <param name="coordinator">Contrato do coordenador do grupo.</param>
        /// <param name="userName">Nome do usuário local.</param>
        internal void JoinGroup(CoordinatorContract coordinator, string userName)
        {
            try
            {
                IMongabaCoordinator remote = CoordinatorFactory.GetRemoteInstance(coordinator.Address);
                if (remote.getProcesses().Any(p => p.User.Name == userName))
                    throw new UserNameAlreadyExistsException();

                StartLocalProcess(coordinator.Group, userName);
                CoordinatorFactory.CurrentContract = coordinator;
                remote.RegisterProcess(LocalProcess.getContract());
                InGroup(string.Format("Conectado ao grupo {0}.", coordinator.Group.Name));
            }
            catch (Exception ex)
            {
                lblStatus.Text = ex.Message;
            }
        }

        /// <summary>
        /// Inicia o processo local e trata os seus eventos.
        /// </summary>
        private void StartLocalProcess(GroupContract group, string userName)
        {
            ProcessFactory.StartLocalInstance(group, new UserContract { Name = userName });
            LocalProcess = (MongabaProcess)ProcessFactory.GetLocalInstance();
            LocalProcess.OnProcessListReceived += new ProcessListReceivedHandle(LocalProcess_OnProcessListReceived);
            LocalProcess.OnMessageContractReceived += new MessageContractReceivedHandle(LocalProcess_OnMessageContractReceived);
            LocalProcess.OnBeginReceiveFile += new BeginReceiveFileRequestHandle(LocalProcess_OnBeginReceiveFile);
            LocalProcess.OnReceiveNewCoordinator += new ReceiveNewCoordinatorHandle(LocalProcess_OnReceiveNewCoordinator);
        }

        /// <summary>
        /// Esta estação está em um grupo: criar, procurar e entrar não são mais oferecidos.
        /// </summary>
        private void InGroup(string status)
        {
            grpGroup.Enabled = false;
            lblStatus.Text = status;
        }

        /// <summary>
        /// Retorna a coordenação do endereço informado, a local quando o endereço é desta estação.
        /// </summary>
        private static IMongabaCoordinator GetCoordinator(string address)
        {
            if (address == Utilities.HostIp.ToString())
                return CoordinatorFactory.GetLocalInstance();
            return CoordinatorFactory.GetRemoteInstance(address);
        }

        void LocalProcess_OnProcessListReceived(ProcessContract[] ipl)
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                ProcessContractList = ipl.ToDictionary(p => p.Id);
                string[] names = ipl.Select(p => p.User.Name).ToArray();
                if (!names.SequenceEqual(lstUsers.Items.Cast<string>()))
                {
                    lstUsers.Items.Clear();
                    lstUsers.Items.AddRange(names);
                }
            }));
        }

        void LocalProcess_OnMessageContractReceived(MessageContract m)
        {
            BeginInvoke(new MethodInvoker(() => frmSession.DeliverMessage(m)));
        }

        bool LocalProcess_OnBeginReceiveFile(string fileName, string operationGuid, long fileBytes, ProcessContract pContract)
        {
            return (bool)Invoke(new Func<bool>(() => new frmFileTransfer(FileTransferMode.Receive, pContract).ReceiveFile(fileName, operationGuid, fileBytes)));
        }

        void LocalProcess_OnReceiveNewCoordinator(string coordinatorAddress)
        {
            try
            {
                IMongabaCoordinator coordinator = GetCoordinator(coordinatorAddress);
                coordinator.RegisterProcess(LocalProcess.getContract());
                CoordinatorFactory.CurrentContract = coordinator.getContract();
                Console.WriteLine("Processo local registrado com o novo coordenador " + coordinatorAddress);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro no registro com o novo coordenador: " + ex.Message);
            }
        }

        /// <summary>
        /// Abre uma conversa com o usuário escolhido.
        /// </summary>
        private void lstUsers_DoubleClick(object sender, EventArgs e)
        {
            ProcessContract receiver = ProcessContractList.Values.FirstOrDefault(p => p.User.Name == (string)lstUsers.SelectedItem);
            if (receiver != null && receiver.Id != LocalProcess.getId())
                frmSession.OpenSession(LocalProcess.getContract(), receiver);
        }

        private void tsmDebug_Click(object sender, EventArgs e)
        {
            MongabaProgram.Debug.Show();
        }

        private void tsmAbout_Click(object sender, EventArgs e)
        {
            new frmAboutBox().Show();
        }

        private void tsmExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sai do grupo e para os serviços locais.
        /// </summary>
        private void frmMainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (LocalProcess != null && CoordinatorFactory.CurrentContract != null)
                    GetCoordinator(CoordinatorFactory.CurrentContract.Address).UnRegisterProcess(LocalProcess.getId());
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro na saída do grupo: " + ex.Message);
            }
            CoordinatorFactory.StopLocalInstance();
            ProcessFactory.StopLocalInstance();
        }
    }
}
