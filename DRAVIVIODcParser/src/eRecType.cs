/*
 * Nine record types, type1 through type9, numbered 1 to 9.
 */
namespace DRAVIVIO.Dc.Parser
{
    internal enum eRecType
    {
        type1 = 1,
        type2,
        type3,
        type4,
        type5,
        type6,
        type7,
        type8,
        type9
    }
}
