/*
 * Groups an M665's four configuration blocks as settable properties; M665ConfigData holds the same
 * four types as fields.
 */
namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public interface IM665Configuration
    {
        M665CommunicationsData commsParams { get; set; }

        M665CommunicationsExtData extCommsParams { get; set; }

        M665DeviceConfigData deviceData { get; set; }

        M665LoopParamsData loopParams { get; set; }
    } 
}
