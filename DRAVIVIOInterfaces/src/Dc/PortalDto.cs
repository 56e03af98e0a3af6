/*
 * Holds a portal's settings for serialization: code, description, language, database connection
 * string, email and SMS sender details with SMS account credentials, a DravivioTimestamp and
 * several nullable flags.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   [DataContractAttribute]
   public class PortalDto
   {
      [DataMemberAttribute]
      public int? portalId { get; set; }
      [DataMemberAttribute]
      public string code { get; set; }
      [DataMemberAttribute]
      public string description { get; set; }
      [DataMemberAttribute]
      public string languageCode { get; set; }
      [DataMemberAttribute]
      public string databaseConnString { get; set; }
      [DataMemberAttribute]
      public string emailFrom { get; set; }
      [DataMemberAttribute]
      public string smsGateway { get; set; }
      [DataMemberAttribute]
      public string smsFrom { get; set; }
      [DataMemberAttribute]
      public string smsAccountUsername { get; set; }
      [DataMemberAttribute]
      public string smsAccountPassword { get; set; }
      [DataMemberAttribute]
      public DravivioTimestamp timestamp { get; set; }
      /// <summary>
      /// Each flag is bool?, so null stays distinct from false on the wire.
      /// </summary>
      [DataMemberAttribute]
      public bool? isLite { get; set; }
      [DataMemberAttribute]
      public bool? archive { get; set; }
      [DataMemberAttribute]
      public bool? isSuper { get; set; }
      /// <summary>
      /// isSuper and excludeSuper are independent flags; nothing in this type stops both from being
      /// true.
      /// </summary>
      [DataMemberAttribute]
      public bool? excludeSuper { get; set; }
   }
}
