using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Mongaba.Core.Exceptions
{
    /// <summary>
    /// Exceção para quando um processo consultado não existir na lista de processos do Coordenador.
    /// </summary>
    [Serializable]
    internal class ProcessDoesNotExistException : Exception
    {
        /// <summary>
        /// Message is overridden to return this field, so the text the base class holds is never
        /// used.
        /// </summary>
        private string message;
        /// <summary>
        /// Mensagem do erro.
        /// </summary>
        public override string Message
        {
            get
            {
                return this.message;
            }
        }

        /// <summary>
        /// Construtor.
        /// </summary>
        public ProcessDoesNotExistException()
        {
            // The parameterless constructor does not call base(message), so the default text
            // exists only in this field.
            message = "O processo não existe na lista de processos do coordenador";
        } 
        
        /// <summary>
        /// Construtor com mensagem de erro.
        /// </summary>
        /// <param name="message">Mensagem do erro.</param>
        public ProcessDoesNotExistException(string message)
            : base(message)
        {
            // The message is stored both in the base class and here, because Message reads only
            // this field.
            this.message = message;
        }
    }

    /// <summary>
    /// Exceção para quando um processo já existir na lista de processos do Coordenador.
    /// </summary>
    [Serializable]
    internal class ProcessAlreadyExistsException : Exception
    {
        private string message;
        /// <summary>
        /// Mensagem do erro.
        /// </summary>
        public override string Message
        {
            get
            {
                return this.message;
            }
        }

        /// <summary>
        /// Construtor.
        /// </summary>
        public ProcessAlreadyExistsException()
        {
            message = "O processo já existe na lista de processos do coordenador";
        }

        /// <summary>
        /// Construtor com mensagem de erro.
        /// </summary>
        /// <param name="message">Mensagem do erro.</param>
        public ProcessAlreadyExistsException(string message)
            : base(message)
        {
            this.message = message;
        }
    }

    /// <summary>
    /// Exceção ce Coordenador está em estado de espera.
    /// </summary>
    [Serializable]
    public class CoordinatorIsSleepingException : Exception
    {
        /// <summary>
        /// Same pattern as above: Message returns only this field.
        /// </summary>
        private string _message;
        /// <summary>
        /// Mensagem do erro.
        /// </summary>
        public override string Message
        {
            get
            {
                return _message;
            }
        }

        /// <summary>
        /// Construtor.
        /// </summary>
        public CoordinatorIsSleepingException()
        {
            // Default text is kept only in the field, because base() receives no message.
            _message = "O coordenador não está ativo aqui";
        }

        /// <summary>
        /// Construtor com mensagem.
        /// </summary>
        /// <param name="message">Mensagem de erro.</param>
        public CoordinatorIsSleepingException(string message)
            : base(message)
        {
            // Kept in sync with the base message because of the Message override.
            _message = message;
        }

        /// <summary>
        /// Construtor com mensagem e exceção interna.
        /// </summary>
        /// <param name="message">Mensagem de erro.</param>
        /// <param name="inner">Inner exception.</param>
        public CoordinatorIsSleepingException(string message, Exception inner)
            : base(message, inner)
        {
            // Same as above; the inner exception still goes to the base class.
            _message = message;
        }

        /// <summary>
        /// Construtor utilizado para processo de serialização.
        /// </summary>
        /// <param name="info">Dados da serialização.</param>
        /// <param name="context">Contexto da serialização.</param>
        protected CoordinatorIsSleepingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _message = info.GetString("_message");
        }

        /// <summary>
        /// Guarda a mensagem na serialização, pois Message lê somente o campo.
        /// </summary>
        /// <param name="info">Dados da serialização.</param>
        /// <param name="context">Contexto da serialização.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_message", _message);
        }
    }
}
