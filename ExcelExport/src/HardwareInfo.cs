/*
 * Reads machine details: GetProductId opens the local-machine registry hive in the default view
 * and returns one value from a subkey, with both names taken from StringTable, while GetMac walks
 * the network adapters.
 */
using System.Security;
using System.Security.Permissions;
using System.Management;
using Microsoft.Win32;

namespace ExcelExport
{
    internal class HardwareInfo
    {
        public static bool IsRegistered()
        {
            return false;
        }

        public static string GetMac()
        {

            string lmac = string.Empty;
            System.Net.NetworkInformation.NetworkInterface[] intfs = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            
            foreach(System.Net.NetworkInformation.NetworkInterface intf in intfs) {
                // Each adapter shows two message boxes in turn, its description and then its
                // physical address as hex digits without separators.
                System.Windows.Forms.MessageBox.Show(intf.Description);
                System.Windows.Forms.MessageBox.Show("MAC = " + intf.GetPhysicalAddress().ToString());
            }

            return lmac;
        }

        public static string GetProductId()
        {
            RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
            RegistryKey versionKey = baseKey.OpenSubKey(StringTable.bak());
            return versionKey.GetValue(StringTable.bal()).ToString();
        }
    }
}
