namespace DRAVIVIO.Interfaces.Device.Marksman
{
    public enum MessageRejectCode
    {
      /// <summary>
      /// Codes 1 to 19 are message and session rejects; 200 and above are storage and survey
      /// faults, so the two ranges must not overlap when codes are added.
      /// </summary>
      portNotFullyConnected = 1,
	  portNotConnected = 2,
	  portAlreadyDisconnected = 3,
      unknownMessage = 4,
      invalidMultiSubMessage = 5,
      alreadyRetrieving = 6,
      messageNotValid = 7,
      authenticateFailed = 8,

      invalidSize = 9,
      invalidMessageParams = 10,
      invalidSequenceNum = 11,
      invalidMode = 12,
      invalidPassword = 13,
      ospTimedOut = 14,
      badTime = 15,

      // M380T020 and above            
      ResumableUploadNotFound = 16,    // The resumable upload was not found on the outstation
      BadFileHash = 17,                // The file the was uploaded was corrupt  

      CommandIsWriteOnly = 18,         // This message needs to be sent directly

      // Only Applied on M660-665Vx. For M680-M710Vx the Marksman code(s) CALL_CATEGORY_END_SUPPLY and SLAVE_UNAVAILABLE are NOT Implemented
      BatteryIsLow = 19,               // Outstation not able to conduct command because the battery is too low

      diskFull = 200,
      directoryFull = 201,
      noFreeExtensions = 202,
      surveyTimePassed = 203,

      // Disk was formatted during survey, all FAT entries etc lost
      memoryAllocation = 204,

      unableToDeleteFile = 205,
      unableToChangeAttribute = 206,
      unableToActionCommand = 207,
      surveyModeNotSupported = 208
     }
}
