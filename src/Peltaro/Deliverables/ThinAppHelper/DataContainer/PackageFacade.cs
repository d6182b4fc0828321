/*
 * Holds the fixed section names, key names and yes/no texts of the package settings file as string
 * constants, with no logic of its own.
 */
namespace Peltaro.Deliverables.ThinAppHelper.DataContainer
{
    /// <summary>
    /// Section and key names of the package settings file, and the values written for yes/no text.
    /// </summary>
    public static class PackageFacade
    {
        /// <summary>
        /// These are const, so each value is copied into every assembly compiled against it;
        /// changing a string needs those callers rebuilt.
        /// </summary>
        public const string CBuildOptions = "BuildOptions";
        public const string CCompression = "Compression";
        public const string CIsolationOptions = "Isolation";

        // The value read is upper-cased before it is compared with CTrueStringValue.
        public const string CTrueStringValue = "TRUE";
        /// <summary>
        /// The no text is upper case like the yes text above it, which must stay so: a stored
        /// "true" upper-cases to "TRUE" and matches, whereas a constant such as "True" could never
        /// equal an upper-cased value.
        /// </summary>
        public const string CDefaultStringValue = "FALSE";

        /// <summary>
        /// Each key's string is the name as written in the file, so the string, not the identifier,
        /// decides what is read and written; the identifier need not match it.
        /// </summary>
        public const string CAppSyncClearSandboxOnUpdate = "AppSyncClearSandboxOnUpdate";
        public const string CAppSyncExpireMessage = "AppSyncExpireMessage";
        public const string CAppSyncExpirePeriod = "AppSyncExpirePeriod";
        public const string CAppSyncURL = "AppSyncURL";
        public const string CAppSyncUpdateFrequency = "AppSyncUpdateFrequency";
        public const string CAppSyncUpdatedMessage = "AppSyncUpdatedMessage";
        public const string CAppSyncWarningFrequency = "AppSyncWarningFrequency";
        public const string CAppSyncWarningMessage = "AppSyncWarningMessage";
        public const string CAppSyncWarningPeriod = "AppSyncWarningPeriod";
        public const string CAutoShutdownServices = "AutoShutdownServices";
        public const string CAutoStartServices = "AutoStartServices";
        public const string CCapturedUsingVersion = "CapturedUsingVersion";
        public const string CChildProcessEnvironmentDefault = "ChildProcessEnvironmentDefault";
        public const string CChildProcessEnvironmentExceptions = "ChildProcessEnvironmentExceptions";
        public const string CCompressionType = "CompressionType";
        public const string CDirectoryIsolationMode = "DirectoryIsolationMode";
        public const string CDisabletracing = "Disabletracing";
        public const string CExternalCOMObjects = "ExternalCOMObjects";
        public const string CExternalDLLs = "ExternalDLLs";
        public const string CInventoryName = "InventoryName";
        /// <summary>
        /// These two identifiers carry the CIsolationOptions name as a prefix; their strings hold
        /// only the bare key.
        /// </summary>
        public const string CIsolationOptions_IsolatedMemoryObjects = "IsolatedMemoryObjects";
        public const string CIsolationOptions_IsolatedSyncronizationObjects = "IsolatedSyncronizationObjects";
        public const string CLogPath = "LogPath";
        public const string CMSIDefaultInstallAllUsers = "MSIDefaultInstallAllUsers";
        public const string CMSIInstallationPath = "MSIInstallationPath";
        public const string CMSIManufacturer = "MSIManufacturer";
        public const string CMSIName = "MSIName";
        public const string CMSIProductCode = "MSIProductCode";
        public const string CMSIProductVersion = "MSIProductVersion";
        public const string CMSIRequireElevatedPrivileges = "MSIRequireElevatedPrivileges";
        public const string CMSIUpgradeCode = "MSIUpgradeCode";
        public const string CManagedByThinApphelper = "ManagedByThinApphelper";
        public const string CNetRelaunch = "NetRelaunch";
        public const string COptionalAppLinks = "OptionalAppLinks";
        public const string COutdir = "Outdir";
        public const string CPermittedGroups = "PermittedGroups";
        public const string CRegistryIsolationMode = "RegistryIsolationMode";
        public const string CRemoveSandboxOnExit = "RemoveSandboxOnExit";
        public const string CRequiredAppLinks = "RequiredAppLinks";
        public const string CSandboxDirectory = "SandboxDirectory";
        public const string CSandboxName = "SandboxName";
        public const string CSandboxNetDrives = "SandboxNetDrives";
        public const string CSandboxRemovableDisks = "SandboxRemovableDisks";
        public const string CUpgradePath = "UpgradePath";
        public const string CVirtualComputerName = "VirtualComputerName";
        public const string CVirtualDrives = "VirtualDrives";
        public const string CVirtualizeExternalOutOfProcessCOM = "VirtualizeExternalOutOfProcessCOM";
    }
}
