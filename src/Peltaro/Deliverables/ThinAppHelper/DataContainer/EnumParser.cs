using System;

namespace Peltaro.Deliverables.ThinAppHelper.DataContainer
{
    /// <summary>
    /// Turns the texts and numbers stored in the settings and registry files into enum members and
    /// back.
    /// </summary>
    public static class EnumParser
    {
        /// <summary>
        /// A member name (ignoring case) or its number; null, empty or undefined gives the fallback.
        /// </summary>
        public static T ConvertStringToEnum<T>(string value, T fallback)
        {
            if (string.IsNullOrEmpty(value))
                return fallback;
            try
            {
                object parsed = Enum.Parse(typeof(T), value.Trim(), true);
                return Enum.IsDefined(typeof(T), parsed) ? (T)parsed : fallback;
            }
            catch (ArgumentException)
            {
                return fallback;
            }
        }

        /// <summary>
        /// A number the enum defines, else the fallback (ReadInt gives -1 for a missing key).
        /// </summary>
        public static T ConvertStringToEnum<T>(int value, T fallback)
        {
            return Enum.IsDefined(typeof(T), value) ? (T)Enum.ToObject(typeof(T), value) : fallback;
        }

        public static IsolationModes ConvertFrom(IsolationModesExt mode)
        {
            return ConvertStringToEnum(mode.ToString(), IsolationModes.WriteCopy);
        }

        public static IsolationModesExt ConvertFrom(IsolationModes mode)
        {
            return ConvertStringToEnum(mode.ToString(), IsolationModesExt.WriteCopy);
        }

        private static readonly string[] RegistryTypeNames = { "", "REG_SZ", "REG_MULTI_SZ", "REG_EXPAND_SZ", "REG_BINARY", "REG_DWORD", "REG_QWORD" };

        public static RegistryType ParseRegistryType(string value)
        {
            for (int i = 1; i < RegistryTypeNames.Length; i++)
            {
                if (string.Equals(RegistryTypeNames[i], value, StringComparison.OrdinalIgnoreCase))
                    return (RegistryType)i;
            }
            return RegistryType.Unknown;
        }

        public static string ToRegistryTypeName(RegistryType type)
        {
            return RegistryTypeNames[(int)type];
        }

        public static string GetHiveName(RegistryHiveType hive)
        {
            return hive == RegistryHiveType.UNDEFINED ? string.Empty : hive.ToString();
        }
    }
}
