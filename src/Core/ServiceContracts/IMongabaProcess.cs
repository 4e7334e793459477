/*
 * Defines the remote operations each Mongaba process exposes over WCF, which MongabaProcess
 * implements. Operations marked IsOneWay return nothing, so the caller gets no reply or fault; the
 * others block until the process answers. A file transfer runs as BeginReceiveFile, then
 * ReceiveFilePart calls, then EndReceiveFile or CancelReceiveFile, all sharing one operationGuid
 * and the pContract given at the start. The Name on each OperationContract sets the wire name, so
 * it must stay the same on both ends even if the C# method is renamed.
 */
using System;
using System.ServiceModel;
using Mongaba.Core.DataContracts;
using Mongaba.Core.Enumerators;

namespace Mongaba.Core.ServiceContracts
{
    /// <summary>
    /// Interface/ServiceContract publica do processo Mongaba.
    /// </summary>
    [ServiceContract(Name = "IMongabaProcess")]
    interface IMongabaProcess
    {
         #region ServiceContracts
            [OperationContract(Name = "getId", IsOneWay = false)]
            string getId();
            [OperationContract(Name = "getConnectionTime", IsOneWay = false)]
            DateTime getConnectionTime();
            [OperationContract(Name = "ReceiveMessage", IsOneWay = true)]
            void ReceiveMessage(MessageContract m);
            /// <summary>
            /// In MongabaProcess, this returns true if a coordinator already runs on this host or
            /// one is started locally, and false if starting it throws.
            /// </summary>
            [OperationContract(Name = "ReceiveCoordination", IsOneWay = false)]
            bool ReceiveCoordination();
            [OperationContract(Name = "getStatus", IsOneWay = false)]
            ProcessStatus getStatus();
            [OperationContract(Name = "getProcessUser", IsOneWay = false)]
            UserContract getProcessUser();
            [OperationContract(Name = "getProcessGroup", IsOneWay = false)]
            GroupContract getProcessGroup();
            [OperationContract(Name = "ReveiveProcessList", IsOneWay = true)]
            void ReveiveProcessList(ProcessContract[] plist);      
            [OperationContract(Name = "RenewScore", IsOneWay = true)]
            void RenewScore();
            [OperationContract(Name = "getContract", IsOneWay = false)]
            ProcessContract getContract();
            [OperationContract(Name = "getScore", IsOneWay = false)]
            float getScore();
            [OperationContract(Name = "Ping", IsOneWay = false)]
            bool Ping();
            [OperationContract(Name = "ReceiveNewCoordinator", IsOneWay = true)]
            void ReceiveNewCoordinator(String newCoordAddress);
            [OperationContract(Name = "BeginReceiveFile", IsOneWay = false)]
            bool BeginReceiveFile(string fileName, string operationGuid, long fileBytes, ProcessContract pContract);
            /// <summary>
            /// Returns true at the first subscribed handler that accepts the part; a handler that
            /// throws is unsubscribed and the next one is tried.
            /// </summary>
            [OperationContract(Name = "ReceiveFilePart", IsOneWay=false)]
            bool ReceiveFilePart(string operationGuid, byte[] data, int offset, int count, ProcessContract pContract);
            [OperationContract(Name = "CancelReceiveFile", IsOneWay=true)]
            void CancelReceiveFile(string operationGuid, ProcessContract pContract);
            [OperationContract(Name="EndReceiveFile", IsOneWay=true)]
            void EndReceiveFile(string operationGuid, ProcessContract pContract);
        #endregion
    }
}
