using System;

namespace Mongaba.Core.Enumerators
{
    /// <summary>
    /// Enumerador do status do grupo.
    /// </summary>
    [Serializable]
    public enum GroupStatus
    {
        /// <summary>
        /// Valor padrão para um grupo normalmente ativo.
        /// </summary>
        Normal,
        /// <summary>
        /// Valor padrão para um grupo que está em período de eleição.
        /// </summary>
        Election,
        /// <summary>
        /// Valor padrão para um grupo que está em período de transferência de coordenação.
        /// </summary>
        TranferingCoordination

    }
}
