/*
 * WCF contract reading modem batch activity as DataSets: either the details of one activity, or
 * the activities listed for a modem batch.
 */
using System.ServiceModel;
using System.Data;

namespace DRAVIVIO.Interfaces.Dc
{
    [ServiceContract]
    public interface IDcModemBatchActivity
    {
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadModemBatchActivityDetails(int contextId, int? modemBatchActivityId);

        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadModemBatchActivityList(int contextId, int? modemBatchId);
    }
}
