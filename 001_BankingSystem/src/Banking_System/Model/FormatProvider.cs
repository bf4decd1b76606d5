using System.Collections.Generic;

namespace Banking_System.Model
{
    public static class FormatProvider
    {
        public static Dictionary<int, string> _currencyList = new Dictionary<int, string> { { 0, "ریال" }, { 1, "تومان" } };

        /// <summary>
        /// The price with thousands separators and the saved currency's name, e.g. "5,000 ریال".
        /// </summary>
        public static string PriceFormat(long price)
        {
            return price.ToString("#,0") + " " + _currencyList[Properties.Settings.Default.Currency];
        }
    }
}
