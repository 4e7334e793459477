using System;
using System.Runtime.Serialization;
using Mongaba.Core.Enumerators;

namespace Mongaba.Core.DataContracts
{
    /// <summary>
    /// Classe que representa o Processo.
    /// </summary>
    [Serializable]
    [DataContract(Name = "ProcessContract")]
    internal class ProcessContract
    {
        /// <summary>
        /// Id do processo.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true, Order = 0)]
        public string Id { get; set; }

        /// <summary>
        /// Pontuação do processo.
        /// </summary>
        [DataMember(Name = "Score", IsRequired = true, Order = 1)]
        public float Score { get; set; }

        /// <summary>
        /// Status do processo.
        /// </summary>
        [DataMember(Name = "Status", IsRequired = true, Order = 2)]
        public ProcessStatus Status { get; set; }

        /// <summary>
        /// Endereço do processo.
        /// </summary>
        [DataMember(Name = "Address", IsRequired = true, Order = 3)]
        public string Address { get; set; }

        /// <summary>
        /// Informa se o processo é Coordenador.
        /// </summary>
        [DataMember(Name = "IsCoordinator", IsRequired = true, Order = 4)]
        public bool IsCoordinator { get; set; }

        /// <summary>
        /// Objeto que representa os dados do usuário.
        /// </summary>
        [DataMember(Name = "User", IsRequired = true, Order = 5)]
        public UserContract User { get; set; }
    }
}
