/*
 * Hands out an instance of each Dc service contract, so callers obtain them all through one
 * object. IDcDatastore, IDcMLinkServer and IDcServerTracing have no getter here.
 */
namespace DRAVIVIO.Interfaces.Dc
{
    public interface IDcServiceFactory
    {
        IDcConnection GetIDcConnection();
        IDcDataChannel GetIDcDataChannel();
        IDcDevice GetIDcDevice();
        IDcDeviceControl GetIDcDeviceControl();
        IDcJobActivity GetIDcJobActivity();
        IDcModemBatch GetIDcModemBatch();
        IDcModemBatchActivity GetIDcModemBatchActivity();
        IDcPortal GetIDcPortal();
        IDcResource GetIDcResource();
        IDcSchedule GetIDcSchedule();
        IDcSecurity GetIDcSecurity();
        IDcUser GetIDcUser();
        IDcAdministration GetIDcAdministration();
        IDcState GetIDcState();
        IDcTempAnpr GetIDcTempAnpr();
        IDcDataAccess GetIDcDataAccess();
        IDcCarpark GetIDcCarpark();
    }
}
