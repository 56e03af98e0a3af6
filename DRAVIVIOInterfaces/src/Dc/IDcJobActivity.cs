using System.ServiceModel;
using System.Data;

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Job activity reads. The two ReadJobActivityList overloads are told apart by their operation
    /// names.
    /// </summary>
    [ServiceContract]
    public interface IDcJobActivity
    {
        /// <summary> Read job activity details </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="jobActivityId"> Job activity identifier </param>
        /// <returns> Dataset of job activity details </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadJobActivityDetails(int contextId, int? jobActivityId);

        /// <summary>
        /// Filters by reference and job type; both are nullable.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadJobActivityList(int contextId, int? referenceId, int? jobTypeId);

        /// <summary>
        /// Lists the jobs that belong to one modem batch activity.
        /// </summary>
        [OperationContract(Name = "ReadJobActivityListByModemBatchActivity")]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadJobActivityList(int contextId, int? modemBatchActivityId);
    }
}
