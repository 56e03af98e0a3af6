#region Using Directives

using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Description;

#endregion

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Covers device groups, targets, data handlers and upload formats. Each call takes the
    /// contextId returned at logon.
    /// </summary>
    [ServiceContract]
    public interface IDcDataChannel
    {
        /// <summary> Creates a device group </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceGroup"> Device group details </param>
        /// <returns> Device group identifier </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        int CreateDeviceGroup(int contextId, DeviceGroupDto deviceGroup);

        /// <summary>
        /// Returns the new target identifier. The group and data handler are nullable, so a target
        /// may be created without either.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        int CreateTarget(int contextId, int? deviceGroupId, int? dataHandlerId, DcTargetData targetData);

        /// <summary> Delete a device group </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceGroupId"> Device group identifier </param>
        /// <param name="timestamp"> Time stamp to prevent simultaneous overwrite </param>
        /// <returns> Result of the operation </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        eDravivioResult DeleteDeviceGroup(int contextId, int? deviceGroupId, DravivioTimestamp timestamp);

        /// <summary> Upload raw device data </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceMsg"> Device data </param>
        /// <returns> Result of the operation </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        eDravivioResult DataUpload(int contextId, DeviceMsg deviceMsg);

        /// <summary>
        /// Returns an eDravivioResult rather than throwing for expected outcomes, so callers must
        /// check the result value.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        eDravivioResult DeleteTarget(int contextId, int? targetId);

        /// <summary>
        /// Paged reads return a DravivioPageRead, and pagingInfo selects which page comes back.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<DcDeviceGroupOverview> ReadDeviceGroupOverviews(int contextId, DravivioPagingInfo pagingInfo);

        /// <summary>
        /// Lists the data handlers that apply to one device type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<DataHandlerDto> ReadDataHandlersByDeviceType(int contextId, int? deviceTypeId, DravivioPagingInfo pagingInfo);

        /// <summary>
        /// Lists the data handlers already used by one device group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<DataHandlerDto> ReadDataHandlersByDeviceGroup(int contextId, int? deviceGroupdId, DravivioPagingInfo pagingInfo);

        /// <summary> Read device group </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceGroupId"> Device group identifier </param>
        /// <returns> Device group </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DeviceGroupDto ReadDeviceGroup(int contextId, int? deviceGroupId);

        /// <summary> Reads device groups </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="pagingInfo"> Paging information </param>
        /// <returns> List of device groups </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<DeviceGroupDto> ReadDeviceGroups(int contextId, DravivioPagingInfo pagingInfo);

        /// <summary>
        /// Lists candidate devices for the group, in contrast to ReadDevicesByDeviceGroup, which
        /// lists current members.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<DeviceDto> ReadDevicesAvailableToDeviceGroup(int contextId, int? deviceGroupId, DravivioPagingInfo pagingInfo);

        /// <summary>
        /// Lists the devices currently in the group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<DeviceDto> ReadDevicesByDeviceGroup(int contextId, int? deviceGroupId, DravivioPagingInfo pagingInfo);

        /// <summary>
        /// Takes a non-nullable targetId, unlike DeleteTarget and UpdateTarget.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        TargetDto ReadTargetDetails(int contextId, int targetId);

        /// <summary>
        /// Filters targets by both device and data type; both identifiers are required.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<TargetDto> ReadTargetsByDeviceAndDataType(int contextId, int deviceId, int dataTypeId, DravivioPagingInfo pagingInfo);

        /// <summary>
        /// Returns a DataSet rather than a paged DTO list, so callers read the rows by column name.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadTargetsByDeviceGroupDataHandler(int contextId, int? deviceGroupId, int? dataHandlerId);

        /// <summary>
        /// Lists the data types that a device type can upload.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadUploadDataTypeListByDeviceType(int contextId, int? deviceTypeId);

        /// <summary> Updates the device group </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceGroup"> Device group </param>
        /// <returns> Result of the operation </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        eDravivioResult UpdateDeviceGroup(int contextId, DeviceGroupDto deviceGroup);

        /// <summary>
        /// deviceIdList is the set of devices for the group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        eDravivioResult UpdateDeviceGroupDevice(int contextId, int? deviceGroupId, List<int> deviceIdList);

        /// <summary>
        /// Unlike the group and device updates, this update takes no timestamp, so it has no
        /// concurrency check.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        eDravivioResult UpdateTarget(int contextId, int? targetId, DcTargetData targetData);

        /// <summary>
        /// The output types depend on the data handler chosen.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<OutputTypeDto> ReadOutputTypesByDataHandler(int contextId, int dataHandlerId, DravivioPagingInfo pagingInfo);

        /// <summary>
        /// Both the file format and the data handler are needed to narrow the filename types.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<FilenameTypeDto> ReadFileNameTypesByFileFormatAndDataHandler(int contextId, int fileFormatId, int dataHandlerId, DravivioPagingInfo pagingInfo);

        /// <summary>
        /// The file formats available depend on the data handler.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<FileFormatDto> ReadFileFormatsByDataHandler(int contextId, int dataHandlerId, DravivioPagingInfo pagingInfo);
    }
}
