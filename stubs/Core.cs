// Stand-in for NinjaTrader 8, the host program: only the members that src/ calls, so the
// scripts build outside NinjaTrader. Inside NinjaTrader the platform's own types are used.
using System;

namespace NinjaTrader.Core
{
    public static class Globals
    {
        /// <summary>
        /// The earliest date the platform knows; scripts use it to mark a time not yet set.
        /// </summary>
        public static readonly DateTime MinDate = new DateTime(1800, 1, 1);
    }
}

namespace NinjaTrader.Cbi
{
    /// <summary>
    /// Stand-in for the vendor-licence server: it has no licence on record and always refuses.
    /// </summary>
    public static class VendorLicenseServer
    {
        public static bool IsLicensed(string vendor, string product)
        {
            return false;
        }
    }
}
