#region Using Directives

using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

#endregion

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary> Service to manage modem batch </summary>
    [ServiceContract]
    public interface IDcModemBatch
    {
        /// <summary> Create a new modem batch </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="modemBatchData"> Modem batch data </param>
        /// <returns> Modem batch id </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        int CreateModemBatch(int contextId, DcModemBatchData modemBatchData);

        /// <summary> List the devices currently assigned to a modem </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="modemId"> Modem identifier </param>
        /// <returns> Devices list </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadDeviceListByModem(int contextId, int? modemId);

        /// <summary> Read the details of a modem batch </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="modemBatchId"> Modem batch identifier </param>
        /// <returns> Modem batch details </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadModemBatchDetails(int contextId, int? modemBatchId);

        /// <summary> Reads the list of modem batches </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <returns> List of modem batches </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadModemBatchList(int contextId);

        /// <summary>
        /// Returns modem names as strings rather than identifiers; it is separate from
        /// ReadModemList, which returns a DataSet.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        List<string> ReadInstalledModemList(int contextId);

        /// <summary> Update a modem batch </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="modemBatchData"> Modem batch data </param>
        /// <param name="timestamp"> Latest timestamp </param>
        /// <returns> Returns true if the operation is successful </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool UpdateModemBatch(int contextId, DcModemBatchData modemBatchData, DravivioTimestamp timestamp);

        /// <summary> Deletes a modem batch </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="modemBatchId"> Modem batch identifier </param>
        /// <param name="timestamp"> Latest timestamp </param>
        /// <returns> Returns true if the operation is successful </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool DeleteModemBatch(int contextId, int? modemBatchId, DravivioTimestamp timestamp);

        /// <summary>
        /// Creates a modem from its name alone and returns the new identifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        int CreateModem(int contextId, string modemName);

        /// <summary>
        /// Unlike the batch operations, deleting a modem takes no timestamp.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool DeleteModem(int contextId, int? modemId);

        /// <summary>
        /// Lists the modems held in the portal.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadModemList(int contextId);

        /// <summary>
        /// Lists the devices currently in a batch.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadDeviceListByModemBatch(int contextId, int? modemBatchId);

        /// <summary>
        /// Sets the devices in the batch from deviceIdList and returns true on success.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool UpdateModemBatchDevice(int contextId, int? modemBatchId, List<int> deviceIdList);
    }
}
