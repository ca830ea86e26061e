/*
 * Defines the WCF duplex contract the client calls; both operations are one-way and return before
 * the server replies, while server-to-client messages go through the callback contract.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace TTS.NurseCall.Contract
{
    [ServiceContract(CallbackContract = typeof(ITeltetiaNurseCallServiceCallback))]
    public interface ITeltetiaNurseCallService : IRequestChannel, IChannel, ICommunicationObject
    {
        [OperationContract(IsOneWay = true)]
        void BeginTeltetiaEvents();

        [OperationContract(IsOneWay = true)]
        void KeepAlive(string clientName);
    }
}
