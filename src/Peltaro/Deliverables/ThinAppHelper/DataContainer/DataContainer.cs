/*
 * Defines the option enums of the project data and the registry value model shown in the property
 * editor. RegistryValue holds a name, a name-macro flag, a type string and the raw escaped value
 * text. Create picks a concrete subclass from the parsed type, and CreateDefault supplies starter
 * values for new entries. ToRegLine turns any value into one text line, and subclasses change only
 * the part after the equals sign. The Description and DefaultProperty attributes feed a property
 * grid, so the Value properties are what a user edits.
 */
using System;
using System.ComponentModel;

namespace Peltaro.Deliverables.ThinAppHelper.DataContainer
{
    public enum IsolationModes
    {
        WriteCopy,
        Merged,
        Full
    }

    /// <summary>
    /// The Ext enums put Inherited first, so every other member's number is one higher than in the
    /// plain enum: WriteCopy is 0 in IsolationModes but 1 here. Convert between the two by name,
    /// not by casting.
    /// </summary>
    public enum IsolationModesExt
    {
        Inherited,
        WriteCopy,
        Merged,
        Full
    }

    public enum CompressionTypes
    {
        None,
        Fast,
        Small
    }

    /// <summary>
    /// Same offset as IsolationModesExt: None is 0 in CompressionTypes but 1 here.
    /// </summary>
    public enum CompressionTypesExt
    {
        Inherited,
        None,
        Fast,
        Small
    }

    public enum YesNoEnum
    {
        No,
        Yes
    }

    public enum ProcessRunMode
    {
        Virtual,
        Native
    }

    public enum MSIInstallAllUsersEnum
    {
        PerUser,
        PerMachine,
        BasedOnRight
    }

    public enum RegistryType
    {
        Unknown,
        String,
        StringMulti,
        StringExpandable,
        Binary,
        DWord,
        QWord
    }

    public enum RegistryHiveType
    {
        UNDEFINED,
        HKEY_CLASSES_ROOT,
        HKEY_CURRENT_USER,
        HKEY_LOCAL_MACHINE,
        HKEY_USERS,
        HKEY_CURRENT_CONFIG
    }

    [Serializable]
    [DefaultProperty("Value")]
    public abstract class RegistryValue
    {
        string name;
        bool nameIsMacro;
        string type;
        /// <summary>
        /// Protected so that each subclass's Value property reads and writes the same raw text that
        /// the base class formats.
        /// </summary>
        protected string value;

        public RegistryValue(string name, bool nameIsMacro, string type, string value)
        {
            this.name = name;
            this.nameIsMacro = nameIsMacro;
            this.type = type;
            this.value = value;
        }


        [Description("The name of the registry entry.\r\nEscape non-printable and reserved (#,~,%) characters (# > #23).\r\nUse '~' for unicode characters ('%' > ~0025 (=#25)).")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [Description("Set to true to have macros in the name (%ProgramFilesDir%) auto-replaced at runtime.\r\nNote: special characters have to be escaped twice ('%' > #25 > #2325)\r\nDo not excape the '%' of the macro values!")]
        public bool NameIsMacro
        {
            get { return nameIsMacro; }
            set { nameIsMacro = value; }
        }

        /// <summary>
        /// Read-only after construction. The fixed subclasses get it from
        /// EnumParser.ToRegistryTypeName; the generic class keeps whatever string was passed in.
        /// </summary>
        [Description("The type of value.")]
        public string Type
        {
            get { return type; }
        }

        #region Get functions
        /// <summary>
        /// Shows an empty or null name as (default). ToRegLine uses Name directly, so an unnamed
        /// value is written with an empty quoted name.
        /// </summary>
        public string GetName()
        {
            return string.IsNullOrEmpty(name) ? @"(default)" : name;
        }

        public string GetValue()
        {
            return value;
        }

        /// <summary>
        /// Drops the REG_ prefix from the six known type names, compared in upper case, so
        /// reg_dword gives DWORD. Any other type comes back unchanged, and a null or empty type
        /// gives an empty string.
        /// </summary>
        public string GetTypeName()
        {
            if (string.IsNullOrEmpty(type))
                return "";
            switch (type.ToUpper())
            {
                case "REG_BINARY":
                    return "BINARY";
                case "REG_DWORD":
                    return "DWORD";
                case "REG_QWORD":
                    return "QWORD";
                case "REG_SZ":
                    return "SZ";
                case "REG_MULTI_SZ":
                    return "MULTI_SZ";
                case "REG_EXPAND_SZ":
                    return "EXPAND_SZ";
                default:
                    return type;
            }
        }

        /// <summary>
        /// Builds the quoted name, prefixed by $ when NameIsMacro is set, then an equals sign and
        /// FormatValue's text. Example: a generic value named Path, not a name macro, with type
        /// REG_SZ, the value-macro flag on and value abc, gives "Path"=REG_SZ:$:abc.
        /// </summary>
        public string ToRegLine()
        {
            string ret = string.Empty;
            ret += String.Format("\"{0}{1}\"=",
                                                  NameIsMacro ? "$" : "",
                                                                Name);

            ret += FormatValue();

            return ret;
        }

        /// <summary>
        /// The base form is Type:value with no macro field; the DWORD, QWORD and binary classes use
        /// it unchanged.
        /// </summary>
        protected virtual string FormatValue()
        {
            return string.Format("{0}:{1}",
                                Type,
                                value);
        }
        #endregion

        /// <summary>
        /// String, multi-string and expandable-string values keep the value-macro flag, while
        /// binary, DWORD and QWORD values drop it. A type that EnumParser does not recognise is
        /// kept verbatim in a RegistryValueGeneric, so its type text survives into ToRegLine.
        /// </summary>
        public static RegistryValue Create(string name, bool nameIsMacro, string type, string value, bool valueIsMacro)
        {
            switch (EnumParser.ParseRegistryType(type))
            {
                case RegistryType.String:
                    return new RegistryValueString(name, nameIsMacro, value, valueIsMacro);
                case RegistryType.StringMulti:
                    return new RegistryValueStringMulti(name, nameIsMacro, value, valueIsMacro);
                case RegistryType.StringExpandable:
                    return new RegistryValueStringExpandable(name, nameIsMacro, value, valueIsMacro);
                case RegistryType.Binary:
                    return new RegistryValueBinary(name, nameIsMacro, value);
                case RegistryType.DWord:
                    return new RegistryValueDWord(name, nameIsMacro, value);
                case RegistryType.QWord:
                    return new RegistryValueQWord(name, nameIsMacro, value);
                default:
                    return new RegistryValueGeneric(name, nameIsMacro, type, value, valueIsMacro);
            }
        }

        /// <summary>
        /// Starter values are in the escaped text form: zero bytes for DWORD (four) and QWORD
        /// (eight), an empty binary value, and New value for the string kinds. Unknown or any other
        /// type gives null, so callers must handle a null result.
        /// </summary>
        public static RegistryValue CreateDefault(string name, bool nameIsMacro, RegistryType type)
        {
            switch (type)
            {
                case RegistryType.String:
                    return new RegistryValueString(name, nameIsMacro, "New value", false);
                case RegistryType.Binary:
                    return new RegistryValueBinary(name, nameIsMacro, string.Empty);
                case RegistryType.StringMulti:
                    return new RegistryValueStringMulti(name, nameIsMacro, "New value#00", false);
                case RegistryType.StringExpandable:
                    return new RegistryValueStringExpandable(name, nameIsMacro, "New value", false);
                case RegistryType.DWord:
                    return new RegistryValueDWord(name, nameIsMacro, "#00#00#00#00");
                case RegistryType.QWord:
                    return new RegistryValueQWord(name, nameIsMacro, "#00#00#00#00#00#00#00#00");
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Fixes the type to the string registry type; otherwise it behaves exactly like
    /// RegistryValueGeneric.
    /// </summary>
    [Serializable]
    [DefaultProperty("Value")]
    public sealed class RegistryValueString : RegistryValueGeneric
    {
        public RegistryValueString(string name, bool nameIsMacro, string value, bool valueIsMacro)
            : base(name, nameIsMacro, EnumParser.ToRegistryTypeName(RegistryType.String), value, valueIsMacro)
        {
            isMacro = valueIsMacro;
        }
    }

    [Serializable]
    [DefaultProperty("Value")]
    public sealed class RegistryValueStringMulti : RegistryValueGeneric
    {
        public RegistryValueStringMulti(string name, bool nameIsMacro, string value, bool valueIsMacro)
            : base(name, nameIsMacro, EnumParser.ToRegistryTypeName(RegistryType.StringMulti), value, valueIsMacro)
        {
            isMacro = valueIsMacro;
        }
    }

    [Serializable]
    [DefaultProperty("Value")]
    public sealed class RegistryValueStringExpandable : RegistryValueGeneric
    {
        public RegistryValueStringExpandable(string name, bool nameIsMacro, string value, bool valueIsMacro)
            : base(name, nameIsMacro, EnumParser.ToRegistryTypeName(RegistryType.StringExpandable), value, valueIsMacro)
        {
            isMacro = valueIsMacro;
        }
    }

    [Serializable]
    [DefaultProperty("Value")]
    public class RegistryValueGeneric : RegistryValue
    {
        /// <summary>
        /// Value-macro flag; when it is set, FormatValue writes $ in the middle field.
        /// </summary>
        protected bool isMacro;


        public RegistryValueGeneric(string name, bool nameIsMacro, string type, string value, bool valueIsMacro) : base(name, nameIsMacro, type, value)
        {
            isMacro = valueIsMacro;
        }

        [Description("Set to true to have macros (%ProgramFilesDir%) auto-replaced at runtime.\r\nNote: special characters have to be escaped twice ('%' > #25 > #2325)\r\nDo not excape the '%' of the macro values!")]
        public bool ValueHasMacros
        {
            get { return isMacro; }
            set { isMacro = value; }
        }

        [Description("The value of the registry entry.\r\nEscape non-printable and reserved (#,~,%) characters (# > #23).\r\nUse '~' for unicode characters ('%' > ~0025 (=#25)).")]
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Writes three fields, Type:$:value or Type::value, with the middle one empty when the
        /// value has no macros.
        /// </summary>
        protected override string FormatValue()
        {
            return string.Format("{0}:{1}:{2}",
                                Type,
                                isMacro ? "$" : "",
                                value);
        }
    }

    /// <summary>
    /// Holds the 32-bit value as escaped byte text in the format its Description gives; the text is
    /// neither parsed nor checked here.
    /// </summary>
    [Serializable]
    [DefaultProperty("Value")]
    public sealed class RegistryValueDWord : RegistryValue
    {
        public RegistryValueDWord(string name, bool nameIsMacro, string value)
            : base(name, nameIsMacro, EnumParser.ToRegistryTypeName(RegistryType.DWord), value)
        {
        }

        [Description("DWord (32 bit) value (escaped format: #A3#A2#A1#A0 = 0xA0A1A2A3).")]
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }

    [Serializable]
    [DefaultProperty("Value")]
    public sealed class RegistryValueQWord : RegistryValue
    {
        public RegistryValueQWord(string name, bool nameIsMacro, string value)
            : base(name, nameIsMacro, EnumParser.ToRegistryTypeName(RegistryType.QWord), value)
        {
        }

        [Description("QWord (64 bit) value (escaped format: #A4#A3#A2#A1#A0 = 0x000000A0A1A2A3A4).")]
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }

    [Serializable]
    [DefaultProperty("Value")]
    public sealed class RegistryValueBinary : RegistryValue
    {
        public RegistryValueBinary(string name, bool nameIsMacro, string value)
            : base(name, nameIsMacro, EnumParser.ToRegistryTypeName(RegistryType.Binary), value)
        {
        }

        [Description("Binary value (escaped format: #00#11#22#33#44).")]
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
