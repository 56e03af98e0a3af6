/*
 * Carries a data handler record: a nullable id, assembly and class names as strings, a description
 * and a data type id.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class DataHandlerDto
   {
      [DataMemberAttribute]
      public int? dataHandlerId { get; set; }
      [DataMemberAttribute]
      public string dataHandlerAssembly { get; set; }
      [DataMemberAttribute]
      public string dataHandlerClass { get; set; }
      [DataMemberAttribute]
      public string description { get; set; }
      /// <summary>
      /// Held as string here, while the other DTOs in this namespace type dataTypeId as int?.
      /// </summary>
      [DataMemberAttribute]
      public string dataTypeId { get; set; }
   }
}
