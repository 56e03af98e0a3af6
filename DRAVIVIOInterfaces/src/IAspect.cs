/*
 * Read-only view of installation settings: folders, database names, server addresses, ports and
 * queue names, mail and map settings, and trace options. Consumers only read the values, except
 * for the trace output. The interface does not check ports or paths, so any validation belongs to
 * the implementation.
 */
using System.Collections.Generic;

namespace DRAVIVIO.Interfaces {
    public interface IAspect {
        string systemId { get; }
        string installPath { get; }
        string configFolder { get; }
        string traceFolder { get; }
        string providerFactory { get; }
        string frameworkDb { get; }
        string dataVaultDb { get; }
        string tempAnprDb { get; }
        string carparkDb { get; }
        string serverService { get; }
        string applicationServerIp { get; }
        int applicationServerPort { get; }
        string applicationServerQueueName { get; }
        string workingFolder { get; }
        string communicationsServerIp { get; }
        int communicationsServerPort { get; }
        string emailServer { get; }
        string filestoreRoot { get; }
        string vistaDb { get; }
        string product { get; }
        string ospFolder { get; }
        string dataFolder { get; }
        string traceDb { get; }
        int traceControlPort { get; }
        /// <summary>
        /// This is the only member with a setter, so trace output is the one setting a consumer can
        /// change. Because fTraceOutput is a flags enum, several outputs can be active at once,
        /// e.g. file | console = 6.
        /// </summary>
        fTraceOutput traceOutput { get; set; }
        int traceFallbackHours { get; }
        string mapKey { get; }
        List<string> m830RawFeedClients { get; } 
    }
}
