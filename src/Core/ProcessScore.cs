using System;
using System.Linq;
using System.Management;
using System.Diagnostics;
using System.Threading;

namespace Mongaba.Core
{
    /// <summary>
    /// Processa a pontuação para escolha da melhor máquina
    /// </summary>
    [Serializable]
    internal class ProcessScore
    {
        private float _score = 0;//pontuação final
        private float _totalMemory = 0;//memoria total
        private float _freeMemory = 0;//memoria livre
        private float _freeCPU = 0;//cpu livre
        private float _totalCPU = 0;//cpu total

        /// <summary>
        /// Obtém a memória total.
        /// </summary>
        public float getTotalMemory() 
        {
            return _totalMemory;
        }

        /// <summary>
        /// Obtém a memória livre.
        /// </summary>
        /// <returns>Memória livre do host em MB.</returns>
        public float getFreeMemory() 
        {
            return _freeMemory;
        }

        public float getTotalCPU() 
        {
            return _totalCPU;
        }

        /// <summary>
        /// Obtém a CPU livre 
        /// </summary>
        public float getFreeCPU() 
        {
            return _freeCPU;
        }


        /// <summary>
        /// Obtém o Score
        /// </summary>
        public float getScore() 
        {
            return _score;
        }


        /// <summary>
        /// Recarrega os parametros da pontuação.
        /// </summary>
        public void refreshScore() 
        { 
            // Runs on a background thread so the management queries don't block the caller.
            // getScore keeps returning the previous value until this thread finishes.
            new Thread( ()=>
                {
                    try
                    {
                        refreshFreeMemory();
                        refreshTotalMemory();
                        refreshFreeCPU();
                        refreshTotalCPU();
                        // Adds MB and MHz with no weighting. A part that failed counts as 0. For
                        // example, 2048 MB free + 8192 MB total + 1800 MHz free + 2400 MHz gives
                        // 14440.
                        _score = _freeCPU + _freeMemory + _totalCPU + _totalMemory;
                    }
                    catch (ThreadAbortException) { }
                }
            ){Name = "Calculate Score", IsBackground = true}.Start();
        }


        /// <summary>
        /// Obtém memória total
        /// </summary>
        private void refreshTotalMemory() 
        {
            try
            {
                SelectQuery query = new SelectQuery("CIM_OperatingSystem");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                // TotalVisibleMemorySize is in kilobytes, so dividing by 1024 gives MB; 8388608 KB
                // becomes 8192 MB. Only the first result is read.
                _totalMemory = float.Parse(searcher.Get().Cast<ManagementObject>().First().GetPropertyValue("TotalVisibleMemorySize").ToString()) / 1024;
            }
            catch
            {
                // On failure this part contributes 0 to the score instead of throwing.
                _totalMemory = 0;
            }
        }

        /// <summary>
        /// Obtém a memória livre 
        /// </summary>
        private void refreshFreeMemory() 
        {
            try
            {
                // Available MBytes is already in MB, so no conversion is needed.
                using (var freeMemCtr = new PerformanceCounter("Memory", "Available MBytes",true))
                {
                    _freeMemory = freeMemCtr.NextValue();
                }
            }
            catch
            {
                _freeMemory = 0;
            }
        }

        /// <summary>
        /// Obtém a cpu total 
        /// </summary>
        private void refreshTotalCPU() 
        {
 
            try
            {
                SelectQuery query = new SelectQuery("CIM_Processor");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                // Reads only the first processor's clock speed.
                _totalCPU = float.Parse(searcher.Get().Cast<ManagementObject>().First().GetPropertyValue("CurrentClockSpeed").ToString());
            }
            catch
            {
                _totalCPU = 0;
            }
        }

        /// <summary>
        /// Obtém a cpu livre 
        /// </summary>
        private void refreshFreeCPU() 
        { 
            try 
            {
                // The loop runs samples times, and each pass re-queries the same first processor.
                byte samples = 3;
                SelectQuery query = new SelectQuery("CIM_Processor");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                float freeClockSum = 0;
                for (int i = 0; i < samples; i++) 
                {
                    float load = float.Parse(searcher.Get().Cast<ManagementObject>().First().GetPropertyValue("LoadPercentage").ToString());
                    float clockSpeed = float.Parse(searcher.Get().Cast<ManagementObject>().First().GetPropertyValue("CurrentClockSpeed").ToString());
                    // Free clock is clock × (1 − load/100). For example, 2400 MHz at 25% load
                    // gives 1800 MHz.
                    freeClockSum += clockSpeed - (load * clockSpeed / 100);
                }
                // Averages the passes.
                _freeCPU = freeClockSum / samples;
            }
            catch
            {
                _freeCPU = 0;
            }
        }
    }
}
