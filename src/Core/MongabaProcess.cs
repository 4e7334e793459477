using System;
using System.Collections.Generic;
using System.Timers;
using System.ServiceModel;
using Mongaba.Core.Enumerators;
using Mongaba.Core.ServiceContracts;
using Mongaba.Core.DataContracts;
using static Mongaba.Core.Utilities;
using Mongaba.Core.Factory;

namespace Mongaba.Core
{
    /// <summary>
    /// Classe que representa um processo do Mongaba desta estação local.
    /// </summary>
    /// <remarks>Este processo só será ativado se este host for iniciado como um processo.
    /// Um host "normal" somente gerencia processos remotos, envia e recebe mensagens para processo
    /// remotos, mas não participa dos processos remotos transparentemente.
    /// Caso este host seja iniciado como um processo, passando o parâmetro: -p ou -process na linha de comando,
    /// então este processo se comportará normalmente, recebendo e tratando eventos.
    /// </remarks>
    [ServiceBehavior(Name = "MongabaProcess", InstanceContextMode= InstanceContextMode.Single, ConcurrencyMode=ConcurrencyMode.Multiple)]
    class MongabaProcess : IMongabaProcess
    {
        #region Propriedades privadas
            /// <summary>
            /// The service behaviour makes one instance serve every call, and
            /// ConcurrencyMode.Multiple lets those calls run in parallel. These fields are
            /// therefore read and written from several threads without any lock.
            /// </summary>
            private string _id = null;
            private ProcessStatus _status = ProcessStatus.Normal;
            private DateTime _connectionTime;
            private UserContract _processUser = null; 
            private GroupContract _processGroup = null;
            private bool _isCoordinator;
            /// <summary>
            /// Created in the constructor so that getScore and getContract have a score before
            /// setScore is called. setScore can replace it later.
            /// </summary>
            private ProcessScore _score = null;
        #endregion
        #region Eventos
            /// <summary>
            /// Formato do evento de recebimento de MessageContract.
            /// </summary>
            public event MessageContractReceivedHandle OnMessageContractReceived;
            /// <summary>
            /// Formato do evento de recebimento de requisição de nova coordenação.
            /// </summary>
            public event CoordinationReceivedHandle OnReceiveCoordination;
            /// <summary>
            /// Formato do evento de recebimento da lista de processos.
            /// </summary>
            public event ProcessListReceivedHandle OnProcessListReceived;
            /// <summary>
            /// These events have return values, so when several handlers are attached, the caller
            /// of a multicast invocation gets only the last handler's result.
            /// </summary>
            public event BeginReceiveFileRequestHandle OnBeginReceiveFile;
            public event ReceiveFilePartRequestHandle OnReceiveFilePart;
            public event CancelReceiveFileHandle OnCancelReceiveFile;
            public event EndReceiveFileHandle OnEndReceiveFile;
            public event ReceiveNewCoordinatorHandle OnReceiveNewCoordinator;
        #endregion
        #region Métodos publicos da interface remota
            public string getId()
            {
                return _id;
            }                
            public DateTime getConnectionTime()
            {                
                return _connectionTime;
            }

            /// <summary>
            /// Exceptions thrown by handlers are discarded, including the one raised when no
            /// handler is attached. The operation is one-way, so the caller could not receive them
            /// anyway.
            /// </summary>
            public void ReceiveMessage(MessageContract m)
            {
                try
                {
                    this.OnMessageContractReceived(m);
                }
                catch
                {
                }
            }
        #endregion
        #region Construtores
            /// <summary>
            /// Construtor do processo. Só será válido caso este host opere como um proceso.
            /// </summary>
            /// <param name="user">Usuário associado ao processo</param>
            /// <param name="group">Grupo associado ao processo.</param>
            public MongabaProcess(UserContract user, GroupContract group)
            {
                _connectionTime = DateTime.Now;
                // A fresh GUID for each instance, so a restarted process registers under a
                // different id.
                _id = Guid.NewGuid().ToString();
                _processUser = user;
                _processGroup = group;
                _score = new ProcessScore();
            }
            /// <summary>
            /// Método que é invocado quando este processo recebe uma requisição de iniciar a coordenação.
            /// </summary>
            /// <returns>Retorna true se a coordenação for iniciada com sucesso.</returns>
            public bool ReceiveCoordination()
            {
                try
                {
                    Console.WriteLine("Recebimento de coordenação requisitado");
                    // If the coordination is already running here, the method accepts at once and
                    // does not send the new-coordinator notification again.
                    if (CoordinatorFactory.IsStarted)
                    {
                        Console.WriteLine("Coordenação já iniciada e aceita.");
                        return true;
                    }
                    //Caso este computador já possua um Host de Coordenador iniciado como instância remota não local.

                    CoordinatorFactory.RemoveRemoteInstanceConnection(CoordinatorFactory.CurrentContract.Address);
                    CoordinatorFactory.StartLocalInstance(this.getProcessGroup());
                    

                    // CurrentContract is read again after the start, so the address passed is the
                    // one current after StartLocalInstance. That address also decides
                    // _isCoordinator.
                    this.ReceiveNewCoordinator(CoordinatorFactory.CurrentContract.Address);

                    Console.WriteLine("Coordenação iniciada local.");
                    return true;                    
                }
                catch ( Exception e)
                {
                    Console.WriteLine("Erro erro no recebimento da coordenação. Erro: " + e.Message +  "Stack Trace: " + e.StackTrace  );
                    // Every failure, including one in the notification step, is reported to the
                    // caller as false and not thrown.
                    return false;
                }
            }
        #endregion
        #region Métodos internos
            public ProcessStatus getStatus()
            {
                return _status;
            }
            public UserContract getProcessUser()
            {
                return _processUser;
            }
            public GroupContract getProcessGroup()
            {
                return _processGroup;
            }
            public void ReveiveProcessList(ProcessContract[] plist)
            {
                try
                {
                    OnProcessListReceived(plist);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Erro no recebimento da lista de processos: " + e.Message);
                }
            }
            public void RenewScore()
            {
                this._score.refreshScore();
            }
            public void setScore(ProcessScore score)
            {
                this._score = score;
            }
            /// <summary>
            /// A new snapshot is built on each call. Address comes from HostIp at call time and is
            /// not stored in the process.
            /// </summary>
            public ProcessContract getContract()
            {
                return new ProcessContract
                {
                    Address = HostIp.ToString(),
                    Id = this._id,
                    IsCoordinator = this._isCoordinator,
                    Score = this._score.getScore(),
                    Status = this._status,
                    User = this._processUser
                
                };

            }
            public float getScore()
            {
                return this._score.getScore();
            }
            public bool Ping()
            {
                return true;
            }

        #endregion
        #region IMongabaProcess Members
        /// <summary>
        /// Método chamado por a coordenação para enviar requisições de criação de novos arquivos
        /// em no cache compartilhado.
        /// </summary>
        /// <param name="fileName">O nome de arquivo. Para subpastas utilize barras \ (invertidas do Windows).</param>
        /// <param name="operationGuid">O guid de operação. Sempre é fornecido pela coordenação e deve ser utilizado 
        /// em todas as chamadas de criação e recebimento de arquivos.</param>
        /// <param name="fileBytes">Quantidade total de bytes que o arquivo deverá ter quando terminada a operação.</param>
        /// <param name="pContract">O contrato do processo que originou a operação. Este processo que está recebendo
        /// a requisição deve manter este contrato e utilizar-lo quando chamar o procedimento ReceiveFilePart.</param>
        /// <returns>Retorna true se o processo estiver apto a receber o arquivo.</returns>
        public bool BeginReceiveFile(string fileName, string operationGuid, long fileBytes, ProcessContract pContract)
        {
            Console.WriteLine(string.Format("Requisição de recebimento de arquivo do usuário {0}.", pContract.User.Name));
            // Only the result of the last attached handler is returned to the coordination.
            return this.OnBeginReceiveFile(fileName, operationGuid, fileBytes, pContract);
        }
        /// <summary>
        /// Método chamado pela coordenação para enviar partes dos arquivos para o solicitante da operação.
        /// </summary>
        /// <param name="operationGuid">O guid da operação que foi definido na chamada de BeginReceiveFile.</param>
        /// <param name="data">Um vetor de bytes contendo a parte do arquivo que esta sendo entregue.</param>
        /// <param name="offset">O posicionamento a partir do byte zero da parte dada no argumento parameter1.</param>
        /// <param name="count">A quantidade de ytes dada no arguemtno parametro1.</param>
        /// <param name="pContract">O contrato do processo solicitante.
        /// Este parametro deve OBRIGATORIAMENTE ser recebido do BeginReceiveFile.</param>
        /// <returns>Retorna true caso a parte do arquivo seja recebida sem erros. Caso contrário retorna
        /// falso, cancelando todo o processo de recebimento.</returns>
        public bool ReceiveFilePart(string operationGuid, byte[] data, int offset, int count, ProcessContract pContract)
        {
            // GetInvocationList returns a copy, so removing a handler inside the loop does not
            // disturb the iteration. The first handler that returns true accepts the part, and the
            // rest are not called.
            foreach (ReceiveFilePartRequestHandle e in
             OnReceiveFilePart.GetInvocationList())
            {
                try
                {

                    if (e(operationGuid, data, offset, count, pContract))
                        return true;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Erro no recebimento de arquivo. " + ex.Message );
                    // A handler that throws is detached and is not offered any later part.
                    OnReceiveFilePart -= e;
                }
            }
            // Also reached when every handler returned false or threw. Per the contract, this
            // tells the coordination to cancel the whole transfer.
            return false;
        }
        /// <summary>
        /// Método que recebe uma requisição de cancelamento de recebimento de arquivos.
        /// A partir do momento em que este método é chamado, o procedimento ReceiveFilePart não deve ser mais
        /// invocado para a operação cancelada.
        /// </summary>
        /// <param name="operationGuid">O guid de operação.</param>
        /// <param name="pContract">O contrato de processo solicitante.</param>
        public void CancelReceiveFile(string operationGuid, ProcessContract pContract)
        {
            // Handlers run before the log line, so an exception from a handler skips the log.
            OnCancelReceiveFile(operationGuid, pContract);
            Console.WriteLine(string.Format("Requisição de cancelamento de recebimento de arquivo do usuário {0}.", pContract.User.Name));
        }
        /// <summary>
        /// Método que notifica o destino de que todas as partes do arquivo foram enviadas e a operação foi bem sucedida.
        /// </summary>
        /// <param name="operationGuid">O guid de operação.</param>
        /// <param name="pContract">O contrato de processo solicitante.</param>
        public void EndReceiveFile(string operationGuid, ProcessContract pContract)
        {
            this.OnEndReceiveFile(operationGuid, pContract);
        }
        /// <summary>
        /// Método invocado quando este host recebeu uma notificação de que a nova coordenação foi iniciada.
        /// </summary>
        /// <param name="coordAddress">O endereço (IP) do host que está iniciando a coordenação.</param>
        public void ReceiveNewCoordinator(string coordAddress)
        {
            Console.WriteLine("Requisição de recebimento de nova coordenação.");
            // This must be set before the event is raised, so handlers calling getContract already
            // see the new flag. The match is an exact string comparison with HostIp.ToString().
            _isCoordinator = coordAddress == HostIp.ToString();
            OnReceiveNewCoordinator(coordAddress);
        }
        #endregion
    }
}
