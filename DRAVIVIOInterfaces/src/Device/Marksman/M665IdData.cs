/*
 * Holds an M665's reported id, location and serial number, its M665Alg3Params, two checksums and a
 * flag for corrupt loop parameters.
 */
using System;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [Serializable]
    public struct M665IdData
    {         
        public int id;

        public string location;

        public int serialNumber;

        public M665Alg3Params alg3Params;

        public int loopChecksum;

        public int commsChecksum;

        public bool loopParamsCorrupt;
    }
}
