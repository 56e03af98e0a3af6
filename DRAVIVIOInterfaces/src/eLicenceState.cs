/*
 * Three licence check outcomes; invalid is zero, so it is the default.
 */
namespace DRAVIVIO.Interfaces {
    public enum eLicenceState {
        invalid,
        notFound,
        valid
    }
}
