/*
 * Reports the operating system, memory and CPU counts of the current machine. On Windows it uses
 * Win32 calls and WMI; elsewhere it parses /proc/meminfo and /proc/cpuinfo. The memory and CPU
 * methods write only the ref arguments they can fill and log failures instead of throwing, so
 * callers should preset defaults. GetOpertatingSystemName builds on GetOpertatingSystem, which
 * combines Environment.OSVersion with IsServer and GetSystemMetrics.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 本机信息：操作系统、内存、CPU
    /// </summary>
    public class SystemInfo
    {
        /// <summary>
        /// Divisor from bytes to GB: 8589934592 bytes gives 8.0.
        /// </summary>
        private const double BytesPerGB = 1024.0 * 1024.0 * 1024.0;

        /// <summary>
        /// The layout mirrors the native structure field by field. With CharSet.Unicode, the
        /// 128-character szCSDVersion is marshaled as wide characters to match the Unicode
        /// GetVersionEx. Reordering or retyping any field changes the size and offsets the API
        /// expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        /// <summary>
        /// The same rule applies: field order and types must match the native layout for
        /// GlobalMemoryStatusEx to fill it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MEMORYSTATUSEX
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);

        [DllImport("kernel32.dll")]
        private static extern bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX buffer);

        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int index);

        /// <summary>
        /// Index passed to GetSystemMetrics; a nonzero result marks Server 2003 R2 in
        /// GetOpertatingSystem.
        /// </summary>
        private const int SM_SERVERR2 = 89;
        /// <summary>
        /// The wProductType value for client editions; IsServer treats any other value as a server.
        /// </summary>
        private const byte VER_NT_WORKSTATION = 1;

        private static bool IsWindows
        {
            // Win32Windows is included, so GetMemoryInfo and GetCpuInfo take the Win32 path on
            // those systems too.
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT || Environment.OSVersion.Platform == PlatformID.Win32Windows; }
        }

        /// <summary>
        /// 操作系统；非Windows系统为Unknown
        /// </summary>
        public OperateSystemInfoEnum GetOpertatingSystem()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32Windows)
            {
                return OperateSystemInfoEnum.Windows98;
            }
            if (os.Platform != PlatformID.Win32NT)
            {
                return OperateSystemInfoEnum.Unknown;
            }
            int major = os.Version.Major;
            int minor = os.Version.Minor;
            // Queried once for every NT version, though only the 5.2, 6.0 and 6.1 branches use it.
            bool isServer = IsServer();
            if (major == 5 && minor == 0)
            {
                return OperateSystemInfoEnum.Windows2000;
            }
            if (major == 5 && minor == 1)
            {
                return OperateSystemInfoEnum.WindowsXP;
            }
            if (major == 5 && minor == 2)
            {
                // A 5.2 client edition is reported as Windows XP; only server editions become 2003
                // or 2003 R2.
                if (!isServer)
                {
                    return OperateSystemInfoEnum.WindowsXP;
                }
                return GetSystemMetrics(SM_SERVERR2) != 0 ? OperateSystemInfoEnum.Windows2003R2 : OperateSystemInfoEnum.Windows2003;
            }
            if (major == 6 && minor == 0)
            {
                return isServer ? OperateSystemInfoEnum.Windows2008 : OperateSystemInfoEnum.WindowsVista;
            }
            if (major == 6 && minor == 1)
            {
                if (isServer)
                {
                    return OperateSystemInfoEnum.Windows2008R2;
                }
                // Windows 7 client editions are split by whether the OS is 64-bit.
                return Environment.Is64BitOperatingSystem ? OperateSystemInfoEnum.Windows7 : OperateSystemInfoEnum.Windows7_x86;
            }
            // Every later version is reported as Windows8: both 6.3 and 10.0 land here.
            if (major > 6 || (major == 6 && minor >= 2))
            {
                return OperateSystemInfoEnum.Windows8;
            }
            return OperateSystemInfoEnum.Unknown;
        }

        /// <summary>
        /// 操作系统的名称（非Windows系统为系统的版本文字），带位数
        /// </summary>
        public string GetOpertatingSystemName()
        {
            string name;
            switch (GetOpertatingSystem())
            {
                case OperateSystemInfoEnum.Windows98: name = "Windows 98"; break;
                case OperateSystemInfoEnum.Windows2000: name = "Windows 2000"; break;
                case OperateSystemInfoEnum.WindowsXP: name = "Windows XP"; break;
                case OperateSystemInfoEnum.Windows2003: name = "Windows Server 2003"; break;
                case OperateSystemInfoEnum.Windows2003R2: name = "Windows Server 2003 R2"; break;
                case OperateSystemInfoEnum.WindowsVista: name = "Windows Vista"; break;
                case OperateSystemInfoEnum.Windows2008: name = "Windows Server 2008"; break;
                case OperateSystemInfoEnum.Windows2008R2: name = "Windows Server 2008 R2"; break;
                case OperateSystemInfoEnum.Windows7:
                case OperateSystemInfoEnum.Windows7_x86: name = "Windows 7"; break;
                case OperateSystemInfoEnum.Windows8: name = "Windows 8"; break;
                // Other systems get the runtime's own version string.
                default: name = Environment.OSVersion.VersionString; break;
            }
            // The suffix follows the OS, not the process: a 32-bit program on 64-bit Windows still
            // gets " 64位".
            return name + (Environment.Is64BitOperatingSystem ? " 64位" : " 32位");
        }

        /// <summary>
        /// 内存信息（单位G）
        /// </summary>
        /// <param name="totalPhysicalMemory">物理内存总计</param>
        /// <param name="totalVirtualMemory">虚拟内存总计</param>
        /// <param name="availableMemory">可用物理内存</param>
        /// <param name="availableVirtualMemory">可用虚拟内存</param>
        public void GetMemoryInfo(ref double totalPhysicalMemory, ref double totalVirtualMemory, ref double availableMemory, ref double availableVirtualMemory)
        {
            try
            {
                if (IsWindows)
                {
                    MEMORYSTATUSEX status = new MEMORYSTATUSEX();
                    // dwLength must hold the structure size before the call, or
                    // GlobalMemoryStatusEx fails.
                    status.dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX));
                    // If the call fails, all four values keep whatever the caller passed in.
                    if (GlobalMemoryStatusEx(ref status))
                    {
                        totalPhysicalMemory = status.ullTotalPhys / BytesPerGB;
                        availableMemory = status.ullAvailPhys / BytesPerGB;
                        totalVirtualMemory = status.ullTotalVirtual / BytesPerGB;
                        availableVirtualMemory = status.ullAvailVirtual / BytesPerGB;
                    }
                    // Returning here skips the /proc path even when the call failed.
                    return;
                }
                // 其他系统读/proc/meminfo（kB）：虚拟内存按物理内存加交换区
                Dictionary<string, double> memInfo = new Dictionary<string, double>();
                foreach (string line in File.ReadAllLines("/proc/meminfo"))
                {
                    // A line like "MemTotal:       16384000 kB" splits into "MemTotal", "16384000"
                    // and "kB"; the number is in kB.
                    string[] parts = line.Split(new char[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length >= 2)
                    {
                        // kB times 1024 gives bytes, so 16384000 kB becomes 15.625 GB.
                        memInfo[parts[0]] = DataConvert.ToDouble(parts[1]) * 1024 / BytesPerGB;
                    }
                }
                double memTotal = GetValue(memInfo, "MemTotal");
                // MemAvailable is preferred; older kernels without it fall back to MemFree.
                double memAvailable = memInfo.ContainsKey("MemAvailable") ? memInfo["MemAvailable"] : GetValue(memInfo, "MemFree");
                totalPhysicalMemory = memTotal;
                availableMemory = memAvailable;
                // Missing entries count as 0 through GetValue, so without swap the virtual totals
                // equal the physical ones.
                totalVirtualMemory = memTotal + GetValue(memInfo, "SwapTotal");
                availableVirtualMemory = memAvailable + GetValue(memInfo, "SwapFree");
            }
            catch (Exception ex)
            {
                // A system without /proc/meminfo ends up here, with the ref values left as passed.
                Log.WriteLog("读取内存信息失败", ex);
            }
        }

        /// <summary>
        /// CPU信息
        /// </summary>
        /// <param name="cpuCoreCount">核心总数</param>
        /// <param name="cpuCount">CPU（物理处理器）个数</param>
        /// <param name="processorCount">逻辑处理器总数</param>
        public void GetCpuInfo(ref int cpuCoreCount, ref int cpuCount, ref int processorCount)
        {
            // Set before the try, so it is filled even when the rest fails.
            processorCount = Environment.ProcessorCount;
            try
            {
                if (IsWindows)
                {
                    int cores = 0;
                    int cpus = 0;
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select NumberOfCores from Win32_Processor"))
                    {
                        // Each Win32_Processor instance counts as one CPU, and its NumberOfCores
                        // is added to the total.
                        foreach (ManagementBaseObject item in searcher.Get())
                        {
                            cpus++;
                            cores += DataConvert.ToInt(item["NumberOfCores"]);
                        }
                    }
                    // Assigned only after the whole query, so a WMI failure leaves both values as
                    // passed.
                    cpuCount = cpus;
                    cpuCoreCount = cores;
                    return;
                }
                // 其他系统读/proc/cpuinfo：不同的physical id为CPU，每个CPU的cpu cores相加为核心数
                Dictionary<string, int> coresOfCpu = new Dictionary<string, int>();
                string physicalId = null;
                foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
                {
                    int index = line.IndexOf(':');
                    if (index < 0)
                    {
                        continue;
                    }
                    string name = line.Substring(0, index).Trim();
                    string value = line.Substring(index + 1).Trim();
                    // Lines split at the first colon, so "physical id\t: 0" gives name "physical
                    // id" and value "0". The latest physical id names the CPU for the cpu cores
                    // line that follows it.
                    if (name == "physical id")
                    {
                        physicalId = value;
                    }
                    else if (name == "cpu cores" && physicalId != null)
                    {
                        // Every logical processor repeats the same pair, so assigning rather than
                        // adding counts each physical CPU once. Two CPUs of 8 cores with 32
                        // logical entries give cpuCount 2 and cpuCoreCount 16.
                        coresOfCpu[physicalId] = DataConvert.ToInt(value);
                    }
                }
                if (coresOfCpu.Count > 0)
                {
                    cpuCount = coresOfCpu.Count;
                    cpuCoreCount = 0;
                    foreach (int cores in coresOfCpu.Values)
                    {
                        cpuCoreCount += cores;
                    }
                }
                else
                {
                    // 没有physical id（如ARM）：按一个CPU，每个逻辑处理器一个核心
                    cpuCount = 1;
                    cpuCoreCount = processorCount;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("读取CPU信息失败", ex);
            }
        }

        private static bool IsServer()
        {
            OSVERSIONINFOEX info = new OSVERSIONINFOEX();
            info.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
            // A failed GetVersionEx call counts as not a server.
            return GetVersionEx(ref info) && info.wProductType != VER_NT_WORKSTATION;
        }

        private static double GetValue(Dictionary<string, double> values, string name)
        {
            double value;
            // Missing names read as 0.
            return values.TryGetValue(name, out value) ? value : 0;
        }
    }
}
