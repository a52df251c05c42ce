using System;
using System.Runtime.InteropServices;
namespace Renrafen.ApiClient
{
    /// <summary>
    /// 定义一个结构体来与非托管块进行交互
    /// </summary>
    [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct IP_Adapter_Addresses/*定义结构体*/
    {
        /// <summary>
        /// Field order and sizes must match the native adapter record, since PtrToStructure copies
        /// it field by field; a change here shifts Next and the name pointers.
        /// </summary>
        public UInt32 Length;
        public UInt32 IfIndex;
        public IntPtr Next;
        public IntPtr AdapterName;
        public IntPtr FirstUnicastAddress;
        public IntPtr FirstAnycastAddress;
        public IntPtr FirstMulticastAddress;
        public IntPtr FirstDnsServerAddress;
        public IntPtr DnsSuffix;
        public IntPtr Description;
        public IntPtr FriendlyName;
        /// <summary>
        /// Eight bytes are reserved, but callers read only the first six.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 8)]
        public Byte[] PhysicalAddress;
        public UInt32 PhysicalAddressLength;
        public UInt32 Flags;
        public UInt32 Mtu;
        public UInt32 IfType;

    }
    /// <summary>
    /// 网卡物理地址  
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct MIB_IFROW
    {
        /// <summary>
        /// Field order and fixed sizes must match the native interface row exactly for marshalling
        /// to work.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string wszName;
        public uint dwIndex;
        public uint dwType;
        public uint dwMtu;
        public uint dwSpeed;
        public uint dwPhysAddrLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] bPhysAddr;
        public uint dwAdminStatus;
        public uint dwOperStatus;
        public uint dwLastChange;
        public uint dwInOctets;
        public uint dwInUcastPkts;
        public uint dwInNUcastPkts;
        public uint dwInDiscards;
        public uint dwInErrors;
        public uint dwInUnknownProtos;
        public uint dwOutOctets;
        public uint dwOutUcastPkts;
        public uint dwOutNUcastPkts;
        public uint dwOutDiscards;
        public uint dwOutErrors;
        public uint dwOutQLen;
        public uint dwDescrLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] bDescr;
    }

    /// <summary>
    /// Only adapter_address is read by the NetBIOS lookup; the other fields are there to keep the
    /// native layout and size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ADAPTER_STATUS
    {
        //适配器的硬件地址 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] adapter_address; /* LAN adapter unique address */
        public byte rev_major;    /* Adapter's major revision number */
        public byte reserved0;    /* Reserved for future use */
        public byte adapter_type; /* Type of the adapter */
        public byte rev_minor;    /* Adapter's minor revision number */

        //=== This structure gets a copy for each adapter found by ===
        //=== ResetAdapter.  This is the offset into the SRB       ===
        public short duration;   /* Duration of load, * 100 ms */
        public short frmr_recv;  /* Number of FRMRs received */
        public short frmr_xmit;  /* Number of FRMRs sent */

        //=== Frame receive errors: these four values are the SUM of all ===

        public short iframe_err_recv;	/* I-frame receive errors */
        public short xmit_aborts;   	/* Transmit aborts */
        public int xmit_success;   	/* Successful transmissions */
        public int recv_success;   	/* Successful receives */
        public short iframe_xmit_err;	/* I-frame transmit errors */

        public short recv_buff_unavail;	/* No receive buffer available */

        public short t1_timeouts;	/* Transmit timer timeouts */
        public short ti_timeouts;	/* Inter-poll timer timeouts */
        public int reserved1;		/* Reserved for future use */
        public short free_ncbs;		/* Number of free NCBs,which can be used by n-applications*/
        public short max_dgram_size;	/* Maximum datagram size. */
        public short max_cfg_ses;	/* Maximum configured sessions per LANA */
        public short max_cfg_ncbs;	/* Maximum configured NCBs */
        public short max_ncbs;	/* Maximum NCBs, which can submit the adapter*/
        public short xmit_buf_unavail;	/* Transmit buffer unavailable */
        public short max_sess_pkt_size;	/* Maximum TCP, IPX each session state/6times report */
        public short pkt_rcv_holes;	/* Number of receive holes of packet since that adapterGot packet */
    }

    /// <summary>
    /// The NetBIOS code fills only the adapt field of this struct.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct ASTAT
    {
        public ADAPTER_STATUS adapt;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public NAME_BUFFER[] NameBuff;
    }

    /// <summary>
    /// Values are the NetBIOS command and limit codes cast to byte or int at the call sites;
    /// NUM_NAMEBUF sizes the name-buffer area after ADAPTER_STATUS.
    /// </summary>
    public enum NCBCONST : int
    {
        NCBNAMSZ = 16,		/* absolute length of a net name   */
        MAX_LANA = 254,		/* maximum lana number		       */
        NCBENUM = 0x37, 		/* NCB ENUMERATE LANA NUMBERS      */
        NRC_GOODRET = 0x00,		/* good return			           */
        NCBRESET = 0x32, 		/* NCB RESET			           */
        NCBASTAT = 0x33,
        NUM_NAMEBUF = 30
    }

    /// <summary>
    /// The length byte gives the count of valid entries; lana holds room for up to MAX_LANA
    /// numbers.
    /// </summary>
    public struct LANA_ENUM
    {
        public byte length;		/* Number of valid entries in lana[]	*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.MAX_LANA)]
        public byte[] lana;
    }

    /// <summary>
    /// The native NetBIOS control block; the declared field order and fixed array sizes make up its
    /// layout.
    /// </summary>
    public struct NCB
    { /* Network Control Block	*/
        public byte ncb_command;		/* command code				*/
        public byte ncb_retcode;		/* return code				*/
        public byte ncb_lsn;		/* local session number		*/
        public byte ncb_num;		/* number of our network name	*/
        public System.IntPtr ncb_buffer;		/* address of message buffer	*/
        public ushort ncb_length;		/* size of message buffer		*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.NCBNAMSZ)]
        public byte[] ncb_callname;		/* blank-padded name of remote	*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.NCBNAMSZ)]
        public byte[] ncb_name;		        /* our blank-padded netname		*/
        public byte ncb_rto;		/* rcv timeout/retry count		*/
        public byte ncb_sto;		/* send timeout/sys timeout		*/
        public System.IntPtr ncb_post;		/* POST routine address			*/
        public byte ncb_lana_num;  /* lan adapter number			*/
        public byte ncb_cmd_cplt;	/* 0xff => commmand pending		*/
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] ncb_reserve;		/* reserved, used by BIOS		*/
        public System.IntPtr ncb_event;	/* HANDLE to Win32 event which	*/
    }

    public struct NAME_BUFFER
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.NCBNAMSZ)]
        public byte[] name;//16
        public byte name_num;
        public byte name_flags;
    }
}
