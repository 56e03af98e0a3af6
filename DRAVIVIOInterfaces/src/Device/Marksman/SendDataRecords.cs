/*
 * Plain structs for data sent to the Marksman device: validation chunks, weight auto-calibration,
 * switch pin settings, card resets, diagnostic levels, file uploads and their resume state, radio
 * access settings and retrieve requests. They hold no logic. List and array fields are null in a
 * default instance and are shared when a struct is copied.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRAVIVIO.Interfaces.Device.Marksman
{
    #region ValidationData
    public struct ValidationData
    {
        public bool compleate;
        public List<byte> data;
    } 
    #endregion

    #region WeightAutoCalibrationData
    public struct WeightAutoCalibrationData
    {
        public bool onOff;
        public byte classNumber;
        public int weight;
    } 
    #endregion

    #region PinConfig
    [Serializable]
    public struct PinConfig
    {
        public eSwitchSense sense;
        public eSwitchPolarity polarity;
    } 
    #endregion

    #region ResetCardData
    public struct ResetCardData
    {
        /// <summary>
        /// eCardType starts at 1, so a default ResetCardData has the unnamed card type 0, while
        /// resetType defaults to warmStart.
        /// </summary>
        public eCardType cardType;
        public byte cardNumber;
        public eResetType resetType;
    } 
    #endregion

    #region RTDiagLevelData
    public struct RTDiagLevelData
    {
        public eRTDiagModule module;
        public byte level;
    } 
    #endregion

    #region UploadData
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public struct UploadData
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public string filename;
        [System.Runtime.Serialization.DataMemberAttribute]
        public int fileSize;
        /// <summary>
        /// All four fields are [DataMember], so DataContractSerializer writes the whole upload
        /// chunk; data stays null until it is assigned.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public List<byte> data;
        [System.Runtime.Serialization.DataMemberAttribute]
        public ushort sequence;
    } 
    #endregion

    #region UploadResumeData
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public struct UploadResumeData
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public string filename;
        [System.Runtime.Serialization.DataMemberAttribute]
        public int fileSize;
        [System.Runtime.Serialization.DataMemberAttribute]
        public List<byte> data;
        /// <summary>
        /// currentPos is a uint while fileSize is an int, so comparing them needs a cast.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public uint currentPos;
        [System.Runtime.Serialization.DataMemberAttribute]
        public byte[] startSHA1;
        [System.Runtime.Serialization.DataMemberAttribute]
        public byte[] fileSHA1;
        [System.Runtime.Serialization.DataMemberAttribute]
        public ushort sequence;
    } 
    #endregion

    #region RadioAccessTechonology
    /// <summary>
    /// Without [DataContract] on the struct, the [DataMember] marks have no effect, and
    /// DataContractSerializer writes every public field anyway. The struct carries both the RC7620
    /// codes and the general radio codes, whose numbers differ.
    /// </summary>
    public struct RadioAccessTechnology
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public eModemModel modemModel;
        [System.Runtime.Serialization.DataMemberAttribute]
        public eRC7620RadioAccessTechnology rc7620RadioAccessTechnology;
        [System.Runtime.Serialization.DataMemberAttribute]
        public eRadioAccessTechnology radioAccessTechnology;
        [System.Runtime.Serialization.DataMemberAttribute]
        public eRatPreferredTechnology preferredTechnology1;
        [System.Runtime.Serialization.DataMemberAttribute]
        public eRatPreferredTechnology preferredTechnology2;
    }
    #endregion

    #region RetrieveRequestData
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public struct RetrieveRequestData
    {
        /// <summary>
        /// The default retrieveType is 0, which is not a member of eFileRetrieveType.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public eFileRetrieveType retrieveType;
        [System.Runtime.Serialization.DataMemberAttribute]
        public string specificFile;
    } 
    #endregion
}
