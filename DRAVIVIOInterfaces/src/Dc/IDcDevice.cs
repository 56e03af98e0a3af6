#region Using Directives

using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Xml;

#endregion

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Device and site maintenance. The updates and deletes that take a timestamp check it, so the
    /// current record must be read first.
    /// </summary>
    [ServiceContract]
    public interface IDcDevice
    {
        /// <summary> Creates a device </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="deviceData"> Device data </param>
        /// <returns> Device identifier </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        int CreateDevice(int contextId, DeviceDto deviceData);

        /// <summary> Create a site </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="siteData"> Site data </param>
        /// <returns> Site identifier </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        int CreateSite(int contextId, DcSiteData siteData);

        /// <summary> Deletes a device </summary>
        /// <param name="deviceId"> Device identifier </param>
        /// <param name="timeStamp"> Date time stamp of the last modified time of the device. 
        /// If this is not equal to the time stamp of the device record in the portal, the deletion will not take place </param>
        /// <returns> Returns true if the deletion was successful and false otherwise </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool DeleteDevice(int contextId, int? deviceId, DravivioTimestamp timeStamp);

        /// <summary> Deletes a site </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="siteId"> Site identifier </param>
        /// <param name="timestamp"> Timestamp of the last modified time of the site </param>
        /// <returns> Result of the deletion </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        eDravivioResult DeleteSite(int contextId, int siteId, DravivioTimestamp timestamp);
        
        /// <summary> Reads details of a device </summary>
        /// <param name="deviceId"> Device identifier </param>
        /// <returns> Device details </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DeviceDto ReadDeviceDetails(int contextId, int deviceId);

        /// <summary> Reads a device message </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="filestoreId"> Filestore id of the device message </param>
        /// <returns> Device message </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        [XmlSerializerFormat]
        XmlDocument ReadDeviceMessage(int contextId, int? filestoreId);

        /// <summary> Reads devices </summary>
        /// <param name="pagingInfo"> Paging information </param>
        /// <returns> List of devices </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<DeviceDto> ReadDevices(int contextId, DravivioPagingInfo pagingInfo);

        /// <summary> Read device types </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <returns> List of device types </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<DeviceTypeDto> ReadDeviceTypes(int contextId);

        /// <summary> Read site details </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="siteId"> Site identifier </param>
        /// <returns> Site details </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadSite(int contextId, int siteId);

        /// <summary> Read the list of devices currently assigned to a site </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="siteId"> Site identifier </param>
        /// <returns> Device list </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadSiteDeviceList(int contextId, int siteId);

        /// <summary> Read the list of sites </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <returns> Site list </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadSiteList(int contextId);

        /// <summary> Updates a device details in the portal </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="device"> Device to be updated
        /// On return the time stamp of the last modified time of the device is updated in the device object </param>
        /// <returns> Returns true if the update is successful and false otherwise </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool UpdateDevice(int contextId, DeviceDto device);

        /// <summary> Update site details </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="siteData"> Updated site data </param>
        /// <param name="timestamp"> Timestamp of the latest modification </param>
        /// <returns> Result of the operation </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        eDravivioResult UpdateSite(int contextId, DcSiteData siteData, DravivioTimestamp timestamp);
    }
}
