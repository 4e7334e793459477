using Mongaba.Core.ServiceContracts;
using Mongaba.Core.DataContracts;
using Mongaba.Core.Enumerators;

namespace Mongaba.Core
{
    /// <summary>
    /// Formato dos procedimentos do evento de recebimento de requisição de criação de arquivo.
    /// </summary>
    /// <param name="fileName">Nome do arquivo.</param>
    /// <param name="operationGuid">GUID de operação.</param>
    /// <param name="fileBytes">Tamanho do arquivo em bytes.</param>
    /// <param name="pContract">Contrato do processo que originou esta operação.</param>
    /// <returns></returns>
    internal delegate bool BeginReceiveFileRequestHandle(string fileName, string operationGuid, long fileBytes, ProcessContract pContract);
    /// <summary>
    /// Formato dos procedimentos do evento de cancelamento do recebimento de arquivo.
    /// </summary>
    /// <param name="operationGuid">GUID de Operação.</param>
    /// <param name="p">Contrato do processo que originou esta operação.</param>
    internal delegate void CancelReceiveFileHandle(string operationGuid, ProcessContract p);
    /// <summary>
    /// Formato dos procedimentos do evento de recebimento de requisição de nova coordenação.
    /// </summary>
    /// <returns>Retorna true caso o evento tenha sido processado e completado com sucesso.</returns>
    internal delegate bool CoordinationReceivedHandle();
    /// <summary>
    /// Formato dos procedimentos do evento de fim de recebimento de operação.
    /// </summary>
    /// <param name="operationGuid">GUID de operação.</param>
    /// <param name="p">Contrato do processo que originou esta operação.</param>
    internal delegate void EndReceiveFileHandle(string operationGuid, ProcessContract p);
    /// <summary>
    /// Formato dos procedimentos do evento de recebimento da MessageContract.
    /// </summary>
    /// <param name="m">Objeto MessageContract que está sendo entregue.</param>
    internal delegate void MessageContractReceivedHandle(MessageContract m);
    /// <summary>
    /// Formato dos procedimentos do evento de recebimento da lista de processos.
    /// </summary>
    /// <param name="ipl">Um vetor de ProcessContract.</param>
    internal delegate void ProcessListReceivedHandle(ProcessContract[] ipl);
    /// <summary>
    /// Formato dos procedimentos do evento de recebimento de uma requisição de recebimento de parte de arquivo.
    /// </summary>
    /// <param name="operationGuid">GUID de operação.</param>
    /// <param name="data">Os dados da parte recebidos em um vetor de bytes.</param>
    /// <param name="offset">A posição inicial a partir do byte 0, onde o arquivo deve começar.</param>
    /// <param name="count">A quantidade de bytes que esta parte do arquivo tem.</param>
    /// <param name="pContract">Contrato do processo que originou a operação.</param>
    /// <returns></returns>
    internal delegate bool ReceiveFilePartRequestHandle(string operationGuid, byte[] data, int offset, int count, ProcessContract pContract);
    /// <summary>
    /// Formato dos procedimentos do evento de recebimento da notificação de nova coordenação.
    /// </summary>
    /// <param name="coordinatorAddress">Endereço da nova coordenação.</param>
    internal delegate void ReceiveNewCoordinatorHandle(string coordinatorAddress);
}
