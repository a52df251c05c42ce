/*
 * Works out one MAC address string for this machine by trying five Windows mechanisms in a fixed
 * order and collecting their distinct non-empty results. GetMacAddress hands that list to
 * GetPhysicalMac, which picks the first entry not starting with "00:". The choice is cached in a
 * static field, so later calls return without probing again. Each probe catches its own exceptions
 * and yields an empty string, so one failing mechanism does not stop the rest.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections;
using System.Net;
using System.Net.NetworkInformation;
using System.Management;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient
{
    /// <summary>
    /// Every member is static, and the only shared state is the cached address in _mac.
    /// </summary>
    public class MacGetter
    {
        /// <summary>
        /// SendARP fills MacAddr with the hardware address packed into an integer; the code below
        /// reads its lowest byte as the first octet.
        /// </summary>
        [DllImport("Iphlpapi.dll", EntryPoint = "SendARP")]
        private extern static int SendARP(Int32 DestIP, Int32 SrcIP, ref Int64 MacAddr, ref Int32 PhyAddrLen);
        /*调用系统函数初始化结构体*/
        [DllImport("Iphlpapi.dll", EntryPoint = "GetAdaptersAddresses")]
        public extern static UInt32 GetAdaptersAddresses(

        UInt32 Family, UInt32 flags, IntPtr Reserved, IntPtr PAdaptersAddresses, ref UInt32 pOutBufLen

        );

        /// <summary>
        /// 从获得的Mac列表中查找可用的Mac地址
        /// </summary>
        /// <param name="macList"></param>
        /// <returns></returns>
        private static string GetPhysicalMac(List<string> macList)
        {
            // A null or empty list gives an empty string, and an empty cache means the next
            // GetMacAddress call probes again.
            if (macList == null || macList.Count <= 0)
            {
                return string.Empty;
            }
            // This is kept as the fallback, so a machine whose addresses all start with "00:"
            // still gets a value.
            string fmac = macList[0];

            IList<string> realMacList = new List<string>();
            string str = string.Empty;
            //过滤MAC是00000的
            for (int i = 0; i < macList.Count; i++)
            {
                str = macList[i];
                // For example, ["00:11:22:33:44:55", "AA:BB:CC:DD:EE:FF"] yields
                // "AA:BB:CC:DD:EE:FF", while the first entry alone would be returned through the
                // fallback.
                if (!string.IsNullOrEmpty(str) && !str.StartsWith("00:"))
                {
                    realMacList.Add(str);
                }
            }
            if (realMacList.Count > 0)
            {
                return realMacList[0];
            }
            return fmac;
        }

        /// <summary>
        /// This is the process-wide cache of the chosen address; an empty value means no usable
        /// address has been found yet.
        /// </summary>
        private static String _mac = string.Empty;

        /// <summary>
        /// 获取本机MAC地址
        /// </summary>
        /// <returns></returns>
        public static String GetMacAddress()
        {
            // On a cache hit, no probing is done.
            if (!string.IsNullOrEmpty(_mac))
            {
                return _mac;
            }
            //获取本机MAC地址
            List<string> macList = new List<string>();
            string mac = string.Empty;
            // Candidates are appended in this order and duplicates are skipped, so GetPhysicalMac
            // prefers earlier mechanisms when several qualify.
            try
            {
                mac = GetMacAddressByAdapter();
                // The first four probes reject this exact literal address, compared
                // case-insensitively.
                if (!string.IsNullOrEmpty(mac) && (!mac.Equals("00:53:45:00:00:00", StringComparison.OrdinalIgnoreCase)) && (!macList.Contains(mac)))
                {
                    macList.Add(mac);
                }

                mac = GetMacAddressByNetBios();
                if (!string.IsNullOrEmpty(mac) && (!mac.Equals("00:53:45:00:00:00", StringComparison.OrdinalIgnoreCase)) && (!macList.Contains(mac)))
                {
                    macList.Add(mac);
                }

                mac = GetMacAddressBySendARP();
                if (!string.IsNullOrEmpty(mac) && (!mac.Equals("00:53:45:00:00:00", StringComparison.OrdinalIgnoreCase)) && (!macList.Contains(mac)))
                {
                    macList.Add(mac);
                }

                mac = GetMacAddressByDos();
                if (!string.IsNullOrEmpty(mac) && (!mac.Equals("00:53:45:00:00:00", StringComparison.OrdinalIgnoreCase)) && (!macList.Contains(mac)))
                {
                    macList.Add(mac);
                }

                //这个得到的MAC地址，往往是虚拟网卡的MAC地址，所以放到最后判断  
                mac = GetMacAddressByWMI();
                // The WMI result is checked only for emptiness and duplicates, not against the
                // literal rejected above.
                if (!string.IsNullOrEmpty(mac) && !macList.Contains(mac))
                {
                    macList.Add(mac);
                }

                // The result is stored even when it is empty, which leaves the cache unset for the
                // next call.
                _mac = GetPhysicalMac(macList);
                return _mac;
            }
            catch (Exception ex)
            {
                // Only exceptions outside the probes' own handlers reach this point; the method
                // logs them and returns the current cache, which is normally empty.
                Log.WriteLog(ex);
                return _mac;
            }
        }

        //WMI方式获取本机MAC地址  
        private static String GetMacAddressByWMI()
        {
            String result = "";
            try
            {
                // Enumerates adapter configurations and takes MacAddress from the first one whose
                // IPEnabled reads "true"; WMI already formats it with colons.
                ManagementObjectSearcher query = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection queryCollection = query.Get();
                foreach (ManagementObject mo in queryCollection)
                {
                    // A null IPEnabled value throws here, and the catch then returns the empty
                    // result.
                    if (mo["IPEnabled"].ToString().ToLower() == "true")
                    {
                        result = mo["MacAddress"].ToString();
                        break;
                    }
                }
                return result;
            }
            catch { return result; }
        }

        /// <summary>
        /// 用ARP获取MAC地址,不能跨路由，获取到第一个网卡上的mac地址
        /// </summary>
        /// <returns></returns>
        private static String GetMacAddressBySendARP()
        {
            StringBuilder macAddress = new StringBuilder();
            try
            {
                // Uses the first address the resolver lists for the host name; if the list is
                // empty, the indexing throws and the method returns "".
                IPHostEntry hostEntry = Dns.GetHostByName(Dns.GetHostName());
                IPAddress[] addr = hostEntry.AddressList;
                // IPAddress.Address gives the IPv4 address as a 32-bit value and throws for an
                // IPv6 entry, which also ends in "".
                int ip = (int)addr[0].Address;
                Int64 macInfo = new Int64();
                Int32 len = 6;
                // If the call fails, macInfo stays 0 and the result is "00:00:00:00:00:00", which
                // GetPhysicalMac later passes over because of its "00:" prefix.
                SendARP(ip, 0, ref macInfo, ref len);
                // Produces twelve zero-padded hex digits, with the first octet in the last two
                // digits.
                string macAddrTemp = Convert.ToString(macInfo, 16).PadLeft(12, '0').ToUpper();
                int position = 12;

                // Reads pairs from the right end. For example, the value 0x554433221100 gives
                // "554433221100", which becomes "00:11:22:33:44:55".
                for (int i = 0; i < 6; ++i)
                {
                    if (i == 5) macAddress.Append(macAddrTemp.Substring(position - 2, 2));
                    else macAddress.Append(macAddrTemp.Substring(position - 2, 2) + ":");
                    position -= 2;
                }
                return macAddress.ToString();
            }
            catch { return ""; }
        }

        //通过GetAdaptersAddresses获取本机MAC地址
        private static String GetMacAddressByAdapter()
        {
            string res = "";

            IList<string> macIset = new List<string>();
            try
            {
                IntPtr buffer;
                buffer = default(System.IntPtr);        //初始化buffer  
                uint outBufLen, rt;

                // Starts with 100 bytes; if that is too small, the call writes the size it needs
                // into outBufLen.
                outBufLen = 100;                        //分配100个字节的内存  

                buffer = Marshal.AllocHGlobal(100);

                rt = GetAdaptersAddresses(0, 0, (IntPtr)0, buffer, ref outBufLen);    //调用系统函数初始化结构体  

                // Only one retry is made. Any other non-zero code leaves rt non-zero, so the list
                // walk below is skipped.
                if (rt == 111)          //缓冲区不足时，则重新分配需要的内存字节数  
                {
                    Marshal.FreeHGlobal(buffer);
                    buffer = Marshal.AllocHGlobal((Int32)outBufLen);

                    rt = GetAdaptersAddresses(0, 0, (IntPtr)0, buffer, ref outBufLen);    //调用系统函数初始化结构体  
                }

                var MyStruct = new IP_Adapter_Addresses();

                // Walks the adapter linked list only when rt is 0, following each node's Next
                // until it is null.
                for (var pTemp = rt == 0 ? buffer : (IntPtr)0; pTemp != (IntPtr)0; pTemp = MyStruct.Next)
                {
                    Marshal.PtrToStructure(pTemp, MyStruct);  //把这个非托管的块程序拷贝到.Net的程序中来  


                    string sTempAdapterName = Marshal.PtrToStringAnsi(MyStruct.AdapterName);
                    string sTempFriendlyName = Marshal.PtrToStringAuto(MyStruct.FriendlyName);
                    string sTempDescriptionName = Marshal.PtrToStringAuto(MyStruct.Description);

                    string sTempMacAddress = string.Empty;

                    // Formats the first six bytes as upper-case hex pairs joined by colons, so
                    // bytes 00 1A 2B 3C 4D 5E give "00:1A:2B:3C:4D:5E".
                    for (int i = 0; i < 6; ++i)
                    {
                        sTempMacAddress += String.Format("{0:X2}", MyStruct.PhysicalAddress[i]);

                        if (i < 5) sTempMacAddress += ":";
                    }

                    Microsoft.Win32.RegistryKey ObjRegistry, ObjSystemRegistry;

                    ObjRegistry = Microsoft.Win32.Registry.LocalMachine;

                    // Adapters with no key under this TCP/IP interfaces path are skipped.
                    ObjRegistry = ObjRegistry.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces");  //打开注册表表中到DHCP和IP地址的路径  

                    ObjSystemRegistry = ObjRegistry.OpenSubKey(sTempAdapterName);        //检测当前网卡的内容  

                    if (ObjSystemRegistry != null)
                    {
                        res = sTempMacAddress;

                        // Adapters whose friendly name contains "本地" or whose description contains
                        // "PCI" go to the front; the others keep discovery order.
                        if ((!string.IsNullOrEmpty(sTempFriendlyName) && sTempFriendlyName.IndexOf("本地") >= 0)
                            || (!string.IsNullOrEmpty(sTempDescriptionName) && sTempDescriptionName.IndexOf("PCI") >= 0))
                        {
                            macIset.Insert(0, res);
                        }
                        else
                        {
                            macIset.Add(res);
                        }
                    }
                }
            }
            catch { }

            // The first entry wins. If nothing qualified, or an exception came before any entry
            // was added, the result is empty.
            if (macIset.Count > 0)
            {
                res = macIset[0];
            }
            else
            {
                res = string.Empty;
            }

            return res;
        }

        //获得NetBios上的MAC地址
        private static String GetMacAddressByNetBios()
        {
            string res = "";
            string temp;

            NCB Ncb;
            LANA_ENUM lenum;

            int structsize;

            ASTAT adapter;
            try
            {
                char uRetCode;

                temp = "";

                Ncb = new NCB();

                // The first command enumerates LAN adapter numbers into a LANA_ENUM buffer, which
                // is copied out and freed before it is checked.
                Ncb.ncb_command = (byte)NCBCONST.NCBENUM;
                structsize = Marshal.SizeOf(typeof(LANA_ENUM));
                Ncb.ncb_buffer = Marshal.AllocHGlobal(structsize);
                Ncb.ncb_length = (ushort)structsize;

                uRetCode = Win32API.Netbios(ref Ncb);

                lenum = (LANA_ENUM)Marshal.PtrToStructure(Ncb.ncb_buffer, typeof(LANA_ENUM));

                Marshal.FreeHGlobal(Ncb.ncb_buffer);

                if (uRetCode != (char)NCBCONST.NRC_GOODRET)
                {
                    return "";
                }

                // For each adapter number, the loop resets the adapter and then asks for its
                // status.
                for (int i = 0; i < lenum.length; i++)
                {
                    Ncb.ncb_command = (byte)NCBCONST.NCBRESET;
                    Ncb.ncb_lana_num = lenum.lana[i];

                    uRetCode = Win32API.Netbios(ref Ncb);

                    if (uRetCode != (char)NCBCONST.NRC_GOODRET)
                    {
                        // A failed reset ends the whole method with "", dropping any address
                        // already read from earlier adapters.
                        return "";
                    }

                    Ncb.ncb_command = (byte)NCBCONST.NCBASTAT;		/* NCB ADAPTER STATUS	*/

                    Ncb.ncb_lana_num = lenum.lana[i];

                    Ncb.ncb_callname[0] = 0x2A;			/* "*",				*/

                    // The buffer holds the status header plus NUM_NAMEBUF name entries.
                    structsize = Marshal.SizeOf(typeof(ADAPTER_STATUS)) + Marshal.SizeOf(typeof(NAME_BUFFER)) * (int)NCBCONST.NUM_NAMEBUF;
                    Ncb.ncb_buffer = Marshal.AllocHGlobal(structsize);
                    Ncb.ncb_length = (ushort)structsize;

                    uRetCode = Win32API.Netbios(ref Ncb);

                    adapter.adapt = (ADAPTER_STATUS)Marshal.PtrToStructure(Ncb.ncb_buffer, typeof(ADAPTER_STATUS));

                    Marshal.FreeHGlobal(Ncb.ncb_buffer);

                    if (uRetCode == (char)NCBCONST.NRC_GOODRET)
                    {
                        if (i > 0)
                        {
                            temp += ":";
                        }
                        // Each adapter that answers replaces temp, so the last one wins. {0,2:X}
                        // pads to width 2 with a space (0x0A becomes " A"), and the Replace below
                        // turns that into "0A".
                        temp = string.Format("{0,2:X}:{1,2:X}:{2,2:X}:{3,2:X}:{4,2:X}:{5,2:X}",

                        adapter.adapt.adapter_address[0],
                        adapter.adapt.adapter_address[1],
                        adapter.adapt.adapter_address[2],
                        adapter.adapt.adapter_address[3],
                        adapter.adapt.adapter_address[4],
                        adapter.adapt.adapter_address[5]);
                    }
                }
                res = temp.Replace(' ', '0');
            }
            catch { }
            return res;
        }

        //通过Dos命令的方法获取本机MAC地址
        private static String GetMacAddressByDos()
        {
            String result = "";
            System.Diagnostics.Process p = null;
            System.IO.StreamReader sReader = null;
            try
            {
                // Runs ipconfig /all without a window and reads its standard output line by line.
                System.Diagnostics.ProcessStartInfo pStartInfo = new System.Diagnostics.ProcessStartInfo("cmd.exe");
                pStartInfo.FileName = "ipconfig";
                pStartInfo.Arguments = "/all";
                pStartInfo.CreateNoWindow = true;
                pStartInfo.RedirectStandardInput = true;
                pStartInfo.RedirectStandardOutput = true;
                pStartInfo.UseShellExecute = false;

                p = System.Diagnostics.Process.Start(pStartInfo);
                sReader = p.StandardOutput;
                string sLine = sReader.ReadLine();
                while (!sReader.EndOfStream)
                {
                    // Matches an English or Chinese label, takes the text two characters after the
                    // first colon, and swaps dashes for colons, so "Physical Address. . . :
                    // 00-1A-2B-3C-4D-5E" gives "00:1A:2B:3C:4D:5E". Only the first match is used.
                    if (sLine.ToLower().IndexOf("physical address") > 0 || sLine.ToLower().IndexOf("物理地址") > 0)
                    {
                        int index = sLine.IndexOf(":");
                        index += 2;

                        result = sLine.Substring(index);

                        result = result.Replace('-', ':');

                        break;
                    }
                    sLine = sReader.ReadLine();
                }
            }
            catch
            {
            }
            finally
            {
                if (sReader != null)
                {
                    sReader.Close();
                    sReader.Dispose();
                    sReader = null;
                }
                if (p != null)
                {
                    // Waits for ipconfig to finish before the process handle is released.
                    p.WaitForExit();
                    p.Close();
                    p.Dispose();
                    p = null;
                }
            }
            return result;
        }

        //通过NetworkInformation命名空间取得本机MAC地址  
        private static String GetMacAddressByNetworkInformation()
        {
            String macAddress = "";
            try
            {
                // Takes the first interface with a non-empty physical address;
                // PhysicalAddress.ToString returns twelve hex digits with no separators.
                System.Net.NetworkInformation.NetworkInterface[] nis = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
                foreach (System.Net.NetworkInformation.NetworkInterface ni in nis)
                {
                    if (!ni.GetPhysicalAddress().ToString().Equals(""))
                    {
                        macAddress = ni.GetPhysicalAddress().ToString();

                        for (int i = 1; i < 6; i++)
                        {
                            // Inserts colons at offsets 2, 5, 8, 11 and 14, so "001A2B3C4D5E"
                            // becomes "00:1A:2B:3C:4D:5E".
                            macAddress = macAddress.Insert(3 * i - 1, ":");
                        }
                        break;
                    }
                }
                return macAddress;
            }
            catch { return macAddress; }
        }
    }
}
