/*
 * Defines eDravivioResult, the result code also returned by the administration contract, and an
 * FTP client contract that reports each outcome with it. The value success is zero, so an
 * unassigned eDravivioResult reads as success.
 */
using System.Collections.Generic;

namespace DRAVIVIO.Interfaces
{
    public enum eDravivioResult
    {
        success,
        failed,
        hostUnreachable,
        logonFail,
        accessError
    }

    public interface IFtp
    {
        eDravivioResult TestConnection();

        eDravivioResult ChangeDirectory(string path);

        string currentDirectory { get; }

        eDravivioResult CreateDir(string directoryName);

        eDravivioResult Upload(byte[] data, string filename);

        /// <summary>
        /// The destination is passed by ref, so an implementation can replace the caller's array
        /// with one of a different length.
        /// </summary>
        eDravivioResult Download(ref byte[] dest, string filename);

        eDravivioResult Dir(ref List<string> entries);

        eDravivioResult Rename(string oldName, string newName);
    }
}
