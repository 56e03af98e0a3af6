/*
 * Declares the data contract classes that Dc service contracts pass as whole values, plus an empty
 * callback interface. Each class is marked DataContract but has no DataMember, so a
 * DataContractSerializer writes and reads each one as an element with no content, and no field
 * values travel in them.
 */
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Dc
{
   // Types that the service contracts pass whole; no member of them is read here.
   [DataContractAttribute]
   public class UserDto { }
   [DataContractAttribute]
   public class TargetDto { }
   [DataContractAttribute]
   public class SystemStateDto { }
   [DataContractAttribute]
   public class DcUserData { }
   [DataContractAttribute]
   public class DcTargetData { }
   [DataContractAttribute]
   public class DcSiteData { }
   [DataContractAttribute]
   public class DcScheduleData { }
   [DataContractAttribute]
   public class DcModemBatchData { }
   [DataContractAttribute]
   public class JourneySectionDto { }
   [DataContractAttribute]
   public class AveragesDto { }
   [DataContractAttribute]
   public class DcDeviceGroupOverview { }
   [DataContractAttribute]
   public class DcCountData { }
   [DataContractAttribute]
   public class DcAggregationData { }
   [DataContractAttribute]
   public class DcConnectionData { }
   [DataContractAttribute]
   public class CarparkInfoDto { }

   /// <summary>
   /// Callback contract of IDcMLinkServer.
   /// </summary>
   public interface IClientCallback { }
}
