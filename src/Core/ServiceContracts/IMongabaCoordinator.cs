using System.ServiceModel;
using Mongaba.Core.DataContracts;
using Mongaba.Core.Enumerators;
using Mongaba.Core;

namespace Mongaba.Core.ServiceContracts
{
    /// <summary>
    /// Interface e ServiceContract do Coordenador Mongaba.
    /// </summary>
    [ServiceContract(Name = "IMongabaCoordinator", ProtectionLevel = System.Net.Security.ProtectionLevel.None, SessionMode = SessionMode.Allowed)]
    interface IMongabaCoordinator
    {
       /// <summary>
       /// Operação que retorna informações sobre os processos registrados na coordenação.
       /// </summary>
       /// <returns>Um vetor de objetos ProcessContract.</returns>
       [OperationContract(Name = "getProcesses", IsOneWay = false)]
       ProcessContract[] getProcesses();
       /// <summary>
       /// Operação que registra um processo remoto com a coordenação.
       /// </summary>
       /// <param name="p">O objeto ProcessContract que representa o processo.</param>
       /// <returns>Retorna true caso o registro tenha sido feito com sucesso.</returns>
       [OperationContract(Name = "RegisterProcess", IsOneWay = false)]
       bool RegisterProcess(ProcessContract p);
       /// <summary>
       /// Retira o registro de um processo com a coordenação.
       /// </summary>
       /// <param name="processId">O Id do processo a ser removido.</param>
       [OperationContract(Name = "UnRegisterProcess", IsOneWay = true)]
       void UnRegisterProcess(string processId);
       /// <summary>
       /// Retorna informações sobre o grupo deste coordenador.
       /// </summary>
       /// <returns>Um objeto GroupContract.</returns>
       [OperationContract(Name = "getGroup", IsOneWay = false)]
       GroupContract getGroup();
       /// <summary>
       /// Recupera o ID da coordenação.
       /// </summary>
       /// <returns>O ID da coordenação.</returns>
       [OperationContract(Name = "getID", IsOneWay = false)]
       string getId();
       /// <summary>
       /// Recupera o status da coordenação.
       /// </summary>
       /// <returns>Objeto que enumera os estados possíveis da coordenação.</returns>
       [OperationContract(Name = "getStatus", IsOneWay = false)]
       CoordinatorStatus getStatus();
       /// <summary>
       /// Operação que retorna os coordedanores conhecidos de outros grupos.
       /// </summary>
       /// <returns>Um vetor de objetos CoordinatorContract.</returns>
       [OperationContract(Name="getKnownCoordinators", IsOneWay=false)]
       CoordinatorContract[] getKnownCoordinators();
       /// <summary>
       /// Retorna informações relativas a esta coordenação.
       /// </summary>
       /// <returns>Um objeto do tipo CoordinatorContract contendo todos os dados desta coordenação.</returns>
       [OperationContract(Name = "getContract", IsOneWay = false)]
       CoordinatorContract getContract();
       /// <summary>
       /// Comando chamado para testar se este coordenador está no ar e respondendo.
       /// </summary>
       /// <returns>Sempre retorna true.</returns>
       [OperationContract(Name = "Ping", IsOneWay = false)]
       bool Ping();
       /// <summary>
       /// Retorna o processo que está operando como host desta coordenação.
       /// Útil quando copiamos um coordenador remoto para a rede atual.
       /// </summary>
       /// <returns>Retorna o ProcessContract do procesos que é host da atual coordenação.</returns>
       [OperationContract(Name = "getHostProcessContract", IsOneWay = false)]
       ProcessContract getHostProcessContract();
       /// <summary>
       /// Comando chamado por um coordenador para notificar aos coordenares de grupos, de
       /// que seu coordenador alertado se tornou o novo coordenador e que ele, o antigo, deve ser substituído
       /// nas colunas de coordenadores conhecidos.
       /// </summary>
       /// <param name="coord">O contrato do novo coordenador.</param>
       [OperationContract(Name = "ReceiveNewCoordinator", IsOneWay = true)]
       void ReceiveNewCoordinator(CoordinatorContract coord);
    }
}
