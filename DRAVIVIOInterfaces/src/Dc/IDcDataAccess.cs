using System.ServiceModel;

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary> WCF service exposing SQL queries </summary>
    [ServiceContract]
    public interface IDcDataAccess
    {
        /// <summary> Gets the version of the calling program </summary>
        /// <param name="contextId"> Context identifier </param>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        string About(int contextId);
    }
}
