using System;

namespace Mongaba.Core.Enumerators
{
    /// <summary>
    /// Transforma descrições de estado em valores inteiros.
    /// </summary>
    [Serializable]
    public enum ProcessStatus
    {
        /// <summary>
        /// Opção padrão para o estado normal.
        /// </summary>
        Normal = 0,        
        /// <summary>
        /// Opção padrão para o estado onde o processo atingiu um máximo de atividade de 80% e está em observação.
        /// </summary>
        Observation = 2,
        /// <summary>
        /// Opção padrão para o estado onde o processo atingiu um máximo de atividade de sua máquina de 100%.
        /// </summary>
        Stoped = 1

    }
}
