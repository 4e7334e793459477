using System;
using System.Runtime.Serialization;
using Mongaba.Core.Enumerators;

namespace Mongaba.Core.DataContracts
{
    /// <summary>
    /// Contrato das mensagens do Coordenador.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CoordinatorMessageContract")]
    public class CoordinatorMessageContract
    {
        /// <summary>
        /// Id da mensagem.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true, Order = 0)]
        public string Id { get; set; }

        /// <summary>
        /// Corpo da mensagem.
        /// </summary>
        [DataMember(Name = "Body", IsRequired = true, Order = 1)]
        public string Body { get; set; }
    }
}
