using InsightJsonConverter.SourceTypes;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace InsightJsonConverter
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public List<string> m_Files = new List<string>(); // collected list of files to convert
        public readonly BackgroundWorker worker = new BackgroundWorker();
        public string externalId;
        public string speedUnit;
        private string sitePrefix;

        /// <summary>
        /// The worker handlers must be wired up and progress reporting switched on before the first
        /// conversion, since RunWorkerAsync is only reached through the Convert button.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            // update displayed version
            lblVersion.Content = "Evnero Intelligence \r\n760272 v" + AssemblyCreationDate.Version + " - " + AssemblyCreationDate.buildDate.ToString("dd/MM/yyyy");
            // set file select button to be disabled
            raw_file_select_btn.IsEnabled = false;

            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.WorkerReportsProgress = true;

            // hide housto properties by default
            cbSourceType.SelectedIndex = 0;
            // Selecting index 0 here fires SelectionChanged, which sets which fields are visible
            // and the window height for the default source type.
            speedUnitInput.SelectedIndex = 0;
            lblFileNumber.Content = string.Empty;
            raw_file_label.Content = string.Empty;
        }

        /// <summary>
        /// Collapses every optional field and resets the height first, then shows only the fields
        /// the chosen source type uses, so nothing from an earlier choice stays visible. The case
        /// labels must match the ComboBoxItem text in the XAML exactly.
        /// </summary>
        private void cbSourceType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // enable file select button of we have selected a valid source
            raw_file_select_btn.IsEnabled = cbSourceType.SelectedIndex > -1;
            // hide fenbedex properties
            externalIdLabel.Visibility = Visibility.Collapsed;
            externalIdInput.Visibility = Visibility.Collapsed;
            speedUnitLabel.Visibility = Visibility.Collapsed;
            speedUnitInput.Visibility = Visibility.Collapsed;
            txbSitePrefixText.Visibility = Visibility.Collapsed;
            lblSitePrefix.Visibility = Visibility.Collapsed;
            raw_file_select_btn.Content = "Select File";
            raw_file_label.Content = string.Empty;
            // the earlier selection belongs to the earlier source type
            m_Files.Clear();
            translate_go.IsEnabled = false;
            // The window height is locked by setting MinHeight and MaxHeight to the same value;
            // each source type sets its own locked height.
            MinHeight = 450;
            MaxHeight = 450;
            rowDefinition1.Height = new GridLength(193, GridUnitType.Star);
            // handle conversion types
            switch ((cbSourceType.SelectedItem as ComboBoxItem).Content as string)
            {
                case "Fenbedex CSV File Format":
                    externalIdLabel.Visibility = Visibility.Visible;
                    externalIdInput.Visibility = Visibility.Visible;
                    speedUnitLabel.Visibility = Visibility.Visible;
                    speedUnitInput.Visibility = Visibility.Visible;
                    MinHeight = 550;
                    MaxHeight = 550;
                    rowDefinition1.Height = new GridLength(300, GridUnitType.Star);
                    break;
                case "CA DMP File Format":
                    txbSitePrefixText.Visibility = Visibility.Visible;
                    lblSitePrefix.Visibility = Visibility.Visible;
                    txbSitePrefixText.Text = string.Empty;
                    MinHeight = 525;
                    MaxHeight = 525;
                    rowDefinition1.Height = new GridLength(275, GridUnitType.Star);
                    break;
                // This case and the folder case keep the 450 height set above and change only the
                // row height.
                case "Q-Free DAT File Format":
                    externalIdLabel.Visibility = Visibility.Visible;
                    externalIdInput.Visibility = Visibility.Visible;
                    rowDefinition1.Height = new GridLength(275, GridUnitType.Star);
                    break;
                case "Q-Free HITRAC & CA DAT File Format (Drakewell export)":
                    raw_file_select_btn.Content = "Select Folder";
                    rowDefinition1.Height = new GridLength(275, GridUnitType.Star);
                    break;
            }
            // check if we can now convert
            CheckIfReady();
        }

        /// <summary>
        /// Resetting the progress bar and file counter here keeps the results of a previous run
        /// from showing while a new selection is made.
        /// </summary>
        private void SelectRawFile(object sender, RoutedEventArgs e)
        {
            var selectedItem = (ComboBoxItem)cbSourceType.SelectedItem;
            this.ProgressBar.Value = 0;
            lblFileNumber.Content = string.Empty;
            switch (selectedItem.Content.ToString())
            {
                case "Tagmaster CA Standard File Format":
                    FileSelector("Tagmaster CA|*.dat;*.rtv|All files (*.*)|*.*");
                    break;
                case "Fenbedex CSV File Format":
                    FileSelector("CSV files (*.csv)|*.csv|All files (*.*)|*.*");
                    break;
                case "CA DMP File Format":
                    FileSelector("DMP files (*.dmp)|*.dmp|All files (*.*)|*.*");
                    break;
                case "Q-Free DAT File Format":
                    FileSelector("DAT files (*.dat)|*.dat|All files (*.*)|*.*");
                    break;
                case "Q-Free HITRAC & CA DAT File Format (Drakewell export)":
                    FolderSelector();
                    break;
            }
        }

        private void FileSelector(string filter)
        {
            var filedialog = new OpenFileDialog()
            {
                Multiselect = true,
                Filter = filter
            };

            // ShowDialog returns a nullable bool; the cast throws if it returns null.
            if ((bool)filedialog.ShowDialog())
            {
                // A cancelled dialog keeps the previous selection, because the list is replaced
                // only when the user confirms.
                m_Files.Clear();
                m_Files.AddRange(filedialog.FileNames);
                raw_file_label.Content = m_Files.Count > 1 ? $"{m_Files.Count} Files selected to convert" : filedialog.SafeFileName;
            }
            // check if we can now convert
            CheckIfReady();
        }

        /// <summary>
        /// Folder mode stores the folder path as the only item in m_Files, and HitracFileConvert
        /// reads it as the root that holds the site subfolders.
        /// </summary>
        private void FolderSelector()
        {
            var foldersdialog = new OpenFolderDialog()
            {
                Multiselect = false
            };

            if ((bool)foldersdialog.ShowDialog())
            {
                m_Files.Clear();
                m_Files.Add(foldersdialog.FolderName);
                raw_file_label.Content = foldersdialog.SafeFolderName;
                translate_go.IsEnabled = true; // no need to validate folder
            }
        }

        /// <summary>
        /// Only ever enables the Convert button and never disables it, so the button stays in
        /// whatever state it was in when a check fails.
        /// </summary>
        private void CheckIfReady()
        {
            // make sure we have a valid source type selected
            if ((cbSourceType.SelectedItem as ComboBoxItem) == null)
                return;

            // make sure we have files
            if (m_Files.Count == 0)
                return;

            // all good process
            translate_go.IsEnabled = true;
        }


        /// <summary>
        /// Copies the input values into fields on the UI thread, because the worker thread reads
        /// these fields and must not touch the controls.
        /// </summary>
        private void translate_go_Click(object sender, RoutedEventArgs e)
        {
            this.ProgressBar.Value = 0;
            externalId = externalIdInput.Text;
            speedUnit = (speedUnitInput.SelectedItem as ComboBoxItem).Content.ToString();
            sitePrefix = txbSitePrefixText.Text;
            StartTranslation();
        }

        private void StartTranslation()
        {
            if (m_Files.Count == 0)
            {
                MessageBox.Show("No file(s) selected", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // clear out info
            raw_file_label.Content = string.Empty;
            // disable controls to prevent user interaction until we are done
            cbSourceType.IsEnabled = false;
            raw_file_select_btn.IsEnabled = false;
            translate_go.IsEnabled = false;
            // find out what we will be converting
            var selectedItem = (ComboBoxItem)cbSourceType.SelectedItem;
            // execute background worker in a separate thread as UI will update during conversion
            worker.RunWorkerAsync(selectedItem.Content.ToString());
            // wait for completion message box to appear from worker
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread. Any exception is turned into a message box so that
        /// RunWorkerCompleted still runs and enables the controls again.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker? worker = sender as BackgroundWorker;
            // error reporting
            Dictionary<string, List<string>?> errors = new Dictionary<string, List<string>?>();
            try
            {
                string? conversionType = e.Argument as string;
                if (conversionType != null)
                {
                    switch (conversionType)
                    {
                        case "Tagmaster CA Standard File Format":
                            {
                                // Output for this format goes to a folder named after the serial
                                // number the converter reads, and is saved once after all files
                                // are converted.
                                var _sourceType = new CADat(worker);
                                // loops through files that have been selected by the user and validate each
                                foreach (string file in m_Files)
                                    errors.Add(file, _sourceType.Convert(file));
                                // save file
                                Utils.Save("InsightJson", _sourceType.SerialNumber.ToString(), _sourceType.ProcessedFiles);
                                // open the folder where files are saved
                                OpenFolder(Path.Combine("InsightJson", _sourceType.SerialNumber.ToString()));
                                // handle error reporting
                                SaveFileErrorReport(errors);
                            }
                            break;
                        case "Fenbedex CSV File Format":
                            {
                                var _sourceType = new Fenbedex(worker);
                                // If the External ID is empty the conversion stops before any file
                                // is converted or saved.
                                if (string.IsNullOrEmpty(externalId))
                                {
                                    MessageBox.Show("External ID Box is Empty", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                    return;
                                }
                                foreach (string file in m_Files)
                                    errors.Add(file, _sourceType.Convert(file, externalId, speedUnit));
                                // save file
                                Utils.Save("InsightJson", externalId, _sourceType.ProcessedFiles);
                                // open the folder where files are saved
                                OpenFolder(Path.Combine("InsightJson", externalId));
                                SaveFileErrorReport(errors);
                            }
                            break;
                        case "CA DMP File Format":
                            {
                                var _sourceType = new CADmp(worker);

                                foreach (string file in m_Files)
                                    errors.Add(file, _sourceType.Convert(file, sitePrefix));

                                // no need to save or open folder, it is done within the save conversion

                                // handle error reporting
                                SaveFileErrorReport(errors);
                            }
                            break;
                        case "Q-Free DAT File Format":
                            // Convert files
                            IxlanoConvert(worker, ref errors);
                            SaveFileErrorReport(errors);
                            break;
                        case "Q-Free HITRAC & CA DAT File Format (Drakewell export)":
                            // An empty list gives an empty string, which HitracFileConvert treats
                            // as nothing to do.
                            HitracFileConvert(worker, m_Files.FirstOrDefault(string.Empty), ref errors);
                            SaveFileErrorReport(errors);
                            break;
                        default:
                            throw new Exception("Unknown data source type selected");
                    }
                }
                else
                    throw new Exception("Unknown data source type selected");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Saves after each file, so ProcessedFiles is written out again on every pass and a later
        /// save overwrites the same site output. Returns false only when the External ID is empty.
        /// </summary>
        private bool IxlanoConvert(BackgroundWorker bgworker, ref Dictionary<string, List<string>?> errors)
        {
            var _sourceType = new IxlaNo(bgworker);
            if (string.IsNullOrEmpty(externalId))
            {
                MessageBox.Show("External ID Box is Empty", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            foreach (string file in m_Files)
            {
                errors.Add(file, _sourceType.Convert(file, externalId));
                // handle file saving
                Utils.Save("InsightJson", externalId, _sourceType.ProcessedFiles);
            }

            return true;
        }

        /// <summary>
        /// Each direct subfolder of the chosen folder is one site. A site can produce both Q-Free
        /// output from hitrac files and CA output from dat files, and errors for both are kept
        /// under the same key.
        /// </summary>
        private void HitracFileConvert(BackgroundWorker bgworker, string folder, ref Dictionary<string, List<string>?> errors)
        {
            // Validate we have a folder as the save source
            if (folder == string.Empty) return;

            int filesConvertedTotal = 0;
            
            // loop through sites
            foreach (var site in Directory.GetDirectories(folder))
            {
                // Q-Free conversion
                var configFiles = Directory.GetFiles(site, "*.inf", SearchOption.TopDirectoryOnly); 
                // Searched recursively, while the .inf config file is looked for only at the top
                // level of the site folder.
                var ixlanoFiles = Directory.GetFiles(site, "*.hitrac", SearchOption.AllDirectories); 
                var zipFiles = Directory.GetFiles(site, "*.zip", SearchOption.AllDirectories); 
                var _IxlanoSiteData = new IxlanoSiteData();

                // Check if this is a Q-Free site of some description
                // If there is no configuration file then this is a safety check to stop conversion - very likely not a Q-Free site
                if (configFiles.Length > 0)
                {
                    // If there is no hitrac files but we have zip files then we make the assumption that the hitrac files are zipped
                    if (ixlanoFiles.Length > 0 || zipFiles.Length > 0)
                    {
                        // Get site ID
                        string[] path = site.Split(Path.DirectorySeparatorChar);
                        // grab last 8 characters from stored site ID for denoting the site
                        int maxChars = path.Last().Length;
                        // Uses the last 8 characters of the folder name, or the whole name if it
                        // is shorter. For example "Site_00123456" gives "00123456".
                        int startFrom = Math.Max(0, maxChars - 8);
                        _IxlanoSiteData.siteId = path.Last().Substring(startFrom, maxChars - startFrom);
                        // Get config file
                        _IxlanoSiteData.config = File.ReadAllBytes(configFiles[0]);
                        // update form
                        UpdateLabelSafe(raw_file_label, "Processing site " + _IxlanoSiteData.siteId);
                        // Get files
                        if (zipFiles.Length > 0)
                        { 
                            // Extract hitrac files form zip files into memory
                            foreach (string zipPath in zipFiles)
                            {
                                // We need to extract any file that ends with .hitrac
                                if (ZipFileContainsAny(zipPath, ".hitrac"))
                                {
                                    // Only zips that actually contain a .hitrac entry are opened
                                    // for extraction.
                                    _IxlanoSiteData.AddFileData(ExtractZipFile(zipPath, ".hitrac"));
                                }
                            }
                        }

                        // Get files from site folder 
                        if (ixlanoFiles.Length > 0)
                        {
                            _IxlanoSiteData.AddFileData(ixlanoFiles.Select(file => (Path.GetFileName(file), File.ReadAllBytes(file))));
                        }
                        // increment total files converted
                        filesConvertedTotal += _IxlanoSiteData.fileData.Count;
                        // Convert any project files
                        var sourceType = new IxlaNo(bgworker);
                        // A new converter is made for each site so that ProcessedFiles holds only
                        // this site's output when it is saved.
                        var conversionErrors = sourceType.Convert( _IxlanoSiteData);
                        // The site key may already be there from an earlier step, so new errors
                        // are appended instead of replacing the existing ones.
                        if (!errors.TryAdd(site, conversionErrors))
                        {
                            errors[site].AddRange(conversionErrors);
                        }
                        // Save any conversions and clear buffers
                        Utils.Save("InsightJson_Ixlano", _IxlanoSiteData.siteId, sourceType.ProcessedFiles);

                        _IxlanoSiteData.ClearFileData();
                    }
                }

                // CA projects conversion
                // if there are any .dat file extensions in the output folder then process them
                string[] caFiles = Directory.GetFiles(site, "*.dat", SearchOption.AllDirectories);
                // The zip list is built again because the Q-Free branch may have skipped this
                // site, and the CA pass filters the zips in its own way.
                zipFiles = Directory.GetFiles(site, "*.zip", SearchOption.AllDirectories); 
                
                // if we have anything to convert then lets convert it
                if (caFiles.Length > 0 || zipFiles.Length > 0)
                {
                    // tempoary site storage
                    var _CASiteData = new CADat.CASiteData();
                    _CASiteData.fileData = new List<(string, byte[])>();

                    // Get site ID
                    string[] path = site.Split(Path.DirectorySeparatorChar);
                    // grab last 8 characters from stored site ID for denoting the site
                    int maxChars = path.Last().Length;
                    int startFrom = Math.Max(0, maxChars - 8);
                    _CASiteData.siteId = path.Last().Substring(startFrom, maxChars - startFrom);

                    // update form
                    UpdateLabelSafe(raw_file_label, "Processing site " + _CASiteData.siteId);

                    // remove all failed files before we convert
                    caFiles = caFiles.Where(file => !file.Contains("Failure")).ToArray();
                    // Drops any path that contains "Failure" anywhere, including in its folder
                    // names. The match is case sensitive.
                    zipFiles = zipFiles.Where(file => !file.Contains("Failure")).ToArray();
                        
                    // Get files
                    if (zipFiles.Length > 0)
                    { 
                        // Extract dat files form zip files into memory
                        foreach (string zipPath in zipFiles)
                        {
                            // We need to extract any file that ends with .dat
                            if (ZipFileContainsAny(zipPath, ".dat"))
                            {
                                _CASiteData.fileData.AddRange(ExtractZipFile(zipPath, ".dat"));
                            }
                        }
                    }

                    // Get files from site folder 
                    if (caFiles.Length > 0)
                    {
                        _CASiteData.fileData.AddRange(caFiles.Select(file => (Path.GetFileName(file), File.ReadAllBytes(file))));
                    }

                    // increment total files converted
                    filesConvertedTotal += _CASiteData.fileData.Count;

                    // Convert any project files
                    var sourceType = new CADat(bgworker);
                    // Any zip counted earlier can be read again here, so a zip holding both kinds
                    // of file adds to both totals.
                    var conversionErrors = sourceType.Convert(_CASiteData);
                    
                    if (!errors.TryAdd(site, conversionErrors))
                    {
                        errors[site].AddRange(conversionErrors);
                    }
                    // Save any conversions
                    Utils.Save("InsightJson_CA", _CASiteData.siteId, sourceType.ProcessedFiles);
                    _CASiteData.fileData.Clear();
                }
            }

            // open output folders
            OpenFolder("InsightJson_Ixlano");
            // OpenFolder returns without opening anything if the folder does not exist, so a run
            // that used only one of the formats opens only that folder.
            OpenFolder("InsightJson_CA");
            UpdateLabelSafe(raw_file_label, $"{filesConvertedTotal} Files converted");
        }

        /// <summary>
        /// Extracts all files from a zip archive into a dictionary of filename and file in memeory
        /// </summary>
        /// <param name="zipPath">Path to the zip file.</param>
        private List<(string, byte[])> ExtractZipFile(string zipPath, string? fileExtension = null)
        {
            // Returns (entry name, bytes) pairs. Entries of length zero, such as folder entries,
            // are skipped. The extension check here uses Name, while ZipFileContainsAny uses
            // FullName; both ignore case.
            List<(string, byte[])> _return = new List<(string, byte[])>();
            // Open the zip file for reading
            using (FileStream zipFileStream = new FileStream(zipPath, FileMode.Open, FileAccess.Read))
            {
                using (ZipArchive zipArchive = new ZipArchive(zipFileStream, ZipArchiveMode.Read))
                {
                    // Iterate over each entry (file) in the zip archive
                    foreach (ZipArchiveEntry entry in zipArchive.Entries)
                    {
                        // Only process files that match the extension
                        // Check if the file extension is valid
                        if (fileExtension == null || entry.Name.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
                        {   // if the entry is not a dir.
                            if (entry.Length != 0)
                            {
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    using (Stream fileInZipStream = entry.Open())
                                    {
                                        // Copy the content from the file inside the zip to memory stream
                                        fileInZipStream.CopyTo(ms);

                                        // Convert the memory stream to a byte array
                                        // Add the tuple to the list
                                        _return.Add((entry.Name, ms.ToArray()));
                                    }
                                }
                            }
                        }

                    }
                }
            }
            return _return;
        }

        /// <summary>
        /// Opens the archive just to check whether any entry ends with the given text, ignoring
        /// case.
        /// </summary>
        private bool ZipFileContainsAny(string zipPath, string search)
        {
            // Open the zip file for reading
            using (FileStream zipFileStream = new FileStream(zipPath, FileMode.Open, FileAccess.Read))
            {
                using (ZipArchive zipArchive = new ZipArchive(zipFileStream, ZipArchiveMode.Read))
                {
                    // Check if the zip file contains the file search defind
                    return zipArchive.Entries.Any(entry => entry.FullName.EndsWith(search, StringComparison.OrdinalIgnoreCase));
                }
            }
        }

        /// <summary>
        /// Background worker has completed processing in a background thread
        /// Update the UI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // enabled navigation buttons again
            cbSourceType.IsEnabled = true;
            raw_file_select_btn.IsEnabled = true;
            // Validate if we can enable the convert button
            CheckIfReady();
        }

        /// <summary>
        /// Expects UserState to be a path found in m_Files. A path not in the list gives IndexOf
        /// -1, which shows as file 0.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.ProgressBar.Value = e.ProgressPercentage;
            if (e.UserState != null)
                this.lblFileNumber.Content = $"Processing file {m_Files.IndexOf((string)e.UserState) + 1} of {m_Files.Count}";
        }

        /// <summary>
        /// Deletes any old report when the run had no errors, so the Errors.txt left behind always
        /// belongs to the latest run. The report always goes in the InsightJson folder, whatever
        /// output folder was used.
        /// </summary>
        private void SaveFileErrorReport(Dictionary<string, List<string>?> errors)
        {
            string outputFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "InsightJson", "Errors.txt");

            // Assumes every value in the dictionary is a non-null list.
            if (errors.Values.Sum(list => list.Count) == 0)
            {
                if (File.Exists(outputFolder))
                    File.Delete(outputFolder);
                return;
            }

            // make sure the report folder exists
            Directory.CreateDirectory(Path.GetDirectoryName(outputFolder));

            // write errors to file
            using (StreamWriter writer = new StreamWriter(outputFolder, false))
            {
                foreach (var file in errors)
                {
                    if (file.Value.Count != 0)
                    {
                        // Write the dictionary key and list of strings separated by a new line
                        writer.WriteLine(file.Key);

                        foreach (string line in file.Value)
                        {
                            writer.WriteLine(line);
                        }
                    }
                }
            }

            // notify of errors
            MessageBox.Show("File conversion reported errors, see Errors.txt for further details");
        }

        /// <summary>
        /// Label updates from the worker thread must be sent to the UI thread through the
        /// Dispatcher, because WPF controls can only be changed on the thread that created them.
        /// </summary>
        private void UpdateLabelSafe(Label label, string text)
        {
            // Check if we are on the UI thread or have been called in a separate thread
            if (!this.Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() =>
                {
                    // Invoke the dispatcher to update the UI from the main thread
                    return label.Content = text;
                });
            }
            else
            {
                label.Content = text;
            }
        }

        /// <summary>
        /// Shell-opens a folder under Documents and does nothing if the folder does not exist.
        /// </summary>
        private void OpenFolder(string path)
        {
            path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), path);
            if (!System.IO.Directory.Exists(path))
                return;
            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                FileName = path,
                UseShellExecute = true,
                Verb = "open"
            };
            Process.Start(startInfo);
        }
    }
}
