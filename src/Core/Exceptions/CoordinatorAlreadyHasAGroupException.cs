/*
 * An exception for a coordinator that already has a group, whose Message returns its own stored
 * text instead of the base message.
 */
using System;

namespace Mongaba.Core.Exceptions
{
    class CoordinatorAlreadyHasAGroupException : Exception
    {
        /// <summary>
        /// Holds the text that Message returns; the parameterless constructor fills it with a fixed
        /// default, so the generic base Exception message never shows.
        /// </summary>
        private string message;

        /// <summary>
        /// Mensagem da excessão
        /// </summary>
        public override string Message
        {
            get
            {
                return message;
            }
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public CoordinatorAlreadyHasAGroupException()
        {
            message = "O coordenador já tem um grupo";
        }

        /// <param name="message">Mensagem</param>
        public CoordinatorAlreadyHasAGroupException(string message): base(message) 
        {            
            this.message = message;
        }
    }
}
