#region Using Directives

using System.Collections.Generic;
using System.ServiceModel;

#endregion

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Logon is the only call that takes no contextId; the returned LogonDto supplies the context
    /// for all later calls.
    /// </summary>
    [ServiceContract]
    public interface IDcSecurity
    {
        /// <summary> Logon a user to the data centre service </summary>
        /// <param name="portalCode"> Portal code </param>
        /// <param name="password"> Password </param>
        /// <param name="username"> Username </param>
        /// <param name="productName"> The name of the product which is logging on </param>
        /// <returns> Logon identifier </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        LogonDto LogonUser(string portalCode, string password, string username, string productName);

        /// <summary> Logs off the client and destroys the client information </summary>
        /// <param name="contextId"> Context identifier </param> 
        /// <returns> True if the logoff was successful </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool LogoffUser(int contextId);

        /// <summary> Read the list of portals </summary>
        /// <returns> List of portals </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        List<PortalDto> ReadPortals();

        /// <summary> Reads the licensing information for a portal </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <returns> The portal licensing </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        LicenceDto ReadLicence(int contextId);
    }
}
