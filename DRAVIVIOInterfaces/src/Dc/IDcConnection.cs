using System.ServiceModel;
using System.Data;

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Every operation can fail with a DravivioDcException fault, so WCF clients should catch
    /// FaultException of that type rather than a bare exception.
    /// </summary>
    [ServiceContract]
    public interface IDcConnection
    {
        /// <summary> Reads the list of connection servers </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <returns> Dataset containing the list of connection servers </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadConnectionServerList(int contextId);

        /// <summary> Updates one or more device connection details </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="connectionDetails"> Device connection details </param>
        /// <param name="timeStamp"> Timestamp to prevent over writing concurrency </param>
        /// <returns> Returns true if the update is successful </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool UpdateConnectionDetails(int contextId, DcConnectionData connectionDetails, DravivioTimestamp timeStamp);

        /// <summary> Reads the connection details for one or more devices </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="serverId"> Identifier of the server </param>
        /// <returns> Dataset containing the connection details </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadConnectionDetails(int contextId, int? serverId);
    }
}
