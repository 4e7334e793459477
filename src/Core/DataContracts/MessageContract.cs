using System;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using System.Resources;

namespace Mongaba.Core.DataContracts
{
    /// <summary>
    /// Classe que representa a mensagem enviada
    /// </summary>
    [Serializable()]
    [DataContract(Name = "MessageContract")]
    class MessageContract
    {
        /// <summary>
        /// Identificador da mensagem
        /// </summary>
        [DataMember(Name = "Id",IsRequired=true,Order=0)]
        public string Id { get; set; }
        /// <summary>
        /// Identificador do destinatário
        /// </summary>
        [DataMember(Name = "ReceiverId",IsRequired=true,Order=1)]
        public string ReceiverId { get; set; }
        /// <summary>
        /// Identificador do remetente
        /// </summary>
        [DataMember(Name = "SenderId",IsRequired=true,Order=2)]
        public string SenderId { get; set; }
        /// <summary>
        /// Data de envio da mensagem
        /// </summary>
        [DataMember(Name = "Date", IsRequired = true, Order = 3)]
        public DateTime Date { get; set; }
        /// <summary>
        /// Corpo da mensagem
        /// </summary>
        [DataMember(Name = "Body", IsRequired = true, Order = 3)]
        public string Body { get; set; }
    }
}
