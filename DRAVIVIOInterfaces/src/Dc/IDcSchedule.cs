#region Using Directives

using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

#endregion

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Schedule maintenance. Deletes and updates use the timestamp check.
    /// </summary>
    [ServiceContract]
    public interface IDcSchedule
    {
        /// <summary> Creates a schedule </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="scheduleData"> Schedule data </param>
        /// <returns> Schedule identifier </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        int CreateSchedule(int contextId, DcScheduleData scheduleData);

        /// <summary> Deletes a schedule </summary>
        /// <param name="scheduleId"> Schedule identifier </param>
        /// <param name="timeStamp"> Date timestamp of the last modfied time of the schedule. This must match the timestamp on the portal
        /// for the deletion to be successful </param>
        /// <returns> Returns true if the deletion was successful and false otherwise </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool DeleteSchedule(int contextId, int? scheduleId, DravivioTimestamp timeStamp);

        /// <summary> Read the list of device groups which will be used to receive a polling command from a device plugin </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <returns> List of device groups </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        List<DeviceGroupDto> ReadDeviceGroupsForDevicePlugin(int contextId);

        /// <summary> Reads schedule details </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="scheduleId"> Schedule identifier </param>
        /// <returns> Dataset of schedule details </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadScheduleDetails(int contextId, int? scheduleId);

        /// <summary> Reads the currently scheduled list </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <returns> Dataset containing the list of schedules </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadScheduleList(int contextId);

        /// <summary>
        /// Lists the schedule types available for use in DcScheduleData.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadScheduleTypeList(int contextId);

        /// <summary> Updates a schedule </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="scheduleData"> Schedule data to be updated </param>
        /// <param name="timeStamp"> Date timestamp of the last modfied time of the schedule. This must match the timestamp on the portal
        /// for the update to be successful 
        /// On successful return this is set to the date time stamp of the updated schedule. This will be taken from the database </param>
        /// <returns> Returns true if the update was successful or false otherwise </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool UpdateSchedule(int contextId, DcScheduleData scheduleData, ref DravivioTimestamp timeStamp);
    }
}
