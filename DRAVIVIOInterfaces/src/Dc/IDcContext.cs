/*
 * Per-session context passed to device message senders and handlers, carrying the caller's user,
 * portal and context ids, language, data centre connection, filestore root and trace; GetString
 * looks up a string by id.
 */
namespace DRAVIVIO.Interfaces.Dc
{
    public interface IDcContext
    {
        bool isSuper { get; }
        bool isLite { get; }
        int userId { get; }
        int portalId { get; }
        int contextId { get; }
        string languageCode { get; }
        ISqlDc datacentreConnection { get; }
        string filestoreRoot { get; }
        /// <summary>
        /// Unlike the other properties, trace has a setter, so the holder can replace it.
        /// </summary>
        ITrace trace { get; set; }

        void Delete();
        string productName { get; }
        IAspect aspect { get; }

        string GetString(int stringId);
        string portalDescription { get; }
        int deviceActivityId { get; set; } // If non-zero then this is being used in the device control thread
    }
}
