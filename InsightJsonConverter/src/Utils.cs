using System.IO;
using System.IO.Compression;

namespace InsightJsonConverter
{
    /// <summary>
    /// Writes converted output under the user's Documents folder, one subfolder per site.
    /// </summary>
    static class Utils
    {
        /// <summary>
        /// An empty dictionary writes nothing and creates no folder; one entry is written as a
        /// plain file under its own key, two or more go into one zip named after the site ID, or
        /// after the first key when the site ID is empty.
        /// </summary>
        internal static void Save(string subfolder, string siteId, Dictionary<string, byte[]> fileStreams)
        {
            string outputFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), subfolder, siteId);
            // nothing to do
            if (fileStreams.Count == 0)
                return;
            // get file name to save as by using siteId or the first filename
            string outputFilename = siteId != string.Empty ? siteId : fileStreams.First().Key;
            // create output folder
            Directory.CreateDirectory(outputFolder);
            // if there is more than one file then create a zip file
            if (fileStreams.Count > 1)
            {
                // create zip file
                CreateZip(fileStreams, Path.Combine(outputFolder, outputFilename + ".zip"));
                return;
            }
            // else write single file to output
            File.WriteAllBytes(Path.Combine(outputFolder, fileStreams.First().Key), fileStreams.First().Value);
        }

        /// <summary>
        /// FileMode.Create overwrites any existing zip at this path, so converting the same site
        /// again replaces its archive instead of adding to it.
        /// </summary>
        internal static void CreateZip(Dictionary<string, byte[]> fileStreams, string zipFilePath)
        {
            // Create a zip file at the specified file path
            using (FileStream zipToOpen = new FileStream(zipFilePath, FileMode.Create))
            {
                using (ZipArchive archive = new ZipArchive(zipToOpen, ZipArchiveMode.Update))
                {
                    foreach (var entry in fileStreams)
                    {
                        // Create a new entry in the zip for each file
                        ZipArchiveEntry newEntry = archive.CreateEntry(entry.Key);

                        // Write the file data into the entry
                        using (Stream entryStream = newEntry.Open())
                        {
                            // Entry names come from the dictionary keys, so every name in the
                            // archive is distinct.
                            entryStream.Write(entry.Value, 0, entry.Value.Length);
                        }
                    }
                }
            }
        }
    }
}
