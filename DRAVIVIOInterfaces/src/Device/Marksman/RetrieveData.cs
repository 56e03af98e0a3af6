/*
 * A binary-serializable struct holding a file name, two int counts named bytesRetrieved and
 * fileSize, and the file bytes as a list.
 */
using System;
using System.Collections.Generic;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    #region RetrieveData
    [Serializable]
    public struct RetrieveData
    {
        public int bytesRetrieved;
        public int fileSize;
        public string Filename;
        public List<byte> data;
    } 
    #endregion
}
