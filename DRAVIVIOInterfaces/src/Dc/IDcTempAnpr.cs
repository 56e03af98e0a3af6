#region Using Directives

using System;
using System.Collections.Generic;
using System.ServiceModel;

#endregion

namespace DRAVIVIO.Interfaces.Dc
{
    /// <summary>
    /// Journey-time averages.
    /// </summary>
    [ServiceContract]
    public interface IDcTempAnpr
    {
        /// <summary> Read the list of averages </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="journeySectionId"> Journey section identifier </param>
        /// <param name="startDate"> Report start date </param>
        /// <param name="endDate"> Report end date </param>
        /// <param name="period"> Period of averaging (daily, hourly) </param>
        /// <returns> List of averages </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        List<AveragesDto> ReadAverages(int contextId, int? journeySectionId, DateTime startDate, DateTime endDate, int period);

        /// <summary> Read the list of journey sections </summary>
        /// <param name="contextId"> Context identifier </param>
        /// <param name="pageInfo"> Paging information </param>
        /// <returns> List of journey sections </returns>
        [OperationContract]
        [FaultContract(typeof(DravivioDcException))]
        DravivioPageRead<JourneySectionDto> ReadJourneySections(int contextId, DravivioPagingInfo pageInfo);
    }
}
