/*
 * Exception whose Message returns its own stored text: a fixed Portuguese default when built
 * without arguments, or the given message otherwise, which is also passed to the base.
 */
using System;

namespace Mongaba.Core.Exceptions
{
    [Serializable]
    internal class UserNameAlreadyExistsException : Exception
    {
        private String message;

        public override string Message
        {
            get
            {
                return message;
            }
        }

        public UserNameAlreadyExistsException()
        {
            message = "O nome de usuário escolhido já existe na rede escolhida";
        }

        public UserNameAlreadyExistsException(String message) : base(message)
        {
            this.message = message;
        }
    }
}
