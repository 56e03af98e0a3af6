/*
 * Contract for reading car park occupancy, paged by pageInfo but returned as a plain List.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace DRAVIVIO.Interfaces.Dc
{
	[ServiceContract]
	public interface IDcCarpark
	{
		[OperationContract, FaultContract(typeof(DravivioDcException))]
		List<CarparkInfoDto> ReadCarparkOccupancy(int contextId, DravivioPagingInfo pageInfo);
	}
}
