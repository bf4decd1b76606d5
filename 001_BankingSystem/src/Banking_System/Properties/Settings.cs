/*
 * Per-user settings with typed defaults; one shared instance is created once and wrapped by
 * Synchronized so access from different threads goes through one lock. Each property reads and
 * writes its value by key, so a key string must match its property name. The string in
 * DefaultSettingValue is converted to the property's type on first read, such as "Normal" to the
 * WindowState enum member.
 */
using System.Configuration;

namespace Banking_System.Properties
{
    /// <summary>
    /// User-scoped settings, saved per user by Save().
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Page size for lists: InstanceViewModel passes it as the row count of each page it loads.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("30")]
        public int generalLimit { get { return (int)this["generalLimit"]; } set { this["generalLimit"] = value; } }

        /// <summary>
        /// Index into FormatProvider's currency names, which has only keys 0 and 1; any other saved
        /// value makes PriceFormat throw KeyNotFoundException.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int Currency { get { return (int)this["Currency"]; } set { this["Currency"] = value; } }

        [UserScopedSetting, DefaultSettingValue("100000")]
        public long salarySalary { get { return (long)this["salarySalary"]; } set { this["salarySalary"] = value; } }

        [UserScopedSetting, DefaultSettingValue("5000000")]
        public long loanPrice { get { return (long)this["loanPrice"]; } set { this["loanPrice"] = value; } }

        [UserScopedSetting, DefaultSettingValue("12")]
        public int loanDuration { get { return (int)this["loanDuration"]; } set { this["loanDuration"] = value; } }

        [UserScopedSetting, DefaultSettingValue("5")]
        public double loanCommission { get { return (double)this["loanCommission"]; } set { this["loanCommission"] = value; } }

        [UserScopedSetting, DefaultSettingValue("20")]
        public int backupAmount { get { return (int)this["backupAmount"]; } set { this["backupAmount"] = value; } }

        [UserScopedSetting, DefaultSettingValue("Normal")]
        public System.Windows.WindowState WindowState { get { return (System.Windows.WindowState)this["WindowState"]; } set { this["WindowState"] = value; } }
    }
}
