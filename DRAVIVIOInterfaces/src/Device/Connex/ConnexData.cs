/*
 * Groups the plain data structures exchanged with a Connex device: battery and voltage readings,
 * directory listings and file transfers, general and monitoring information, loop statistics and
 * transfer progress. Directory and file data carry a part number, and ConnexProgress counts the
 * parts received against the total. IConnexMessage ties these together with a message code and two
 * EncodeData overloads that produce a MessageData for sending.
 */
using System;
using System.Collections.Generic;
using DRAVIVIO.Interfaces.Device.Marksman;


namespace DRAVIVIO.Interfaces.Device.Connex
{
    public struct ConnexBgtData
    {
        public int externalVoltage;
        public int batteryVoltage;
        public string state;
        public int temp;
    }

    public struct ConnexDirData
    {
        public string dir;
        public int part;
        public List<ConnexDirFile> files;
    }

    /// <summary>
    /// The type marks whether the entry is a file or a directory; size is unsigned, so it cannot be
    /// negative.
    /// </summary>
    public struct ConnexDirFile
    {
        public string name;
        public eConnexDirType type;
        public uint size;
        public DateTime date;
    }

    public struct ConnexDirRequestData
    {
        public string drive;
        public string folder;
    }

    public struct ConnexFileData
    {
        public string Filename;
        public int fileSize;
        public List<byte> data;
        public int part;
    }

    public struct ConnexGenData
    {
        public SoftwareVersionData mainApp;
        public string mainAppNumber;
        public SoftwareVersionData bootLoader;
        public string bootLoaderNumber;
        public string externalId;
        public List<expansionBoard> expansionBoards;
        public string moduleMap;
        public int reset;
        public int code;
    }

    public struct ConnexInsightDetails
    {
        public string externalId;
        public string idenityMicroservice;
        public string token;
        public string mqttBroker;
        public byte[] mqttCert;
    }

    public struct expansionBoard
    {
        public string type;
        public string state;
    }

    public struct ConnexMonData
    {
        public string[] currentFaults;
        public int uptime;
        public string powerMode;
        public string state;
    }
    /// <summary>
    /// Each statistic is a separate list, and the struct does not make the lists the same length.
    /// </summary>
    public struct ConnexSlpData
    {
        public List<UInt16> enable;
        public List<UInt16> fault;
        public List<UInt16> loopShort;
        public List<int> freq;
        public List<UInt16> faultcount;
        public List<UInt16> posindcount;
        public List<UInt16> timeoutcount;
        public List<UInt16> spikecount;
    }

    public enum eSensorDesignation
    {
        primary, //!< Either the only sensor configured, or the primary (there are more than 1 sensors configured)
        secondary, //!< The 2nd sensor (there are more than 1 sensors configured)
    }

    /// <summary>
    /// A percentage is received divided by total; for example, 3 of 12 parts gives 25 percent.
    /// </summary>
    public struct ConnexProgress
    {
        public int received; //!< The number of file parts received so far
        public int total; //!< The total number of file parts to be received
    }

    public interface IConnexMessage 
    {
       
        /// <summary>
        /// This uses UInt16, the same type as MessageData.MiCode.
        /// </summary>
        UInt16 MiCode
        {
            get;  
        }
        MessageData EncodeData();
        MessageData EncodeData(object data);
    }
}
