/*
 * Holds a package's build, MSI, isolation, runtime, app-sync and child-process options in memory,
 * loaded from and saved back to the package's .ini-style project file. The path-taking constructor
 * resolves the file through ProjectBuilder, reads each option through ConfigFile and converts
 * enum-valued options with EnumParser, giving each one its own fallback value. Property setters
 * only change backing fields; callers must call MarkDirty themselves, and IsDirty stays true until
 * SaveToFile rewrites every option to the same file and clears the flag. The Category and
 * Description attributes group and explain the properties for property-grid style editors.
 */
using System;
using System.ComponentModel;

namespace Peltaro.Deliverables.ThinAppHelper.DataContainer
{
	/// <summary>
	/// Each option sits in a private field behind a plain get/set property, except
	/// CapturedUsingVersion, which has no setter. No setter validates its value or touches the
	/// dirty flag. CompressionType is named as the default property, so designers select it first.
	/// </summary>
	[Serializable()]
	[DefaultProperty("CompressionType")]
	public sealed class ProjectDetails
	{
		/// <summary>
		/// Set only by the path-taking constructor. SaveToFile writes back to this same path, so
		/// loading and saving target one file.
		/// </summary>
		private string configfileFullPath; ///<summary>The configfile's full-path.</summary>
		/// <summary>
		/// Only MarkDirty sets it, and only a SaveToFile that completes every write clears it.
		/// </summary>
		private bool dirty;///<summary>Determines whether the detail has changed since the last update/store.</summary>
		/// <summary>
		/// Loaded from the marker key. SaveToFile forces it to true right after writing the marker,
		/// even if a later write in that save fails.
		/// </summary>
		private bool mManagedByThinAppHelper;///<summary>Does the package-solution-folder exist and managed by ThinAppHelper?</summary>
		/// <summary>
		/// Has no setter, so SaveToFile writes back whatever value was loaded.
		/// </summary>
		private string mCapturedUsingVersion;///<summary>The version number of ThinApp used for capturing.</summary>
		/// <summary>
		/// Stored by enum name in the compression section rather than the build-options section.
		/// The loader falls back to Fast.
		/// </summary>
		private CompressionTypes mCompressionType;
		/// <summary>
		/// This and the registry mode are stored by enum name in the isolation-options section,
		/// with WriteCopy as the loader's fallback.
		/// </summary>
		private IsolationModes mDirectoryIsolationMode;
		private IsolationModes mRegistryIsolationMode;
		/// <summary>
		/// Like most options, this and the synchronisation-object list are read from and written to
		/// the build-options section, not the isolation-options section.
		/// </summary>
		private string mIsolatedMemoryObjects;
		private string mIsolatedSyncronizationObjects;
		private string mExternalComObjects;
		private string mExternalDLLs;
		/// <summary>
		/// Stored by enum name: read as text and written with ToString, with Virtual as the
		/// loader's fallback.
		/// </summary>
		private ProcessRunMode mChildProcessEnvironmentDefault;
		private string mChildProcessEnvironmentExceptions;

		private string mMsiFileName;
		/// <summary>
		/// This field and the yes/no fields are stored as integers. The constructor reads them with
		/// -1 as ReadInt's default, and SaveToFile writes the enum cast to int.
		/// </summary>
		private MSIInstallAllUsersEnum mMsiDefaultInstallAllUsers;
		private string mMsiInstallationPath;
		private string mMsiManufacturer;
		private string mMsiProductCode;
		private string mMsiProductVersion;
		private YesNoEnum mMsiRequireElevatedPrivileges;
		private string mMsiUpgradeCode;
		private YesNoEnum mNetRelaunch;
		/// <summary>
		/// Uses the inventory name as its default when the file has no sandbox-name key.
		/// </summary>
		private string mSandboxName;
		private string mSandboxPath;
		private YesNoEnum mRemoveSandboxOnExit;
		private YesNoEnum mSandboxNetDrives;
		private YesNoEnum mSandboxRemovableDisks;
		private string mPermittedGroups;
		private string mInventoryName;
		private string mUpgradePath;
		private YesNoEnum mAutoStartServices;
		private YesNoEnum mAutoShutdownServices;

		private string mOutdir;
		private string mLogPath;
		private YesNoEnum mDisableTracing;
		private YesNoEnum mVirtualizeExternalOutOfProcessCOM;
		/// <summary>
		/// Read through ReadString with an explicit empty-string default, not through
		/// ReadStringOrEmpty.
		/// </summary>
		private string mVirtualComputerName;
		private string mVirtualDrives;

		//app-sync options.
		private string mOptionalAppLinks;
		private string mRequiredAppLinks;
		private string mAppSyncURL;
		private string mAppSyncUpdateFrequency;
		private string mAppSyncExpirePeriod;
		private string mAppSyncWarningPeriod;
		private string mAppSyncWarningFrequency;
		private string mAppSyncWarningMessage;
		private string mAppSyncExpireMessage;
		private string mAppSyncUpdatedMessage;
		/// <summary>
		/// Unlike the other yes/no options, read through ReadIntOrZero rather than ReadInt with -1,
		/// with No as the parser's fallback.
		/// </summary>
		private YesNoEnum mAppSyncClearSandboxOnUpdate;

		/// <summary>
		/// Leaves every option at its type default and the config-file path null; only the other
		/// constructor loads a file.
		/// </summary>
		public ProjectDetails() { }

		/// <summary>Reads the package-file and initialises all properties with those values.</summary>
		public ProjectDetails(string deliverableDirectoryFullPath)
		{
			// Any failure while resolving, opening or reading the file is traced and rethrown as
			// ApplicationException. Because the exception leaves the constructor, a caller never
			// gets a half-loaded instance.
			try
			{
				//Read options-detail from .ini-file.
				configfileFullPath = ProjectBuilder.GetProjectFilePath(deliverableDirectoryFullPath);
				ConfigFile ini = new ConfigFile(configfileFullPath, true);//create/open package-file.
				
				// The stored marker is upper-cased before the comparison, so the package counts as
				// managed only when that upper-case form equals the true constant. If the key is
				// missing, the default string constant is compared instead.
				mManagedByThinAppHelper = ini.ReadString(PackageFacade.CBuildOptions, PackageFacade.CManagedByThinApphelper, PackageFacade.CDefaultStringValue).ToUpper() == PackageFacade.CTrueStringValue;
				mCapturedUsingVersion = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CCapturedUsingVersion);

				// Name-coded enum options: the text read is handed to EnumParser together with the
				// value the option falls back to, here Fast.
				mCompressionType = EnumParser.ConvertStringToEnum<CompressionTypes>(ini.ReadStringOrEmpty(PackageFacade.CCompression, PackageFacade.CCompressionType), CompressionTypes.Fast);
				mDirectoryIsolationMode = EnumParser.ConvertStringToEnum<IsolationModes>(ini.ReadStringOrEmpty(PackageFacade.CIsolationOptions, PackageFacade.CDirectoryIsolationMode), IsolationModes.WriteCopy);
				mRegistryIsolationMode = EnumParser.ConvertStringToEnum<IsolationModes>(ini.ReadStringOrEmpty(PackageFacade.CIsolationOptions, PackageFacade.CRegistryIsolationMode), IsolationModes.WriteCopy);
				// These two isolation lists come from the build-options section, not the
				// isolation-options section used just above.
				mIsolatedMemoryObjects = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CIsolationOptions_IsolatedMemoryObjects);
				mIsolatedSyncronizationObjects = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CIsolationOptions_IsolatedSyncronizationObjects);
				mExternalComObjects = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CExternalCOMObjects);
				mExternalDLLs = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CExternalDLLs);
				mPermittedGroups = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CPermittedGroups);
				mInventoryName = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CInventoryName);
				mUpgradePath = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CUpgradePath);
				
				mMsiFileName = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CMSIName);
				// Integer-coded options: ReadInt is given -1 as its default, and the int goes to
				// the same parser with a per-option fallback, here PerMachine.
				mMsiDefaultInstallAllUsers = EnumParser.ConvertStringToEnum(ini.ReadInt(PackageFacade.CBuildOptions, PackageFacade.CMSIDefaultInstallAllUsers, -1), MSIInstallAllUsersEnum.PerMachine);
				mMsiInstallationPath = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CMSIInstallationPath);
				mMsiManufacturer = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CMSIManufacturer);
				mMsiProductCode = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CMSIProductCode);
				mMsiProductVersion = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CMSIProductVersion);
				mMsiRequireElevatedPrivileges = EnumParser.ConvertStringToEnum(ini.ReadInt(PackageFacade.CBuildOptions, PackageFacade.CMSIRequireElevatedPrivileges, -1), YesNoEnum.Yes);
				mMsiUpgradeCode = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CMSIUpgradeCode);
				mNetRelaunch = EnumParser.ConvertStringToEnum(ini.ReadInt(PackageFacade.CBuildOptions, PackageFacade.CNetRelaunch, -1), YesNoEnum.Yes);
				// Uses mInventoryName, read above, as the default, so the inventory read must stay
				// earlier. Moved above it, this line would get null as its default.
				mSandboxName = ini.ReadString(PackageFacade.CBuildOptions, PackageFacade.CSandboxName, mInventoryName);
				mSandboxPath = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CSandboxDirectory);
				mRemoveSandboxOnExit = EnumParser.ConvertStringToEnum(ini.ReadInt(PackageFacade.CBuildOptions, PackageFacade.CRemoveSandboxOnExit, -1), YesNoEnum.No);
				mSandboxNetDrives = EnumParser.ConvertStringToEnum(ini.ReadInt(PackageFacade.CBuildOptions, PackageFacade.CSandboxNetDrives, -1), YesNoEnum.No);
				mSandboxRemovableDisks = EnumParser.ConvertStringToEnum(ini.ReadInt(PackageFacade.CBuildOptions, PackageFacade.CSandboxRemovableDisks, -1), YesNoEnum.No);
				
				mOutdir = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.COutdir);
				mLogPath = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CLogPath);
				mDisableTracing = EnumParser.ConvertStringToEnum(ini.ReadInt(PackageFacade.CBuildOptions, PackageFacade.CDisabletracing, -1), YesNoEnum.No);
				mVirtualizeExternalOutOfProcessCOM = EnumParser.ConvertStringToEnum(ini.ReadInt(PackageFacade.CBuildOptions, PackageFacade.CVirtualizeExternalOutOfProcessCOM, -1), YesNoEnum.Yes);
				mVirtualComputerName = ini.ReadString(PackageFacade.CBuildOptions, PackageFacade.CVirtualComputerName, string.Empty);
				mVirtualDrives = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CVirtualDrives);

				mOptionalAppLinks = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.COptionalAppLinks);
				mRequiredAppLinks = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CRequiredAppLinks);
				mAppSyncURL = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CAppSyncURL);
				mAppSyncUpdateFrequency = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CAppSyncUpdateFrequency);
				mAppSyncExpirePeriod = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CAppSyncExpirePeriod);
				mAppSyncWarningPeriod = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CAppSyncWarningPeriod);
				mAppSyncWarningFrequency = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CAppSyncWarningFrequency);
				mAppSyncWarningMessage = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CAppSyncWarningMessage);
				mAppSyncExpireMessage = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CAppSyncExpireMessage);
				mAppSyncUpdatedMessage = ini.ReadStringOrEmpty(PackageFacade.CBuildOptions, PackageFacade.CAppSyncUpdatedMessage);
				// The only yes/no option read with ReadIntOrZero instead of ReadInt with a -1
				// default.
				mAppSyncClearSandboxOnUpdate = EnumParser.ConvertStringToEnum(ini.ReadIntOrZero(PackageFacade.CBuildOptions, PackageFacade.CAppSyncClearSandboxOnUpdate), YesNoEnum.No);

				// Read as text with an empty default and converted by name, with Virtual as the
				// fallback. SaveToFile writes it back with ToString, so the round trip stays
				// name-based.
				mChildProcessEnvironmentDefault = EnumParser.ConvertStringToEnum<ProcessRunMode>(ini.ReadString(PackageFacade.CBuildOptions, PackageFacade.CChildProcessEnvironmentDefault, string.Empty), ProcessRunMode.Virtual);
				mChildProcessEnvironmentExceptions = ini.ReadString(PackageFacade.CBuildOptions, PackageFacade.CChildProcessEnvironmentExceptions, string.Empty);
				mAutoStartServices = EnumParser.ConvertStringToEnum(ini.ReadInt(PackageFacade.CBuildOptions, PackageFacade.CAutoStartServices, -1), YesNoEnum.Yes);
				mAutoShutdownServices = EnumParser.ConvertStringToEnum(ini.ReadInt(PackageFacade.CBuildOptions, PackageFacade.CAutoShutdownServices, -1), YesNoEnum.Yes);
			}
			catch (Exception e)
			{
				// Logs the full exception text, stack included, before wrapping it. The inner
				// details reach the trace even if the caller shows only the ApplicationException
				// message.
				System.Diagnostics.Trace.TraceError("ProjectDetails.ReadPackageFile(): failed: {0}", e.ToString());
				throw new ApplicationException("Error Loading Package", e);
			}
		}

		/// <summary>
		/// Rewrites every option to the file this instance was loaded from and returns true. On any
		/// exception it traces the error and returns false without rethrowing, and the dirty flag
		/// keeps its previous value.
		/// </summary>
		public bool SaveToFile()
		{
			try
			{
				ConfigFile ini = new ConfigFile(configfileFullPath, true);//create/open package-file.
				// Saving marks the package as managed both in the file and in memory. From here on
				// IsManagedByThinAppHelper returns true, even if a later write throws.
				ini.WriteString(PackageFacade.CBuildOptions, PackageFacade.CManagedByThinApphelper, PackageFacade.CTrueStringValue); mManagedByThinAppHelper = true;
				// Written back unchanged, since CapturedUsingVersion has no setter.
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CCapturedUsingVersion, mCapturedUsingVersion);

				// These three options go to their own sections, matching where the constructor
				// reads them. All other options use the build-options section.
				ini.WriteString(PackageFacade.CCompression, PackageFacade.CCompressionType, mCompressionType.ToString());
				// Isolation modes go out by name, matching the name-based parse in the
				// constructor.
				ini.WriteString(PackageFacade.CIsolationOptions, PackageFacade.CDirectoryIsolationMode, mDirectoryIsolationMode.ToString());
				ini.WriteString(PackageFacade.CIsolationOptions, PackageFacade.CRegistryIsolationMode, mRegistryIsolationMode.ToString());
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CIsolationOptions_IsolatedMemoryObjects, mIsolatedMemoryObjects);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CIsolationOptions_IsolatedSyncronizationObjects, mIsolatedSyncronizationObjects);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CExternalCOMObjects, mExternalComObjects);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CExternalDLLs, mExternalDLLs);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CPermittedGroups, mPermittedGroups);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CInventoryName, mInventoryName);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CUpgradePath, mUpgradePath);
				// Yes/no and MSI-mode options are written as the enum's integer value, the same
				// form the constructor reads back with ReadInt.
				ini.WriteInt(PackageFacade.CBuildOptions, PackageFacade.CAutoStartServices, (int)mAutoStartServices);
				ini.WriteInt(PackageFacade.CBuildOptions, PackageFacade.CAutoShutdownServices, (int)mAutoShutdownServices);
				
				ini.WriteString(PackageFacade.CBuildOptions, PackageFacade.CMSIName, mMsiFileName);
				ini.WriteInt(PackageFacade.CBuildOptions, PackageFacade.CMSIDefaultInstallAllUsers, (int)mMsiDefaultInstallAllUsers);
				ini.WriteString(PackageFacade.CBuildOptions, PackageFacade.CMSIInstallationPath, mMsiInstallationPath);
				ini.WriteString(PackageFacade.CBuildOptions, PackageFacade.CMSIManufacturer, mMsiManufacturer);
				ini.WriteString(PackageFacade.CBuildOptions, PackageFacade.CMSIProductCode, mMsiProductCode);
				ini.WriteString(PackageFacade.CBuildOptions, PackageFacade.CMSIProductVersion, mMsiProductVersion);
				ini.WriteInt(PackageFacade.CBuildOptions, PackageFacade.CMSIRequireElevatedPrivileges, (int)mMsiRequireElevatedPrivileges);
				ini.WriteString(PackageFacade.CBuildOptions, PackageFacade.CMSIUpgradeCode, mMsiUpgradeCode);
				ini.WriteInt(PackageFacade.CBuildOptions, PackageFacade.CNetRelaunch, (int)mNetRelaunch);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CSandboxName, mSandboxName);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CSandboxDirectory, mSandboxPath);
				ini.WriteInt(PackageFacade.CBuildOptions, PackageFacade.CRemoveSandboxOnExit, (int)mRemoveSandboxOnExit);
				ini.WriteInt(PackageFacade.CBuildOptions, PackageFacade.CSandboxNetDrives, (int)mSandboxNetDrives);
				ini.WriteInt(PackageFacade.CBuildOptions, PackageFacade.CSandboxRemovableDisks, (int)mSandboxRemovableDisks);
				ini.WriteString(PackageFacade.CBuildOptions, PackageFacade.COutdir, mOutdir);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CLogPath, mLogPath);
				ini.WriteInt(PackageFacade.CBuildOptions, PackageFacade.CDisabletracing, (int)mDisableTracing);
				ini.WriteInt(PackageFacade.CBuildOptions, PackageFacade.CVirtualizeExternalOutOfProcessCOM, (int)mVirtualizeExternalOutOfProcessCOM);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CVirtualComputerName, mVirtualComputerName);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CVirtualDrives, mVirtualDrives);
				
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CRequiredAppLinks, mRequiredAppLinks);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.COptionalAppLinks, mOptionalAppLinks);

				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CAppSyncURL, mAppSyncURL);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CAppSyncUpdateFrequency, mAppSyncUpdateFrequency);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CAppSyncExpirePeriod, mAppSyncExpirePeriod);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CAppSyncWarningPeriod, mAppSyncWarningPeriod);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CAppSyncWarningFrequency, mAppSyncWarningFrequency);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CAppSyncWarningMessage, mAppSyncWarningMessage);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CAppSyncExpireMessage, mAppSyncExpireMessage);
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CAppSyncUpdatedMessage, mAppSyncUpdatedMessage);
				// Written as an integer, although the constructor reads it back through
				// ReadIntOrZero rather than ReadInt.
				ini.WriteInt(PackageFacade.CBuildOptions, PackageFacade.CAppSyncClearSandboxOnUpdate, (int)mAppSyncClearSandboxOnUpdate);

				// Written by name because the constructor parses this option from text, unlike the
				// integer-coded yes/no options.
				ini.WriteString(PackageFacade.CBuildOptions, PackageFacade.CChildProcessEnvironmentDefault, mChildProcessEnvironmentDefault.ToString());
				ini.WriteValue(PackageFacade.CBuildOptions, PackageFacade.CChildProcessEnvironmentExceptions, mChildProcessEnvironmentExceptions);

				// Reached only when every write before it succeeded.
				dirty = false;//So by writing all options, all options are dirty=false.
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.TraceError("ProjectDetails.WritePackageFile() Failed: {0}", e.ToString());
				// The exception is swallowed here, so callers learn of the failure only from the
				// false result and the trace.
				return false;
			}
			return true;
		}


		/// <summary>Determines whether the package has been created by ThinAppHelper.</summary>
		public bool IsManagedByThinAppHelper()
		{
			// Returns the marker read at load time, or true once any SaveToFile has got past its
			// first write.
			return mManagedByThinAppHelper;
		}

		/// <summary>Signals that an option has changed, and thus the .ini-file needs to be
		/// updated via SaveToFile().</summary>
		public void MarkDirty()
		{
			// Property setters never call this, so code that edits options must call it for
			// IsDirty to report the change.
			dirty = true;
		}

		/// <summary>Wether any option has changed.</summary>
		public bool IsDirty()
		{
			// A new instance starts false. The flag is true from the first MarkDirty until the
			// next save that completes every write.
			return dirty;
		}

		#region build options
		/// <summary>
		/// Saved by name in the compression section; the loader falls back to Fast.
		/// </summary>
		[Description("Determines the compression level of the archive.")]
		[Category("Build options")]
		public CompressionTypes CompressionType
		{
			set { mCompressionType = value; }
			get { return mCompressionType; }
		}


		/// <summary>
		/// Kept as one semicolon-separated string. Neither the setter nor SaveToFile checks the
		/// format shown in the description.
		/// </summary>
		[Category("Build options")]
		[Description("Specifies what COM-objects are loaded using Windows.\r\nexample: '{1214...3645};{eb423...987239}'")]
		public String ExternalComObjects
		{
			set { mExternalComObjects = value; }
			get { return mExternalComObjects; }
		}

		/// <summary>
		/// Like the COM list above, a raw string saved with WriteValue in the build-options
		/// section.
		/// </summary>
		[Description("Specifies what Dll-objects are loaded using Windows.\r\nexample: 'inject.dll;injectme2.dll'")]
		[Category("Build options")]
		public String ExternalDLLs
		{
			set { mExternalDLLs = value; }
			get { return mExternalDLLs; }
		}

		/// <summary>
		/// Saved with WriteString. This class never applies the 'bin' default named in the
		/// description, so an unset value stays as loaded.
		/// </summary>
		[Description("The path to store the generated items in (default: 'bin').")]
		[Category("Build options")]
		public String OutDir
		{
			set { mOutdir = value; }
			get { return mOutdir; }
		}

		#endregion

		#region build options (V4 app-sync)

		/// <summary>
		/// The app-link and app-sync values are kept and saved as raw strings. The path, period and
		/// frequency formats in these descriptions are never parsed or checked here.
		/// </summary>
		[Category("Build options (V4 only)")]
		[Description("The name of optional plugin(s) to load.\r\nFormat: <folder>\\app.exe;<folder2>\\*.exe")]
		public string OptionalAppLinks
		{
			set { mOptionalAppLinks = value; }
			get { return mOptionalAppLinks; }
		}

		/// <summary>
		/// Saved before OptionalAppLinks in SaveToFile, the reverse of the field order. Both go to
		/// the build-options section.
		/// </summary>
		[Category("Build options (V4 only)")]
		[Description("The name of required plugin(s) to load.\r\nFormat: <folder>\\app1.exe;<folder>\\app2.exe")]
		public string RequiredAppLinks
		{
			set { mRequiredAppLinks = value; }
			get { return mRequiredAppLinks; }
		}

		[Category("Build options (V4 only)")]
		[Description("The URL to check for an update (webservice).\r\nExample: https://example.com/some/path/PackageName.exe")]
		public string AppSyncURL
		{
			set { mAppSyncURL = value; }
			get { return mAppSyncURL; }
		}

		/// <summary>
		/// Frequencies and periods such as '1d' or '30d' pass through untouched, and nothing here
		/// compares them with each other.
		/// </summary>
		[Category("Build options (V4 only)")]
		[Description("The frequency how often a check for a new version is performed.\r\nFormat: 1d (for once a day)")]
		public string AppSyncUpdateFrequency
		{
			set { mAppSyncUpdateFrequency = value; }
			get { return mAppSyncUpdateFrequency; }
		}

		[Category("Build options (V4 only)")]
		[Description("The period within which a sync has to be performed (successfull).\r\nFormat: 30d (for 30 days)")]
		public string AppSyncExpirePeriod
		{
			set { mAppSyncExpirePeriod = value; }
			get { return mAppSyncExpirePeriod; }
		}

		[Category("Build options (V4 only)")]
		[Description("The period after which a warning will be shown if the syncs checks have failed.\r\nFormat: 5d (for 5 days)")]
		public string AppSyncWarningPeriod
		{
			set { mAppSyncWarningPeriod = value; }
			get { return mAppSyncWarningPeriod; }
		}

		[Description("The frequency at which the user is notified of failing sync attempts.\r\nFormat: 1d (for once a day)")]
		[Category("Build options (V4 only)")]
		public string AppSyncWarningFrequency
		{
			set { mAppSyncWarningFrequency = value; }
			get { return mAppSyncWarningFrequency; }
		}

		/// <summary>
		/// The message text is stored as entered and written with WriteValue.
		/// </summary>
		[Description("The warning message to be shown if sync checks fail.\r\n Example: 'This application will become unavailable for use in remaining_days10368826ay(s) if it cannot contact its update server. Check your network connection to ensure uninterrupted service.'")]
		[Category("Build options (V4 only)")]
		public string AppSyncWarningMessage
		{
			set { mAppSyncWarningMessage = value; }
			get { return mAppSyncWarningMessage; }
		}

		[Description("The notify message to be shown if sync checks failed and the app is disabled.\r\n Example: 'This application has been unable to contact its update server for xpire_days0ay(s), so it is unavailable for use. Check your network connection and try again.'")]
		[Category("Build options (V4 only)")]
		public string AppSyncExpireMessage
		{
			set { mAppSyncExpireMessage = value; }
			get { return mAppSyncExpireMessage; }
		}

		[Category("Build options (V4 only)")]
		[Description("The message shown when the application has been updated (default: empty).")]
		public string AppSyncUpdatedMessage
		{
			set { mAppSyncUpdatedMessage = value; }
			get { return mAppSyncUpdatedMessage; }
		}

		/// <summary>
		/// The only app-sync option stored as an integer. It is loaded through ReadIntOrZero with
		/// No as the parser's fallback.
		/// </summary>
		[Category("Build options (V4 only)")]
		[Description("Specifies whether the sandbox is cleared upon an update.")]
		public YesNoEnum AppSyncClearSandboxOnUpdate
		{
			set { mAppSyncClearSandboxOnUpdate = value; }
			get { return mAppSyncClearSandboxOnUpdate; }
		}

		#endregion

		#region build options (MSI)

		/// <summary>
		/// The MSI text options are loaded with ReadStringOrEmpty and saved with WriteString,
		/// whereas most other text options are saved with WriteValue.
		/// </summary>
		[Description("If set, a MSI will be generated.")]
		[Category("Build options (MSI)")]
		public string MsiFileName
		{
			set { mMsiFileName = value; }
			get { return mMsiFileName; }
		}

		/// <summary>
		/// Saved as the enum's integer value and loaded with ReadInt, falling back to PerMachine.
		/// </summary>
		[Category("Build options (MSI)")]
		[Description("The default installation mode (per machine/user) for MSI's.")]
		public MSIInstallAllUsersEnum MsiDefaultInstallAllUsers //= per user/machine
		{
			set { mMsiDefaultInstallAllUsers = value; }
			get { return mMsiDefaultInstallAllUsers; }
		}

		[Category("Build options (MSI)")]
		[Description("The (relative to '%ProgramFilesDir%' or full) installation path for MSI's.")]
		public string MsiInstallationPath
		{
			set { mMsiInstallationPath = value; }
			get { return mMsiInstallationPath; }
		}

		[Category("Build options (MSI)")]
		[Description("The manufacturer to put in the MSI-database.")]
		public string MsiManufacturer
		{
			set { mMsiManufacturer = value; }
			get { return mMsiManufacturer; }
		}

		/// <summary>
		/// Product and upgrade codes are plain strings, and nothing here checks their format.
		/// </summary>
		[Category("Build options (MSI)")]
		[Description("The product code to put in the MSI-database.")]
		public string MsiProductCode
		{
			set { mMsiProductCode = value; }
			get { return mMsiProductCode; }
		}

		[Category("Build options (MSI)")]
		[Description("The MSI Product version")]
		public string MsiProductVersion
		{
			set { mMsiProductVersion = value; }
			get { return mMsiProductVersion; }
		}

		[Description("The upgrade code to place in the MSI database.")]
		[Category("Build options (MSI)")]
		public string MsiUpgradeCode
		{
			set { mMsiUpgradeCode = value; }
			get { return mMsiUpgradeCode; }
		}

		/// <summary>
		/// Stored as an integer; the loader falls back to Yes.
		/// </summary>
		[Description("Specifies wether a UAC-prompt has to be shown when the installing the MSI.")]
		[Category("Build options (MSI)")]
		public YesNoEnum MsiRequireElevatedPrivileges //= UAC for MSI-installation.
		{
			set { mMsiRequireElevatedPrivileges = value; }
			get { return mMsiRequireElevatedPrivileges; }
		}

		#endregion

		#region debugging options

		/// <summary>
		/// Stored as an integer; the loader falls back to No.
		/// </summary>
		[Category("Debugging options")]
		[Description("Prevents generating .trace-files, even if the log monitor is running.\r\nActivating also prevents getting help when troubleshooting!")]
		public YesNoEnum Disabletracing
		{
			set { mDisableTracing = value; }
			get { return mDisableTracing; }
		}

		/// <summary>
		/// A raw string saved with WriteValue; nothing here checks that the path exists.
		/// </summary>
		[Category("Debugging options")]
		[Description("Controls where the .trace-files are stored.")]
		public String LogPath
		{
			set { mLogPath = value; }
			get { return mLogPath; }
		}

		#endregion

		#region informative options

		/// <summary>
		/// Read-only here, so property editors show it without letting it change, and SaveToFile
		/// writes back the loaded value.
		/// </summary>
		[Description("The version number of ThinApp captured with.")]
		[Category("Informative")]
		public String CapturedUsingVersion
		{
			get { return mCapturedUsingVersion; } //no local-set!
		}
		#endregion

		#region Isolation options

		/// <summary>
		/// Both isolation modes are stored by name in the isolation-options section and fall back
		/// to WriteCopy when loaded.
		/// </summary>
		[Description("The default isolation mode to apply on folders.")]
		[Category("Isolation")]
		public IsolationModes DirectoryIsolationMode
		{
			set { mDirectoryIsolationMode = value; }
			get { return mDirectoryIsolationMode; }
		}

		[Description("The default isolation mode to apply on registry keys.")]
		[Category("Isolation")]
		public IsolationModes RegistryIsolationMode
		{
			set { mRegistryIsolationMode = value; }
			get { return mRegistryIsolationMode; }
		}

		/// <summary>
		/// Saved in the build-options section, not the isolation-options section, even though it is
		/// grouped under Isolation here.
		/// </summary>
		[Category("Isolation")]
		[Description("A list of (';'-seperated) names of memory-objects that have to be isolated.\r\nWildcards ('*') are allowed, eg: '*outlook*;My shared object'")]
		public String IsolatedMemoryObjects
		{
			set { mIsolatedMemoryObjects = value; }
			get { return mIsolatedMemoryObjects; }
		}

		[Category("Isolation")]
		[Description("A list of (';'-seperated) names of synchronisation-objects that have to be isolated.\r\nWildcards ('*') are allowed, eg: '*outlook*;My shared object'")]
		public String IsolatedSyncronizationObjects
		{
			set { mIsolatedSyncronizationObjects = value; }
			get { return mIsolatedSyncronizationObjects; }
		}
		#endregion

		#region runtime settings
		/// <summary>
		/// Stored as an integer; the loader falls back to Yes.
		/// </summary>
		[Category("Runtime settings")]
		[Description("Determines if external COM objects should be run within the virtualization bubble.\r\nIf disabled (=no) the external COM objects will have direct access to the host computers resources...")]
		public YesNoEnum VirtualizeExternalOutOfProcessCOM
		{
			get { return mVirtualizeExternalOutOfProcessCOM; }
			set { mVirtualizeExternalOutOfProcessCOM = value; }
		}

		/// <summary>
		/// The loader gives it an empty-string default.
		/// </summary>
		[Description("The computername reflected to the virtualized application.\r\neg:'MyVirtualSystem'")]
		[Category("Runtime settings")]
		public String VirtualComputerName
		{
			set { mVirtualComputerName = value; }
			get { return mVirtualComputerName; }
		}

		[Description("Driveletters to create on runtime.\r\neg:'Drive=c, Serial=68f0daf6, Type=FIXED'")]
		[Category("Runtime settings")]
		public String VirtualDrives
		{
			set { mVirtualDrives = value; }
			get { return mVirtualDrives; }
		}

		/// <summary>
		/// Stored as an integer, like the two sandbox drive options below; all three fall back to
		/// No when loaded.
		/// </summary>
		[Description("The following option causes the sandbox to be deleted when the (last) application exits.")]
		[Category("Runtime settings")]
		public YesNoEnum RemoveSandboxOnExit
		{
			set { mRemoveSandboxOnExit = value; }
			get { return mRemoveSandboxOnExit; }
		}

		/// <summary>
		/// Read with ReadStringOrEmpty and written with WriteValue under the sandbox-directory key.
		/// </summary>
		[Category("Runtime settings")]
		[Description("The (absolute/relative) path where the sandbox is created.")]
		public String SandboxPath
		{
			set { mSandboxPath = value; }
			get { return mSandboxPath; }
		}

		[Category("Runtime settings")]
		[Description("Determines if network drives are isolated.")]
		public YesNoEnum SandboxNetDrives
		{
			set { mSandboxNetDrives = value; }
			get { return mSandboxNetDrives; }
		}

		[Category("Runtime settings")]
		[Description("Determines if removable disks are isolated.")]
		public YesNoEnum SandboxRemovableDisks
		{
			set { mSandboxRemovableDisks = value; }
			get { return mSandboxRemovableDisks; }
		}

		/// <summary>
		/// Stored as one semicolon-separated string, and nothing here checks the group names.
		/// </summary>
		[Description("Active directory usergroup(s) allowed to run the application.\r\neg: 'Administrators;Users'")]
		[Category("Runtime settings")]
		public String PermittedGroups
		{
			set { mPermittedGroups = value; }
			get { return mPermittedGroups; }
		}

		[Category("Runtime settings")]
		[Description("The (relative) path in which updates of the package will be located.")]
		public String UpgradePath
		{
			set { mUpgradePath = value; }
			get { return mUpgradePath; }
		}

		/// <summary>
		/// When the file has no sandbox name, the loader uses the inventory name. Setting
		/// InventoryName later does not change this value.
		/// </summary>
		[Category("Runtime settings")]
		[Description("The name of the sandbox (in which all settings are stored)")]
		public string SandboxName
		{
			set { mSandboxName = value; }
			get { return mSandboxName; }
		}

		/// <summary>
		/// Stored as an integer; the loader falls back to Yes.
		/// </summary>
		[Category("Runtime settings")]
		[Description("If specified when launching from the network, the application will be re-launched using a local stub-caller.")]
		public YesNoEnum NetRelaunch
		{
			set { mNetRelaunch = value; }
			get { return mNetRelaunch; }
		}
		#endregion

		#region Usage tracking
		/// <summary>
		/// Also the loader's default for SandboxName, copied once at load time.
		/// </summary>
		[Description("InventoryName is used by desktop management systems to identify packages for usage reporting purposes.")]
		[Category("Usage tracking")]
		public String InventoryName
		{
			set { mInventoryName = value; }
			get { return mInventoryName; }
		}
		#endregion

		#region Configuring processes and services or .exe/.dlls
		/// <summary>
		/// Saved and loaded by enum name, falling back to Virtual.
		/// </summary>
		[Category("Configuring Processes and Services")]
		[Description("Specifies the way processes initiated from a virtualised application are running within the virtual or native environment.\r\nExceptions are stated in ChildProcessEnvironmentDefault")]
		public ProcessRunMode ChildProcessEnvironmentDefault
		{
			set { mChildProcessEnvironmentDefault = value; }
			get { return mChildProcessEnvironmentDefault; }
		}

		/// <summary>
		/// Plain text saved with WriteValue; the loader defaults it to an empty string.
		/// </summary>
		[Category("Configuring Processes and Services")]
		[Description("Specifies which applications are handles as exception to the in ChildProcessEnvironmentDefault specified running default.")]
		public string ChildProcessEnvironmentExceptions
		{
			set { mChildProcessEnvironmentExceptions = value; }
			get { return mChildProcessEnvironmentExceptions; }
		}

		/// <summary>
		/// This and AutoShutdownServices are stored as integers and fall back to Yes when loaded.
		/// </summary>
		[Description("Determines if services are automatically started.")]
		[Category("Configuring Processes and Services")]
		public YesNoEnum AutoStartServices
		{
			set { mAutoStartServices = value; }
			get { return mAutoStartServices; }
		}

		/// <summary>
		/// SaveToFile writes it right after AutoStartServices, among the build options rather than
		/// with the child-process options.
		/// </summary>
		[Category("Configuring Processes and Services")]
		[Description("Determines if services are automatically stopped after the last instance is stopped.")]
		public YesNoEnum AutoShutdownServices
		{
			set { mAutoShutdownServices = value; }
			get { return mAutoShutdownServices; }
		}
		#endregion
	}
}
