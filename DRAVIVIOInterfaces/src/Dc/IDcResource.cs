#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Xml.Serialization;

#endregion

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// XmlSerializerFormat applies to every operation here, so all parameter and return types must
    /// be serializable by XmlSerializer.
    /// </summary>
    [ServiceContract]
    [XmlSerializerFormat]
    public interface IDcResource
    {
        /// <summary> Reads report plugins </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <returns> Dataset containing the list of plugins </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadReportPluginList(int contextId);

        /// <summary> Reads the device plugin information </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <returns> Dataset containing the list of device plugins </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadDevicePluginList(int contextId, int? deviceTypeId);

        /// <summary> Reads the data plugin information </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <returns> Dataset containing the list of data plugins </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DataSet ReadDataPluginList(int contextId, int? dataTypeId);

        /// <summary>
        /// Lists the SQL instances the server can see.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        List<String> ReadSqlInstances(int contextId);

        /// <summary>
        /// Lists the databases on the named instance.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        List<String> ReadSqlDatabases(int contextId, String instance);

        /// <summary>
        /// Checks FTP credentials and reports the outcome as an eDravivioResult.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        eDravivioResult TestFtpConnection(int contextId, String host, String user, String password);
    }
}
