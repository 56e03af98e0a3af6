/*
 * Serializes a whole DataFile to single-line JSON as soon as the builder is constructed. It writes
 * the JSON to Documents/InsightJsonBin/subfolder/filename.json and then asks the shell to open
 * that folder.
 */
using System.IO;

using InsightJsonConverter.SourceTypes;
using InsightJsonConverter.DataTypes;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.Diagnostics;

namespace InsightJsonConverter.Helpers
{
    class InsightJsonBinBuilder
    {
        public InsightJsonBinBuilder(DataFile binData, string filename, string subfolder="")
        {
            saveToFile(JsonConvert.SerializeObject(binData, Formatting.None), filename, subfolder);
        }

        void saveToFile(string data, string filename, string subfolder)
        {
            string baseFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "InsightJsonBin", subfolder);
            string fileFormat = filename + ".json";

            // CreateDirectory does nothing if the folder exists; without it, StreamWriter would
            // throw DirectoryNotFoundException for a new subfolder.
            Directory.CreateDirectory(baseFolder);

            // StreamWriter replaces any existing file of the same name, and WriteLine adds a
            // trailing newline after the JSON.
            using (StreamWriter sw = new StreamWriter(Path.Combine(baseFolder, fileFormat)))
            {
                sw.WriteLine(data);
            }

            // With UseShellExecute, a folder path is opened in the desktop file browser rather
            // than run as a program.
            var psi = new ProcessStartInfo
            {
                FileName = baseFolder,
                UseShellExecute = true,
                Verb = "open"
            };
            Process.Start(psi);
        }
    }
}
