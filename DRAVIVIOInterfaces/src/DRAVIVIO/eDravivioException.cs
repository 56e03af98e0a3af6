/*
 * Error categories for the system, used to label what kind of failure occurred. The members have
 * no explicit values, so they are numbered from zero in declaration order. Inserting a member
 * anywhere but the end shifts every later number, which matters wherever these values are stored
 * or sent as integers.
 */
namespace DRAVIVIO
{
    public enum eDravivioException
    {
        generic,
        databaseNotAvailable,
        sqlInsert,
        sqlUpdate,
        sqlDelete,
        context,
        filestore,
        endOfStream,
        transactionInProgress,
        csvHeaderDataMismatch,
        networkShareError,
        pluginScheduledOnly,
        pluginUserOnly,
        pluginEventOnly,
        configurationKeyMissmatch,
        nullReference,
        notInitialised,
        notImplemented,
        invalidType,
        invalidClassScheme,
        xmlStringWriterInvalidState,
        productLicence,
        parameterNotPresent,
        enumInvalid,
        decodeFail,
        initialisationFail,
        unavailable,
        invalidDeviceType,
        FormatNotSupported,
        ParameterError,
        eNoConfigurationSet,
        InvalidConversion
    }
}
