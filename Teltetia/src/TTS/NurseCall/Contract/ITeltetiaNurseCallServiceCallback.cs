/*
 * Callback contract the service calls one-way on the client to push a matched rule, its arrival
 * time and its field values.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;

namespace TTS.NurseCall.Contract
{
    public interface ITeltetiaNurseCallServiceCallback
    {
        [OperationContract(IsOneWay = true)]
        void ReportNurseCallRuleMatchingInfo(int groupId, int ruleId, DateTime pageArrivalTime, Dictionary<string, string> fieldData);
    }
}
