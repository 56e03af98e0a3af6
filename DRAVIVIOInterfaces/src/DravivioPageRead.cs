using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces
{
    /// <summary>
    /// One page of items, as selected by a DravivioPagingInfo, with the count of all items.
    /// </summary>
    [DataContractAttribute]
    public class DravivioPageRead<T>
    {
        [DataMemberAttribute]
        public List<T> items { get; set; }
        [DataMemberAttribute]
        public int totalCount { get; set; }
    }
}
