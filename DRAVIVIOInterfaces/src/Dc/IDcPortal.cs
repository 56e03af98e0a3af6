#region Using Directives

using System;
using System.ServiceModel;

#endregion

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Portal-level maintenance.
    /// </summary>
    [ServiceContract]
    public interface IDcPortal
    {
        /// <summary> Performs portal house keeping </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="date"> Optional date used to measure age </param>
        /// <returns> Returns true if the house keeping was successful and false otherwise </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        bool DoHouseKeeping(int contextId, DateTime? date);
    }
}
