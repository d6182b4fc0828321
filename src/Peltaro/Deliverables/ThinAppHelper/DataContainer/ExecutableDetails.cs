namespace Peltaro.Deliverables.ThinAppHelper.DataContainer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Properties;

    /// <summary>
    /// This class captures all information about a single executable section in the package ini file.
    /// </summary>
    [Serializable]
    public sealed class ExecutableDetails
    {
        /// <summary>
        /// Holds the section name as it currently exists in the file. ExecutableName can be edited
        /// freely, and this value is what SaveDetails uses to find the section to rename.
        /// </summary>
        private string originalName;      // The original name of the container, just to keep track of the changing names.
        
        private bool dirty;               // To indicate that a datafield was changed, so it can be synced back to the file.

        // These are read from the file.
        private string executableName;
        private string source;
        private string workingDirectory;
        private string fileTypes;
        private string shortcut;
        private string shortcuts;
        private string commandLine;
        private YesNoEnum disabled;
        private string icon;
        private bool rootContainer;

        /// <summary>
        /// Initializes a new instance of the ExecutableDetails class.
        /// 
        /// Used when serializing into a PropertyGrid.
        /// </summary>
        public ExecutableDetails()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ExecutableDetails class.
        /// 
        /// Uses an existing file to read in the settings of the executable.
        /// </summary>
        /// <param name="path">The ini file</param>
        /// <param name="exe">The exe name to read</param>
        public ExecutableDetails(string path, string exe)
        {
            try
            {
                ConfigFile iniFile = new ConfigFile(path, true);
                this.originalName = exe;
                this.executableName = exe;
                this.source = iniFile.ReadStringOrEmpty(exe, "Source");
                this.workingDirectory = iniFile.ReadStringOrEmpty(exe, "WorkingDirectory");
                this.fileTypes = iniFile.ReadStringOrEmpty(exe, "FileTypes");
                this.shortcut = iniFile.ReadStringOrEmpty(exe, "Shortcut");
                this.shortcuts = iniFile.ReadStringOrEmpty(exe, "Shortcuts");
                this.commandLine = iniFile.ReadStringOrEmpty(exe, "CommandLine");
                // No is passed as the fallback for the Disabled value read from the file.
                this.disabled = EnumParser.ConvertStringToEnum(iniFile.ReadStringOrEmpty(exe, "Disabled"), YesNoEnum.No);
                this.icon = iniFile.ReadStringOrEmpty(exe, "Icon");
                // Whether this is a root container is not stored directly. It is true when
                // StartDirectory is present and not empty.
                this.rootContainer = !string.IsNullOrEmpty(iniFile.ReadStringOrEmpty(exe, "StartDirectory"));
            }
            catch (Exception ex)
            {
                Trace.TraceError("Error: {0}", ex.ToString());
                // Any read failure, including a bad path, is logged and wrapped, so callers see
                // only an ApplicationException with the cause inside it.
                throw new ApplicationException("Unable to read from file...", ex);
            }
        }

        /// <summary>
        /// Remove the executable's section from the ini file.
        /// </summary>
        /// <param name="path">The ini file.</param>
        /// <param name="executable">The executable name.</param>
        /// <returns>True when OK</returns>
        public static bool TryDeleteEntry(string path, string executable)
        {
            try
            {
                // Read the file...
                ConfigFile iniFile = new ConfigFile(path, true);

                // Same naming rule as in SaveDetails. For example, "tool" removes the section
                // "tool.exe".
                string exe = executable.ToLower().EndsWith(".exe") || executable.ToLower().EndsWith(".dat") ? executable : executable + ".exe";

                iniFile.DeleteSection(exe);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Error {0}", ex.ToString());
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Store the additional properties after editing in the PropertyGrid.
        /// </summary>
        /// <param name="path">The package ini file.</param>
        /// <param name="containerRootPath">The root of the location of the virtual filesystem containers (only when saving the rootcontainer).</param>
        /// <param name="shortcutTarget">The shortcut to the main container (only when saving a normal executable).</param>
        /// <returns>True when saved.</returns>
        public bool SaveDetails(string path, string containerRootPath, string shortcutTarget)
        {
            try
            {
                {
                    // Read the iniFile...
                    ConfigFile iniFile = new ConfigFile(path, true);

                    // A name without a .exe or .dat ending gets ".exe" added, and the check
                    // ignores case. For example, "setup" becomes "setup.exe", while "Data.DAT" is
                    // kept as it is. TryDeleteEntry applies the same rule, so both paths arrive at
                    // the same section name.
                    string exe = this.executableName.ToLower().EndsWith(".exe") || this.executableName.ToLower().EndsWith(".dat") ? this.executableName : this.executableName + ".exe";

                    // Change the name...
                    if (exe.ToLower() != this.originalName.ToLower())
                    {
                        // Every key is copied from the old section to the new one before the old
                        // section is touched. The fields written afterwards then replace the
                        // copied values under the new name.
                        string[] keys = iniFile.GetKeyNamesInSection(this.originalName);
                        foreach (string key in keys)
                        {
                            iniFile.WriteValue(exe, key, iniFile.ReadStringOrEmpty(this.originalName, key));
                        }

                        iniFile.DeleteSection(this.originalName);
                        // From here on, the new name is what ToString returns and what later saves
                        // compare against. A second save with the same name therefore skips the
                        // copy.
                        this.originalName = exe;
                    }

                    iniFile.WriteString(exe, "Source", this.source);
                    iniFile.WriteString(exe, "WorkingDirectory", this.workingDirectory);
                    iniFile.WriteString(exe, "FileTypes", this.fileTypes);
                    iniFile.WriteString(exe, "Shortcuts", this.shortcuts);
                    iniFile.WriteString(exe, "CommandLine", this.commandLine);
                    // Disabled is stored as the enum's integer value, not as text. InitializeEntry
                    // writes 0 for the same key.
                    iniFile.WriteInt(exe, "Disabled", (int)this.disabled);
                    iniFile.WriteString(exe, "Icon", this.icon);
                    
                    // The two kinds of entry are kept apart. A root container has a StartDirectory
                    // and no Shortcut. A normal executable has a Shortcut and no StartDirectory.
                    // The constructor relies on this, because it decides RootContainer from
                    // whether StartDirectory is present.
                    if (this.rootContainer)
                    {
                        iniFile.DeleteKey(exe, "Shortcut");
                        // The folder under containerRootPath uses the same string-table entry as
                        // InitializeEntry, so both ways of setting up a root container write the
                        // same StartDirectory.
                        iniFile.WriteValue(exe, "StartDirectory", Path.Combine(containerRootPath, StringTable.GetString(-713596769)));
                    }
                    else
                    {
                        // We have a normal executable. So remove the startdirectory.
                        iniFile.DeleteKey(exe, "StartDirectory");
                        iniFile.WriteValue(exe, "Shortcut", shortcutTarget);
                    }

                    // The dirty flag is cleared only after every write has succeeded. If any write
                    // throws, the method returns false and the entry stays dirty.
                    this.dirty = false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Error: {0}", ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Prepare the ini section of a root container.
        /// </summary>
        /// <param name="path">The ini file</param>
        /// <param name="containerRootPath">The root of the location of the containers</param>
        /// <param name="rootSection">The section name of the root container.</param>
        public static void InitializeEntry(string path, string containerRootPath, string rootSection)
        {
            ConfigFile iniFile = new ConfigFile(path, true);
            // Shortcut is removed first, because a root container must not point to another
            // container.
            iniFile.DeleteKey(rootSection, "Shortcut");
            // An empty string is passed as the default. A Source that is missing and one that is
            // empty are therefore handled the same way.
            string source = iniFile.ReadString(rootSection, "Source", string.Empty);
            if (string.IsNullOrEmpty(source))
            {
                source = "%ProgramFilesDir%/";
                // The enable options are added only when no Source existed and the name ends in
                // .exe. A .dat container never gets them.
                if (Path.GetExtension(rootSection.ToLower()) == ".exe")
                {
                    iniFile.WriteValue(rootSection, "CommandLine", Settings.Default.ThinAppEnableOptions);
                }
            }

            iniFile.WriteValue(rootSection, "Source", source);
            iniFile.WriteValue(rootSection, "StartDirectory", Path.Combine(containerRootPath, StringTable.GetString(-713596769)));
            iniFile.WriteInt(rootSection, "Disabled", 0);
        }

        /// <summary>
        /// Returns true when one or more values were changed/modified.
        /// </summary>
        /// <returns>True when dirty</returns>
        public bool IsDirty()
        {
            return this.dirty;
        }

        /// <summary>
        /// Set the dirty field...
        /// </summary>
        public void MarkDirty()
        {
            this.dirty = true;
        }
        
        /// <summary>
        /// Get the path of the package ini file.
        /// </summary>
        /// <param name="path">The directory</param>
        /// <returns>The full path of the package ini file.</returns>
        private static string GetPackageIniPath(string path)
        {
            string packagePath = ProjectBuilder.GetProjectFilePath(path);
            return packagePath;
        }

        /// <summary>
        /// Get a collection of all the executables...
        /// </summary>
        /// <param name="path">The directory of the package ini file.</param>
        /// <returns>The executables by section name, null when error.</returns>
        public static Dictionary<string, ExecutableDetails> LoadExecutables(string path)
        {
            Dictionary<string, ExecutableDetails> executables = new Dictionary<string, ExecutableDetails>();
            List<string> foundSections = new List<string>();

            try
            {
                string packagePath = ProjectBuilder.GetProjectFilePath(path);
                ConfigFile iniFile = new ConfigFile(packagePath, true);

                string[] sections = iniFile.GetSectionNames();
                foreach (string section in sections)
                {
                    // A section name seen again is reported only once, however many more times it
                    // appears. Only the first occurrence is loaded.
                    if (executables.ContainsKey(section))
                    {
                        if (!foundSections.Contains(section))
                        {
                            Trace.TraceWarning("Skipping duplicate key: {0}...", section);
                            foundSections.Add(section);
                        }
                    }
                    else if (section.ToLower().EndsWith(".exe") || section.ToLower().EndsWith(".dat"))
                    {
                        // Look for entries that have a 'Source' - this identifies an 'executable' section.
                        string source = iniFile.ReadString(section, "Source", null);

                        if (source != null)
                        {
                            ExecutableDetails exe = new ExecutableDetails(packagePath, section);
                            executables.Add(section, exe);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Error: {0}", ex.ToString());
                // Read errors give a null return. The exception thrown after the duplicate prompt
                // is outside this try block, so it reaches the caller.
                return null;
            }

            if (foundSections.Count > 0)
            {
                string msg = "Skipped some duplicate sections... This could mean the executable might get overwritten - check the log file(s)!\n";
                // At most ten names are listed. For example, with 12 duplicates the message lists
                // 10 and then adds "... and 2 more...".
                for (int i = 0; i < Math.Min(10, foundSections.Count); i++)
                {
                    msg += string.Format("- {0}\n", foundSections[i]);
                }

                if (foundSections.Count > 10)
                {
                    msg += string.Format("... and {0} more...", foundSections.Count - 10);
                }

                msg += "\nStop merging this project and fix the ThinApps built? (Answer no to continue!)\n";
                // Answering Yes (stop) throws, with the same message text. Answering No (continue)
                // returns the dictionary, in which each duplicate section is represented by its
                // first occurrence.
                if (MessageBox.Show(msg, "Alert", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    throw new Exception(msg);
                }
            }

            return executables;
        }

        /// <summary>
        /// Returns the original name of this container.
        /// </summary>
        /// <returns>The section name as in the ini file</returns>
        public override string ToString()
        {
            // Returns the section name as it is in the file, not the edited ExecutableName, so
            // lists show the saved name until the next save.
            return this.originalName;
        }

        /// <summary>
        /// Gets or sets if the executable is disabled or not.
        /// </summary>
        [Category("Common options")]
        [Description("Determines if the executable is generated or not.")]
        public YesNoEnum Disabled
        {
            get
            {
                return this.disabled;
            }

            set
            {
                // Each setter marks the entry dirty, even when the same value is assigned again.
                this.disabled = value;
                this.MarkDirty();
            }
        }

        /// <summary>
        /// Gets or sets the executeablename (only for display purposes)...
        /// </summary>
        [Category("Common options")]
        [Description("The executable name ('.exe' is appended if missing '.exe' or '.dat' extension).")]
        public string ExecutableName
        {
            get
            {
                return this.executableName;
            }

            set
            {
                this.executableName = value;
                this.MarkDirty();
            }
        }

        /// <summary>
        /// Gets or sets the working directory...
        /// </summary>
        [Category("Needed when binding/installing")]
        [Description("The working directory of the application (Current folder).")]
        public string WorkingDirectory
        {
            get
            {
                return this.workingDirectory;
            }

            set
            {
                this.workingDirectory = value;
                this.MarkDirty();
            }
        }

        /// <summary>
        /// Gets or sets the file types...
        /// </summary>
        [Description("The filetypes that are registered to start this program.")]
        [Category("Needed when binding/installing")]
        public string FileTypes
        {
            get
            {
                return this.fileTypes;
            }

            set
            {
                this.fileTypes = value;
                this.MarkDirty();
            }
        }

        /// <summary>
        /// Gets or sets the root container property...
        /// </summary>
        [Category("Needed when binding/installing")]
        [Description("Specifies if this is a root container (big file, stand alone startable).\r\nThe other executables should have the 'Shortcut'-property reference this executable. May have the .DAT or .EXE file extesion.")]
        public bool RootContainer
        {
            get
            {
                return this.rootContainer;
            }

            set
            {
                this.rootContainer = value;
                this.MarkDirty();
            }
        }

        /// <summary>
        /// Gets or sets the Short-cut (only for display purposes)...
        /// </summary>
        [Description("The name of the main container for this application.\r\nSpecify the name of the application (.dat/.exe) or leave empty/ignore when this is the main container itself...")]
        [Category("Needed when binding/installing")]
        public string Shortcut
        {
            get
            {
                return this.shortcut;
            }

            set
            {
                this.shortcut = value;
                this.MarkDirty();
            }
        }

        /// <summary>
        /// Gets or sets the Shortcuts (only for display purposes)...
        /// </summary>
        [Description("The location in which a shortcut to this exe will be made.")]
        [Category("Needed when binding/installing")]
        public string Shortcuts
        {
            get
            {
                return this.shortcuts;
            }

            set
            {
                this.shortcuts = value;
                this.MarkDirty();
            }
        }

        /// <summary>
        /// Gets or sets the Source (only for display purposes)...
        /// </summary>
        [Category("Seldom changed options")]
        [Description("The location of the executable inside the virtual FS.\r\neg: '%ProgramFilesDir%/MyApp/MyApp.exe'")]
        public string Source
        {
            get
            {
                return this.source;
            }

            set
            {
                this.source = value;
                this.MarkDirty();
            }
        }

        /// <summary>
        /// Gets or sets the CommandLine (only for display purposes)...
        /// </summary>
        [Description("The commandline parameters when calling the exe.\r\neg: '-delay 10'")]
        [Category("Seldom changed options")]
        public string CommandLine
        {
            get
            {
                return this.commandLine;
            }

            set
            {
                this.commandLine = value;
                this.MarkDirty();
            }
        }

        /// <summary>
        /// Gets or sets the Icon (only for display purposes)...
        /// </summary>
        [Description("Path to the icon file (might be in an exe/dll).\r\neg.: '...\\MyApp.exe,2' (second icon in exe 'MyApp.Exe')")]
        [Category("Seldom changed options")]
        public string Icon
        {
            get
            {
                return this.icon;
            }

            set
            {
                this.icon = value;
                this.MarkDirty();
            }
        }

        /// <summary>
        /// For debugging purposes, result can be passed to trace so we can diff the output...
        /// </summary>
        /// <returns>The data as a string.</returns>
        internal string DescribeDetails()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(new string('=', 80));
            sb.AppendLine("Exelutable: " + this.executableName);
            // The Shortcut is listed only for normal executables, matching what SaveDetails writes
            // for each kind of entry.
            if (this.rootContainer)
            {
                sb.AppendLine("Root-container: True");
            }
            else
            {
                sb.AppendLine("Root-container: False");
                sb.AppendLine("Shortcut: " + this.shortcut);
            }

            sb.AppendLine("Source: " + this.source);
            sb.AppendLine("Commandline: " + this.commandLine);
            sb.AppendLine("WorkingDirectory: " + this.workingDirectory);
            sb.AppendLine("FileTypes: " + this.fileTypes);
            sb.AppendLine("Shortcuts: " + this.shortcuts);
            // Shows the configured Yes or No text, rather than the enum name, so this output can
            // be compared with the settings.
            sb.AppendLine("Disabled: " + (this.disabled == YesNoEnum.Yes ? Settings.Default.OptionYes : Settings.Default.OptionNo));
            sb.AppendLine("Icon: " + this.icon);
            sb.AppendLine();

            return sb.ToString();
        }
    }
}
