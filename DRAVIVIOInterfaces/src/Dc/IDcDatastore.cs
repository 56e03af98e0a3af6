/*
 * WCF contract for the datastore: it aggregates interval count data, reads datastore entries for a
 * list of devices and one data type, and stores M210 count data per device and lane.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace DRAVIVIO.Interfaces.Dc
{
    [ServiceContract]
    public interface IDcDatastore
    {
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DcCountData AggregateIntervalCountData(int contextId, DcAggregationData dataRequest);

        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        List<DatastoreDto> ReadDatastoreByDevicesAndDataType(int contextId, List<int> deviceIds, int dataTypeId);

        /// <summary>
        /// Returns void, so a caller learns of failure only through a DravivioDcException fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        void StoreM210Data(int contextId, int deviceId, int lane, List<DRAVIVIO.Interfaces.Device.Marksman.M210CountData> data);
    }
}
