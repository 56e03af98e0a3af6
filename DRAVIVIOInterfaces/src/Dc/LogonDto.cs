/*
 * Carries logon details: a context id, a portal id and description, a nullable super flag, a
 * language code and a homepage string, for data contract serialization.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class LogonDto
   {
      [DataMemberAttribute  ]
      public int? contextId { get; set; }
      [DataMemberAttribute ]
      public int? portalId { get; set; }
      [DataMemberAttribute]
      public string portalDescription { get; set; }
      [DataMemberAttribute]
      public bool? isSuper { get; set; }
      [DataMemberAttribute]
      public string languageCode { get; set; }
      [DataMemberAttribute]
      public string homepage { get; set; }
   }
}
