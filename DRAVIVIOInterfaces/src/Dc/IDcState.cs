#region Using Diretives

using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Serialization;

#endregion

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Operations use XmlSerializer, so DTO changes must stay compatible with it.
    /// </summary>
    [ServiceContract]
    [XmlSerializerFormat]
    public interface IDcState
    {
        /// <summary> Read the device summary </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceId"> Device identifier </param>
        /// <param name="countIntervalDays"> Interval of each sample in days. If zero then the interval is based on the count interval setting for the device type </param>
        /// <param name="numberOfIntervals"> Number of intervals to be averaged </param>
        /// <returns> Activity summary </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        ActivitySummaryDto ReadDeviceActivitySummary(int contextId, int deviceId, int countIntervalDays, int numberOfIntervals);

        /// <summary> Read the list of device configurations </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceId"> Device identifier </param>
        /// <returns> List of the configuration datastore details for this device </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        List<DatastoreDto> ReadConfigurationsByDevice(int contextId, int deviceId);

        /// <summary> Reads devices' activities over a period of time </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceId"> DeviceId identifier </param>
        /// <param name="pageInfo"> Paging information </param>
        /// <returns> List of device activities </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<DeviceActivityDto> ReadDeviceActivities(int contextId, int deviceId, DravivioPagingInfo pageInfo);

        /// <summary> Read a filestore message </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="filestoreId"> Filestore identifier </param>
        /// <returns> The selected filestore document </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        System.Xml.XmlDocument ReadFilestoreDocumentById(int contextId, int filestoreId);

        /// <summary> Read the current state of a device </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceId"> Device identifier </param>
        /// <returns> The system state </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        SystemStateDto ReadSystemState(int contextId, int deviceId);

        /// <summary> Read all device states </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <returns> List of system states </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<SystemStateDto> ReadSystemStateList(int contextId, DravivioPagingInfo pagingInfo);

        /// <summary> Resets the data trackers for a device </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceId"> Device identifier </param>
        /// <returns> Result of the operation </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        eDravivioResult ResetDataTrackingByDevice(int contextId, int deviceId);

        /// <summary> Read the fault matrix for a given device </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceId"> Device identifier </param>
        /// <returns> Fault matrix </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        List<FaultMatrixDto> ReadFaultMatrixByDevice(int contextId, int deviceId);

        /// <summary> Read the fault matrix for a device group </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceGroupId"> Device group identifier </param>
        /// <returns> Fault matrix </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        List<FaultMatrixDto> ReadFaultMatrixByDeviceGroup(int contextId, int deviceGroupId);

        /// <summary> Modify the fault matrix for a device </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="matrix"> Fault matrix </param>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        void ModifyFaultMatrixByDevice(int contextId, List<FaultMatrixDto> matrix);

        /// <summary> Modify the fault matrix for a device group </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="matrix"> Fault matrix </param>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        void ModifyFaultMatrixByDeviceGroup(int contextId, List<FaultMatrixDto> matrix);

        /// <summary> Read faults from associated with a device </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceId"> Device identifier </param>
        /// <param name="historic"> Flag to indicate whether to reat historic faults, false means just active faults </param>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<FaultDto> ReadDeviceFaultsByDevice(int contextId, int deviceId, Boolean historic, DravivioPagingInfo pageInfo);

        /// <summary> Read faults from associated with a device </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceId"> Device identifier </param>
        /// <param name="historic"> Flag to indicate whether to reat historic faults, false means just active faults </param>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<FaultDto> ReadDataFaultsByDevice(int contextId, int deviceId, Boolean historic, DravivioPagingInfo pageInfo);

        /// <summary> Read faults from associated with a device </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceId"> Device identifier </param>
        /// <param name="historic"> Flag to indicate whether to reat historic faults, false means just active faults </param>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<FaultDto> ReadConfigFaultsByDevice(int contextId, int deviceId, Boolean historic, DravivioPagingInfo pageInfo);

        /// <summary> Deletes fault data </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="faultIds"> List of fault identifiers </param>
        /// <returns> Result of the operation </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        int AcceptDataFaults(int contextId, List<int> faultIds);

        /// <summary> Deletes configuration fault data </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="faultIds"> List of fault identifiers </param>
        /// <returns> Result of the operation </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        int DeleteConfigFaults(int contextId, List<int> faultIds);

        /// <summary> Deletes all configuration fault data </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceId"> Device identifier, If 0 then all historic configuration faults ill be deleted from all devices </param>
        /// <returns> Result of the operation </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        int DeleteConfigFaultHistoryByDevice(int contextId, int deviceId);

        /// <summary> Delete device faults </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceId"> Device identifier, if 0 then the fault history will be deleted for all devices </param>
        /// <returns> Result of the operation </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        int DeleteDeviceFaultHistoryByDevice(int contextId, int deviceId);
    }
}
