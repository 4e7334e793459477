using System;
using System.Runtime.Serialization;
using Mongaba.Core.Enumerators;

namespace Mongaba.Core.DataContracts
{
    /// <summary>
    /// Contrato que representa o Coordenador.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CoordinatorContract")]
    internal class CoordinatorContract
    {
        /// <summary>
        /// Id do Coordenador.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true, Order = 0)]
        public string Id { get; set; }

        /// <summary>
        /// Status atual do Coordenador.
        /// </summary>
        [DataMember(Name = "Status", IsRequired = true, Order = 1)]
        public CoordinatorStatus Status { get; set; }

        /// <summary>
        /// Endereço do Coordenador.
        /// </summary>
        [DataMember(Name = "Address", IsRequired = true, Order = 2)]
        public string Address { get; set; }

        /// <summary>
        /// Grupo de processos e Coordenadores.
        /// </summary>
        [DataMember(Name = "Group", IsRequired = true, Order = 3)]
        public GroupContract Group { get; set; }
    }
}
