/*
 * Holds the count-lane and classification-lane numbers as bytes; M680IdData.mode uses this struct.
 */
namespace DRAVIVIO.Interfaces.Device.Marksman
{
    [System.Serializable]
    public struct ModeData
    {
        public byte countLanes;
        public byte classificationLanes;
    }
}
