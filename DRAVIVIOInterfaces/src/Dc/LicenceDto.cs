/*
 * Reports licence status: an eLicenceState, the client, days remaining, remaining portals, users,
 * devices and modems, a map flag and an extensions string.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public struct LicenceDto
   {
      [DataMemberAttribute]
      public eLicenceState ? state { get; set; }
      [DataMemberAttribute]
      public string client { get; set; }
      [DataMemberAttribute]
      public int? daysRemaining { get; set; }
      [DataMemberAttribute]
      public int? portalsRemaining { get; set; }
      [DataMemberAttribute]
      public int? usersRemaining { get; set; }
      [DataMemberAttribute]
      public int? devicesRemaining { get; set; }
      [DataMemberAttribute]
      public int? modemsRemaining { get; set; }
      [DataMemberAttribute]
      public bool? mapEnabled { get; set; }
      [DataMemberAttribute]
      public string extensions { get; set; }
   }
}
