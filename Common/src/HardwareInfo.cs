/*
 * Reads hardware identifiers through Windows Management Instrumentation: the processor ID, a
 * physical media serial number, the base board serial number and network adapter MAC addresses.
 * Each static method runs on its own, with no shared state and no required call order. The
 * processor, media and board readers keep only the first instance their WQL query returns. The two
 * MAC readers join every non-null address. Any failure, including a missing or null property, is
 * rethrown as a plain Exception whose message names the method.
 */
using System;
using System.Linq;
using System.Text;
using System.Management;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace Common
{
    public class HardwareInfo
    {
        /// <summary>
        /// 获取CPU信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCpuInfo()
        {
            try
            {
                StringBuilder cpuInfo = new StringBuilder();
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_Processor");
                // Only the first processor instance is read, so on a multi-socket machine the
                // others are ignored; an empty result set yields an empty string.
                foreach (ManagementObject mo in searcher.Get())
                {
                    // A null ProcessorId makes ToString throw, which the catch below turns into
                    // the generic error.
                    cpuInfo.Append(mo.Properties["ProcessorId"].Value.ToString().Trim());
                    break;
                }
                return cpuInfo.ToString().Trim();
            }
            catch (Exception)
            {
                // The new exception has no inner exception, so callers see only this message and
                // not the WMI cause.
                throw new Exception("HardwareInfo GetCpuInfo() Err");
            }
        }

        /// <summary>
        /// 硬盘ID
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHDInfo()
        {
            try
            {
                StringBuilder HDInfo = new StringBuilder();
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_PhysicalMedia");
                // As with the processor, only the first physical media instance counts, and which
                // device comes first is left to WMI ordering.
                foreach (ManagementObject mo in searcher.Get())
                {
                    HDInfo.Append(mo.Properties["SerialNumber"].Value.ToString().Trim());
                    break;
                }
                return HDInfo.ToString().Trim();
            }
            catch (Exception)
            {
                throw new Exception("HardwareInfo GetHDInfo() Err");
            }
        }

        /// <summary>
        /// 获取Mac地址
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMacInfo()
        {
            try
            {
                StringBuilder MacInfo = new StringBuilder();
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                // Every adapter configuration is visited, and addresses are appended with no
                // separator, so two adapters give one 34-character string of two 17-character
                // addresses back to back.
                foreach (ManagementObject mo in moc)
                {
                    if (mo["MacAddress"] != null)
                        MacInfo.Append(mo["MacAddress"].ToString().Trim());
                    // Each instance is disposed after it is read, whether or not it had a MAC
                    // address.
                    mo.Dispose();
                }
                return MacInfo.ToString();
            }
            catch (Exception)
            {
                throw new Exception("HardwareInfo GetMacInfo() Err");
            }
        }

        /// <summary>
        /// 获取Mac配置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMacInfoConfiguration()
        {
            try
            {
                StringBuilder MacInfo = new StringBuilder();
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    if (mo["MacAddress"] != null)
                        MacInfo.Append(mo["MacAddress"].ToString().Trim());
                    mo.Dispose();
                }
                return MacInfo.ToString();
            }
            catch (Exception)
            {
                throw new Exception("HardwareInfo GetMacInfo() Err");
            }
        }

        /// <summary>
        /// 主板
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMainBoardInfo()
        {
            try
            {
                StringBuilder MainBoardInfo = new StringBuilder();
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_BaseBoard");
                foreach (ManagementObject mo in searcher.Get())
                {
                    // Unlike the processor and media readers, this value is not trimmed before
                    // appending; the final Trim covers the single value kept.
                    MainBoardInfo.Append(mo.Properties["SerialNumber"].Value.ToString());
                    break;
                }
                return MainBoardInfo.ToString().Trim();
            }
            catch (Exception)
            {

                throw new Exception("HardwareInfo GetMainBoardInfo() Err");
            }

        }
    }
}
