using System;
using System.Runtime.Serialization;

namespace Mongaba.Core.DataContracts
{
    /// <summary>
    /// Classe que representa o Usuário.
    /// </summary>
    [Serializable]
    [DataContract(Name = "UserContract")]
    internal class UserContract
    {
        /// <summary>
        /// Nome do usuário.
        /// </summary>
        [DataMember(Name = "Name", IsRequired = true, Order = 0)]
        public string Name { get; set; }
    }
}
