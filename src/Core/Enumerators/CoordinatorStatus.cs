using System;

namespace Mongaba.Core.Enumerators
{
    /// <summary>
    /// Transforma descrições de estado em valores inteiros.
    /// </summary>
    [Serializable]
    public enum CoordinatorStatus
    {
        /// <summary>
        /// Opção padrão para o estado normal.
        /// </summary>
        Normal,
        /// <summary>
        /// Valor padrão para quando a coordenação está processando o cálculo de atualização da mesma.
        /// </summary>
        Updating,
        /// <summary>
        /// Valor padrão para quando a coordenação está transferindo sua lista de processos.
        /// </summary>
        Transfering,
        /// <summary>
        /// Valor padrão para quando a coordenação está processando a adição de um processo à lista.
        /// </summary>
        AddingProcess,
        /// <summary>
        /// Valor padrão para quando a coordenação está processando a remoção de um processo da lista.
        /// </summary>
        RemovingProcess,
        /// <summary>
        /// Valor padrão para quando a coordenação está em modo de espera para responder à requisições de rede.
        /// </summary>
        Sleeping,
        /// <summary>
        /// Valor padrão para quando a coordenação está parada no momento de uma nova coordenação.
        /// </summary>
        Stopped

    }
}
