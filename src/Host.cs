using Mongaba.Core.DataContracts;
using Mongaba.Core.Enumerators;
using Mongaba.Core;
using Mongaba.Core.Factory;


namespace Mongaba
{
    /// <summary>
    /// Enumerador com as formas possíveis de transferência de arquivo.
    /// </summary>
    internal enum FileTransferMode
    {
        /// <summary>
        /// Modo de recebimento de arquivos vindos da rede.
        /// </summary>
        Receive,
        /// <summary>
        /// Modo de envio de arquivos para a rede.
        /// </summary>
        Send
    }
    /// <summary>
    /// Formato do delegado de evento de preenchimento de Login.
    /// </summary>
    /// <param name="name">O login informado.</param>
    public delegate void InsertedUserNameHandle(string name);

    /// <summary>
    /// Formato do delegado de evento de confirmação de endereço IP.
    /// </summary>
    public delegate void IpSelectedHandle();
    /// <summary>
    /// Formato do delegado de confirmação de preenchimento do formulário de criação de grupos.
    /// </summary>
    /// <param name="userName">Nome do usuário preenchido.</param>
    /// <param name="groupName">Nome do grupo preenchido.</param>
    internal delegate void frmCreateGroupFillCompletedHandle(string userName, string groupName);
    /// <summary>
    /// Forato doo delegado de evento de descobri o endereço IP de um host remoto.
    /// </summary>
    /// <param name="address">O endereço do host.</param>
    /// <param name="userName">O nome do usuário remoto que gerou o evento.</param>
    public delegate void frmNetworkLookUpCompletedHandle(string address, string userName);

}
