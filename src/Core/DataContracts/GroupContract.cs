using System;
using System.Runtime.Serialization;

namespace Mongaba.Core.DataContracts
{
    /// <summary>
    /// Classe que representa o Grupo.
    /// </summary>
    [Serializable]
    [DataContract(Name = "GroupContract")]
    internal class GroupContract
    {
        /// <summary>
        /// Id do grupo.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true, Order = 0)]
        public string Id { get; set; }

        /// <summary>
        /// Nome do grupo.
        /// </summary>
        [DataMember(Name = "Name", IsRequired = true, Order = 1)]
        public string Name { get; set; }
    }
}
