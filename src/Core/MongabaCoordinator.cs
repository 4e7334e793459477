/*
 * Singleton WCF coordinator service that keeps a registry of process contracts for its group and
 * drives four background loops over it. Start resets both dictionaries, starts each loop thread
 * once, hooks the response listener and sets status Normal; Pause unhooks the listeners and sets
 * Sleeping, which makes the loops skip their work; Stop also aborts and joins the threads. The
 * _status field acts as a coarse state machine: the list and score loops act only in Normal and
 * set Updating or Transfering while working, while discovery and group checks run in any state but
 * Sleeping. Locks on _processes and _knownCoordinators serialize the loops with incoming service
 * calls. Coordination is handed to the highest-scoring other process, or absorbed from another
 * coordinator of the same group when that machine's process scores lower.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Mongaba.Core.ServiceContracts;
using System.Threading;
using System.Collections;
using System.Net;
using Mongaba.Core.Exceptions;
using Mongaba.Core.DataContracts;

namespace Mongaba.Core
{
    /// <summary>
    /// One object serves every call and calls may run concurrently, so shared dictionaries are
    /// guarded by locks on the dictionary objects.
    /// </summary>
    [ServiceBehavior(Name = "MogabaCoordinator", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class MongabaCoordinator : IMongabaCoordinator
    {
        private String _id;
        private GroupContract _group;
        private Enumerators.CoordinatorStatus _status;

        /// <summary>
        /// Maps a coordinator's address string to its group; emptied on each discovery cycle and
        /// refilled from listener responses.
        /// </summary>
        private Dictionary<String, GroupContract> _knownCoordinators = new Dictionary<string, GroupContract>();
        /// <summary>
        /// Registered processes keyed by their Id; RegisterProcess rejects a second entry with the
        /// same Id.
        /// </summary>
        private Dictionary<String, ProcessContract> _processes = new Dictionary<String, ProcessContract>();

        /// <summary>
        /// Thread fields stay null until the first Start, and Start only creates threads that are
        /// still null, so pausing and restarting keeps the same threads running.
        /// </summary>
        private Thread thUpdateList = null;
        private Thread thUpdateScore = null;
        private Thread thUpdateKnownCoordinators = null;
        private Thread thCheckGroups = null;

        public MongabaCoordinator(GroupContract group)
        {
            // A new identifier is generated for each coordinator object, so a host rebuilt after
            // StopLocalInstance gets a different Id.
            _id = Guid.NewGuid().ToString();
            // Starts Sleeping so no loop does work and Ping returns false until Start.
            _status = Enumerators.CoordinatorStatus.Sleeping;
            _group = group;
        }

        public void Start()
        {
            // Each start, including a restart after Pause, begins with no registered processes and
            // no known coordinators.
            _processes = new Dictionary<string, ProcessContract>();
            _knownCoordinators = new Dictionary<string, GroupContract>();
            if (thUpdateList == null)
            {
                thUpdateList = new Thread(new ThreadStart(updateProcessList));
                thUpdateList.IsBackground = true;
                thUpdateList.Name = "Coordinator Update List";
                thUpdateList.Start();
            }
            if (thUpdateScore == null)
            {
                thUpdateScore = new Thread(new ThreadStart(updateProcessScore));
                thUpdateScore.IsBackground = true;
                thUpdateScore.Name = "Coordinator Update Score";
                thUpdateScore.Start();
            }
            if (thUpdateKnownCoordinators == null)
            {
                thUpdateKnownCoordinators = new Thread(new ThreadStart(updateKnownCoordinators));
                thUpdateKnownCoordinators.IsBackground = true;
                thUpdateKnownCoordinators.Name = "Coordinator Update Known Coordinators";
                thUpdateKnownCoordinators.Start();
            }
            if (thCheckGroups == null)
            {
                thCheckGroups = new Thread(new ThreadStart(checkGroups));
                thCheckGroups.IsBackground = true;
                thCheckGroups.Name = "Coordinator Check Groups";
                thCheckGroups.Start();
            }

            Listeners.ResponseListener.Start();
            // The handler is attached after the listener is started and detached in Stop and
            // Pause.
            Listeners.ResponseListener.ResponseReceivedEvent += new EventHandler(ResponseListener_ResponseReceivedEvent);

            Listeners.CoordinatorListener.Start();
            
            // Set last, so the loops only begin working once threads and listeners are in place.
            _status = Enumerators.CoordinatorStatus.Normal;
        }

        public void Stop()
        {
            Listeners.ResponseListener.Stop();
            // Removing with a new delegate instance works because delegates compare equal by
            // target and method.
            Listeners.ResponseListener.ResponseReceivedEvent -= new EventHandler(ResponseListener_ResponseReceivedEvent);

            Listeners.CoordinatorListener.Stop();

            // Stopped is not Sleeping, so Ping still returns true in this state.
            _status = Enumerators.CoordinatorStatus.Stopped;

            Console.WriteLine("Abortando thUpdateKnownCoordinators.");
            // Abort raises ThreadAbortException inside each loop, whose catch returns; Join then
            // waits for the thread to end before the next one is aborted.
            thUpdateKnownCoordinators.Abort();
            thUpdateKnownCoordinators.Join();

            Console.WriteLine("Abortando thCheckGroups.");
            thCheckGroups.Abort();
            thCheckGroups.Join();
            
            Console.WriteLine("Abortando thUpdateList.");
            thUpdateList.Abort();
            thUpdateList.Join();
            
            Console.WriteLine("Abortando thUpdateScore.");
            thUpdateScore.Abort();
            thUpdateScore.Join();
        }

        public void Pause()
        {
            Console.WriteLine("Pausando a coordenação na máquina");
            Listeners.ResponseListener.Stop();
            Listeners.ResponseListener.ResponseReceivedEvent -= new EventHandler(ResponseListener_ResponseReceivedEvent);

            Listeners.CoordinatorListener.Stop();

            // Sleeping makes every loop skip its work, makes Ping return false and makes
            // CoordinatorFactory.IsStarted report false; the threads keep running and resume when
            // Start sets Normal.
            _status = Enumerators.CoordinatorStatus.Sleeping;
        }

        /// <summary>
        /// Every ProcessListUpdateDelay, while Normal, sends the full process list to each
        /// registered process: the host's own process through its local instance, others through a
        /// one-off proxy that is closed after the call. A process whose call fails is dropped from
        /// the registry, but the array already sent to other processes in the same pass still
        /// contains it.
        /// </summary>
        private void updateProcessList() 
        {
            while (true)
            {
                try
                {
                    Thread.Sleep(Utilities.ProcessListUpdateDelay);

                    if (_status == Enumerators.CoordinatorStatus.Normal) 
                    {
                        lock (_processes)
                        {
                            // While Updating, the score loop sees a non-Normal status if it wakes
                            // now and skips its pass instead of waiting on the lock.
                            _status = Enumerators.CoordinatorStatus.Updating;
                        
                            // A snapshot is taken so entries removed from _processes inside the
                            // loop do not disturb the enumeration.
                            ProcessContract[] processes = _processes.Values.ToArray();

                            foreach (ProcessContract p in processes) 
                            {
                                Console.WriteLine("Enviando a lista atualizada para: " + p.Address);
                                try
                                {
                                    IMongabaProcess process;
                                    if (p.Address == Utilities.HostIp.ToString())
                                    {
                                        process = Factory.ProcessFactory.GetLocalInstance();
                                        process.ReveiveProcessList(processes);
                                    }
                                    else 
                                    {
                                        process = Factory.ProcessFactory.GetRemoteInstance(p.Address);
                                        process.ReveiveProcessList(processes);
                                        Factory.ProcessFactory.RemoveRemoteInstanceConnection(p.Address);
                                    }
                                }
                                catch (ThreadAbortException)
                                {
                                    Console.WriteLine("Thread de atualização de lista de processos terminou.");
                                    return;
                                }
                                catch (Exception e)
                                {
                                    Console.WriteLine("Erro na atualização de processos: " + e.Message);
                                    Factory.ProcessFactory.RemoveRemoteInstanceConnection(p.Address);
                                    _processes.Remove(p.Id);

                                }
                            }

                            // Status returns to Normal only after every process has been
                            // contacted.
                            _status = Enumerators.CoordinatorStatus.Normal;
                        }
                    }
                    else
                    {
                        // Runs whenever the coordinator is Sleeping, Updating, Transfering or in
                        // another non-Normal state when the delay ends.
                        Console.WriteLine(String.Format("O processo está {0}. Lista não atualizada",_status.ToString()));
                    }
                }
                catch (ThreadAbortException)
                {
                    Console.WriteLine("Thread de atualização de lista de processos terminou.");
                    return;
                }
            }
        }

        /// <summary>
        /// Every ProcessScoreUpdateDelay, while Normal, a pass has up to three phases. If a process
        /// is under observation it is asked to take over coordination; if it accepts, every other
        /// process is told the new coordinator's address and this coordinator pauses. Otherwise
        /// each process's score is read and renewed, failing processes are dropped, and the highest
        /// scorer other than the host's own process is put under observation so the next pass
        /// offers it coordination.
        /// </summary>
        private void updateProcessScore()
        {
            while (true)
            {
                try
                {
                    Thread.Sleep(Utilities.ProcessScoreUpdateDelay);

                    if (_status == Enumerators.CoordinatorStatus.Normal)
                    {
                        lock (_processes)
                        {
                            Console.WriteLine("Atualização de score começou.");
                            _status = Enumerators.CoordinatorStatus.Updating;

                            ProcessContract[] processes = _processes.Values.ToArray();

                            // Check for any processes in observation status.
                            if (processes.Where(x => x.Status == Enumerators.ProcessStatus.Observation).Count() > 0)
                            {
                                Boolean processAccepted = false;

                                // Only the first observation process in snapshot order is offered
                                // coordination in a pass.
                                ProcessContract theObservationProcess = processes.Where(x => x.Status == Enumerators.ProcessStatus.Observation).First();

                                IMongabaProcess p = null;

                                try
                                {
                                    p = Factory.ProcessFactory.GetRemoteInstance(theObservationProcess.Address);
                                    processAccepted = p.ReceiveCoordination();
                                    Factory.ProcessFactory.RemoveRemoteInstanceConnection(theObservationProcess.Address);
                                }
                                catch (ThreadAbortException)
                                {
                                    return;
                                }
                                catch (Exception e)
                                {
                                    // On failure the status goes back to Normal and the pass ends;
                                    // the process keeps its Observation status, so the next pass
                                    // offers coordination to it again.
                                    Console.WriteLine(String.Format("Erro no repasse de coordenação: {0}", e.Message));
                                    Factory.ProcessFactory.RemoveRemoteInstanceConnection(theObservationProcess.Address);
                                    _status = Enumerators.CoordinatorStatus.Normal;
                                    continue;
                                }

                                // When the process declines, the pass falls through to the
                                // ordinary score update below.
                                if (processAccepted)
                                {
                                    Console.WriteLine("Repasse de coordenação iniciado.");

                                    // Transfering keeps the list loop from broadcasting while
                                    // other processes are being redirected.
                                    _status = Enumerators.CoordinatorStatus.Transfering;

                                    foreach (ProcessContract q in processes)
                                    {
                                        // The process taking over is skipped since it was already
                                        // told through ReceiveCoordination; a failure for any
                                        // other process is logged and the rest are still notified.
                                        if (theObservationProcess.Address != q.Address)
                                        {
                                            try
                                            {
                                                if (q.Address != Utilities.HostIp.ToString())
                                                {
                                                    p = Factory.ProcessFactory.GetRemoteInstance(q.Address);
                                                    p.ReceiveNewCoordinator(theObservationProcess.Address);
                                                    Factory.ProcessFactory.RemoveRemoteInstanceConnection(q.Address);
                                                }
                                                else
                                                {
                                                    p = Factory.ProcessFactory.GetLocalInstance();
                                                    p.ReceiveNewCoordinator(theObservationProcess.Address);
                                                }
                                            }
                                            catch (ThreadAbortException)
                                            {
                                                return;
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("Erro de transferência de processos: " + e.Message);
                                                Factory.ProcessFactory.RemoveRemoteInstanceConnection(q.Address);
                                            }
                                        }
                                    }

                                    // Pause also sets Sleeping and stops the listeners, and
                                    // continue goes back to the delay, so this coordinator stays
                                    // idle until started again.
                                    _status = Enumerators.CoordinatorStatus.Sleeping;
                                    Console.WriteLine("Repasse de coordenação concluído");
                                    Pause();
                                    continue;
                                }
                            }

                            // Each process's score is read first and RenewScore is called after; a
                            // process whose call fails is removed from the registry.
                            foreach (ProcessContract p in processes)
                            {
                                try
                                {
                                    if (p.Address == Utilities.HostIp.ToString())
                                    {
                                        IMongabaProcess ip = Factory.ProcessFactory.GetLocalInstance();

                                        p.Score = ip.getScore();
                                        ip.RenewScore();
                                    }
                                    else
                                    {
                                        IMongabaProcess ip = Factory.ProcessFactory.GetRemoteInstance(p.Address);
                                        
                                        p.Score = ip.getScore();
                                        ip.RenewScore();
                                        Factory.ProcessFactory.RemoveRemoteInstanceConnection(p.Address);
                                    }
                                }
                                catch (ThreadAbortException)
                                {
                                    return;
                                }
                                catch (Exception e)
                                {
                                    Console.WriteLine("Erro de atualização de score: " + e.Message);
                                    Factory.ProcessFactory.RemoveRemoteInstanceConnection(p.Address);
                                    _processes.Remove(p.Id);
                                }
                            }

                            // Normal is set before choosing a candidate, so the list loop can run
                            // again once the lock is released.
                            _status = Enumerators.CoordinatorStatus.Normal;

                            if (_processes.Count > 0)
                            {
                                // Picks the first process holding the maximum score; with scores
                                // A=5, B=9, C=9 the maximum is 9 and whichever of B or C the
                                // dictionary enumerates first is chosen.
                                var observationCandidate = _processes.Values.Where(x => x.Score == _processes.Values.Max(z => z.Score)).First();

                                // The host machine's own process is never put under observation,
                                // so coordination is only offered to other machines.
                                if (observationCandidate.Address != getHostProcessContract().Address)
                                {
                                    observationCandidate.Status = Enumerators.ProcessStatus.Observation;
                                    Console.WriteLine(String.Format("Colocando o processo em observação. Id: {0} IP: {1}", observationCandidate.Id, observationCandidate.Address));
                                }
                                
                            }

                        }

                        Console.WriteLine("Atualização de score terminou.");
                    }
                    else
                    {
                        Console.WriteLine(String.Format("O processo está {0}. Score não atualizado.", _status.ToString()));
                    }
                }
                catch (ThreadAbortException)
                {
                    Console.WriteLine("Thread de atualização de score terminou.");
                    return;
                }
                catch (Exception e)
                {
                    Console.WriteLine("Erro. " + e.Message + "Stack trace: " + e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Returns null when the local process instance cannot supply its contract, since every
        /// exception is swallowed.
        /// </summary>
        public ProcessContract getHostProcessContract()
        {
            try
            {
                return Factory.ProcessFactory.GetLocalInstance().getContract();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can enumerate it while the loops change
        /// the registry.
        /// </summary>
        public ProcessContract[] getProcesses()
        {
            lock (_processes)
            {
                return _processes.Values.ToArray();
            }
        }

        /// <summary>
        /// Status is AddingProcess during the change, so a loop that wakes meanwhile skips its
        /// pass; a duplicate Id resets status to Normal before ProcessAlreadyExistsException is
        /// thrown and the registry stays unchanged.
        /// </summary>
        public Boolean RegisterProcess(ProcessContract p) 
        {
            lock (_processes)
            {
                _status = Enumerators.CoordinatorStatus.AddingProcess;

                if (_processes.ContainsKey(p.Id))
                {
                    _status = Enumerators.CoordinatorStatus.Normal;
                    throw new Exceptions.ProcessAlreadyExistsException();
                }

                _processes.Add(p.Id, p);
                Console.WriteLine(String.Format("Novo usuário adicionado: {0}.",p.User.Name));
                
                _status = Enumerators.CoordinatorStatus.Normal;

                return true;
            }
        }

        /// <summary>
        /// Removing an Id that is not registered leaves the dictionary unchanged; errors are logged
        /// rather than returned to the caller.
        /// </summary>
        public void UnRegisterProcess(String processId)
        {
            try
            {
                lock (_processes)
                {
                    _status = Enumerators.CoordinatorStatus.RemovingProcess;
                    _processes.Remove(processId);
                    _status = Enumerators.CoordinatorStatus.Normal;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro em remover o processo: " + e.Message);
            }
        }

        public GroupContract getGroup()
        {
            return _group;
        }

        public String getId()
        {
            return _id;
        }

        public Enumerators.CoordinatorStatus getStatus()
        {
            return _status;
        }

        /// <summary>
        /// Contracts built here carry only Address and Group; Id and Status keep their default
        /// values.
        /// </summary>
        public CoordinatorContract[] getKnownCoordinators() 
        {
            lock (_knownCoordinators)
            {
                return _knownCoordinators.Select(kc => new CoordinatorContract { Address = kc.Key, Group = kc.Value }).ToArray();
            }
        }

        /// <summary>
        /// Status reflects the moment of the call, so a contract taken during a pass may read
        /// Updating or Transfering.
        /// </summary>
        public CoordinatorContract getContract()
        {
            return new CoordinatorContract
            {
                Address = Utilities.HostIp.ToString(),
                Group = _group,
                Id = _id,
                Status = _status
            };
        }

        /// <summary>
        /// True for every status except Sleeping.
        /// </summary>
        public Boolean Ping()
        {
            return _status != Enumerators.CoordinatorStatus.Sleeping;
        }

        /// <summary>
        /// Every KnownCoordinatorsCheckerDelay, unless Sleeping, empties the known-coordinator list
        /// and calls ResponseListener.Refresh; entries come back only through
        /// ResponseListener_ResponseReceivedEvent. Clearing first means a coordinator that stops
        /// responding drops out after one cycle.
        /// </summary>
        private void updateKnownCoordinators()
        {
            while (true) 
            {
                try
                {
                    Thread.Sleep(Utilities.KnownCoordinatorsCheckerDelay);

                    if (_status != Enumerators.CoordinatorStatus.Sleeping)
                    {
                        lock (_knownCoordinators)
                        {
                            Console.WriteLine("A busca por grupos começou.");
                            _knownCoordinators.Clear();

                            Listeners.ResponseListener.Refresh();
                        }
                    }
                    else
                    {
                        Console.WriteLine("O processo está Sleeping. Lista de coordenadores conhecidos não atualizada");
                    }
                }
                catch (ThreadAbortException)
                {
                    Console.WriteLine("Thread de atualização de lista de coordenadores conhecidos terminou.");
                    return;
                }
            }   
        }

        /// <summary>
        /// For each address the response listener has collected, other than this host's own IP and
        /// not already known, asks that coordinator for its group through a one-off proxy, records
        /// it and closes the proxy. On failure the address is not recorded, so a later response
        /// event can try it again.
        /// </summary>
        private  void ResponseListener_ResponseReceivedEvent(object sender, EventArgs e)
        {
            var res = Listeners.ResponseListener.GetResponseList();
            
            foreach (IPAddress address in res)
            {
                if (address.ToString() != Utilities.HostIp.ToString())
                {
                    lock (_knownCoordinators)
                    {
                        if (!_knownCoordinators.ContainsKey(address.ToString()))
                        {
                            try
                            {
                                var g = Factory.CoordinatorFactory.GetRemoteInstance(address.ToString()).getGroup();
                                _knownCoordinators.Add(address.ToString(), g);

                                Factory.CoordinatorFactory.RemoveRemoteInstanceConnection(address.ToString());

                                Console.WriteLine(String.Format("Novo coordenador encontrado. Nome do grupo: {0}. Endereço IP: {1}. Id: {2}",g.Name, address.ToString(), g.Id));
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Erro na busca de coordenadores: " + ex.Message);
                                Factory.CoordinatorFactory.RemoveRemoteInstanceConnection(address.ToString());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every KnownCoordinatorsVerificationDelay, unless Sleeping, looks for known coordinators
        /// whose group Id equals this one's. For each, it compares the score of the process at that
        /// address with the score of this host's process; if the remote score is lower, the remote
        /// coordinator is sent this coordinator's contract so it hands its processes over. Example:
        /// local 7, remote 4, so this side asks; on the other side 7 is not below 4, so it does not
        /// ask back, and with equal scores neither side asks.
        /// </summary>
        private  void checkGroups()
        {
            while (true)
            {
                try
                {
                    Console.WriteLine("Checagem de grupos parada no delay.");
                    Thread.Sleep(Utilities.KnownCoordinatorsVerificationDelay);
                    Console.WriteLine("Checagem de grupos vai começar.");
                    if (!(_status == Enumerators.CoordinatorStatus.Sleeping))
                    {
                        lock (_knownCoordinators)
                        {
                            Console.WriteLine("Checagem de grupos com identificadores iguais começou. Lista de coordenadores bloqueada.");

                            foreach (var kc in _knownCoordinators)
                            {
                                if (_group.Id == kc.Value.Id)
                                {
                                    // Locks are taken in the order _knownCoordinators, then
                                    // _processes, holding the registry still while processes may
                                    // be redirected to this coordinator.
                                    lock (_processes)
                                    {
                                        Console.WriteLine("Checagem de grupos bloqueou a lista de processos.");
                                        try
                                        {
                                            ProcessContract remoteProcessContract = Factory.ProcessFactory.GetRemoteInstance(kc.Key).getContract();
                                            Factory.ProcessFactory.RemoveRemoteInstanceConnection(kc.Key);
                                            ProcessContract localProcessContract = getHostProcessContract();

                                            if (remoteProcessContract.Score < localProcessContract.Score)
                                            {
                                                var rc = Factory.CoordinatorFactory.GetRemoteInstance(kc.Key);
                                                rc.ReceiveNewCoordinator(getContract());
                                                Factory.CoordinatorFactory.RemoveRemoteInstanceConnection(kc.Key);

                                                Console.WriteLine(String.Format("Solicitando a união de grupos ao coordenador {0}.", kc.Key));
                                            }
                                        }
                                        catch (ThreadAbortException)
                                        {
                                            Console.WriteLine("Thread de checagem de grupos terminou .");
                                            return;
                                        }
                                        catch (Exception e)
                                        {
                                            Console.WriteLine("Erro na checagem de grupos: " + e.Message);
                                            // Both proxies are closed because the failure may have
                                            // come from either the process call or the coordinator
                                            // call.
                                            Factory.ProcessFactory.RemoveRemoteInstanceConnection(kc.Key);
                                            Factory.CoordinatorFactory.RemoveRemoteInstanceConnection(kc.Key);
                                            continue;
                                        }
                                    }
                                }
                            }
                        }

                        Console.WriteLine("Checagem de grupos com identificadores iguais terminada. Lista de coordenadores desbloqueada.");
                    }
                    else
                    {
                        Console.WriteLine("Coordenador Sleeping. Checagem não realizada.");
                    }
                }
                catch (ThreadAbortException)
                {
                    Console.WriteLine("Thread de checagem de grupos terminou .");
                    break;
                }
            }
        }

        /// <summary>
        /// Called by another coordinator of the same group to take over: tells every registered
        /// process the new coordinator's address, the host's own process directly and others
        /// through a one-off proxy, logging failures without stopping. The processes stay in this
        /// registry until a later Start clears it.
        /// </summary>
        public void ReceiveNewCoordinator(CoordinatorContract coord)
        {
            lock (_processes)
            {

                Console.WriteLine(String.Format("Repassando a coordenação para o coordenador: {0}.",coord.Id));
                foreach (ProcessContract p in _processes.Values)
                {
                    try
                    {
                        if (p.Address == Utilities.HostIp.ToString())
                        {
                            Factory.ProcessFactory.GetLocalInstance().ReceiveNewCoordinator(coord.Address);
                        }
                        else
                        {
                            var remoteProcess = Factory.ProcessFactory.GetRemoteInstance(p.Address);
                            remoteProcess.ReceiveNewCoordinator(coord.Address);

                            Factory.ProcessFactory.RemoveRemoteInstanceConnection(p.Address);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Erro no repasse de coordenação " + e.Message);
                        Factory.ProcessFactory.RemoveRemoteInstanceConnection(p.Address);
                    }
                }

                // Pausing after all processes were told leaves this coordinator Sleeping, so its
                // loops stop acting and Ping returns false.
                Pause();
            }
        }
    }
}
