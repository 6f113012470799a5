/*
 * Declares Windows Remote Access Service calls from rasapi32.dll, together with the size
 * constants, marshaled structs and enums they need, plus a few instance helpers that use them. The
 * two Create helpers write a phonebook entry for a broadband or VPN connection: they set the
 * entry's properties first and store its credentials only if that call returned 0. AddConnection
 * dials through RasDial, keeping the connection handle in the shared hRasConn field and passing
 * the shared setCallBack delegate as the progress notifier. Error turns a RAS result code into a
 * Chinese message for display.
 */
using System;
using System.Runtime.InteropServices;

namespace QuadeZo
{
    /// <summary>
    /// The externs are static, but hRasConn and setCallBack make each instance carry the state of
    /// one dial, so set setCallBack before calling AddConnection.
    /// </summary>
    public class RASAPI
    {
        #region 常量
        //
        // Maximum size of a RAS connection entry name
        //
        public const int RAS_MaxEntryName = 256;

        //
        // Maximum length of a device type string
        //
        public const int RAS_MaxDeviceType = 16;

        //
        // Maximum length of a NT4/Win9x device name string
        //
        public const int RAS95_MaxDeviceName = 128;

        //
        // Maximum length of a NT4/Win9x connection entry name
        //
        public const int RAS95_MaxEntryName = 256;

        //
        // Maximum length of a NT4/Win9x phone number string
        //
        public const int RAS95_MaxPhoneNumber = 128;

        //
        // Maximum length of a NT4/Win9x callback number string
        //
        public const int RAS95_MaxCallbackNumber = 128;

        /// <summary>
        /// Passed where RasDial expects a pointer to dial extensions, meaning none are supplied.
        /// </summary>
        public const int APINULL = 0;

        //
        // Note: Normally #defined in lmcons.h, undefined here to avoid
        // colliding with RAS internal usage.
        //
        public const int UNLEN = 256;

        //
        // Note: Normally #defined in lmcons.h, undefined here to avoid
        // colliding with RAS internal usage.
        //
        public const int DNLEN = 15;

        //
        // Note: Normally #defined in lmcons.h, undefined here to avoid
        // colliding with RAS internal usage.
        //
        public const int PWLEN = 256;

        //
        // Note: Normally #defined in minwindef.h, undefined here to avoid
        // colliding with RAS internal usage.
        //
        public const int MAX_PATH = 260;

        //
        // Note: Normally #defined in rasapi.h, undefined here to avoid
        // colliding with RAS internal usage.
        //
        public const int RAS_MaxDnsSuffix = 256;

        //
        // Maximum size of the X.25 PAD subaddress parameter.
        //
        public const int RAS_MaxPadType = 32;

        //
        // Maximum size of the X.25 dialing parameters.
        //
        public const int RAS_MaxX25Address = 200;
        /// <summary>
        /// Like the other maxima, these give the characters a field may hold; the struct fields add
        /// 1 for the terminator.
        /// </summary>
        public const int RAS_MaxFacilities = 200;
        public const int RAS_MaxUserData = 200;

        //
        // Maximum size of area code.
        //
        public const int RAS_MaxAreaCode = 10;

        //
        // RASENTRY.dwEncryptionType values.
        //
        public const int ET_None = 0x0;      // no encryption
        /// <summary>
        /// Both Create helpers use ET_Optional; the other values are declared for callers that want
        /// to choose.
        /// </summary>
        public const int ET_Require = 0x1;      // session encryption
        public const int ET_RequireMax = 0x2;      // max key strength available, RC4_56
        public const int ET_Optional = 0x3;

        //
        // Values for the RASENTRY.dwVpnStrategy
        //
        public const int VS_Default = 0; // Win2K NT5 uses this as PptpFirst
        /// <summary>
        /// Only VS_Default is used here, by Create_VPN_Connection.
        /// </summary>
        public const int VS_PptpOnly = 1;
        public const int VS_PptpFirst = 2;
        public const int VS_L2tpOnly = 3;
        public const int VS_L2tpFirst = 4;

        //
        // Values for the RASENTRY.dwType
        //
        public const int RASET_Phone = 1;
        /// <summary>
        /// Create_VPN_Connection uses RASET_Vpn and Create_PPPoE_Connection uses RASET_Broadband.
        /// </summary>
        public const int RASET_Vpn = 2;
        public const int RASET_Direct = 3;
        public const int RASET_Internet = 4;
        public const int RASET_Broadband = 5;

        /// <summary>
        /// The Create helpers also reuse this value as a number, so both sample-seconds fields get
        /// 120.
        /// </summary>
        public const int NOT_SUPPORTED = 120;
        /// <summary>
        /// The error codes below all fall at or above this base.
        /// </summary>
        public const int RASBASEERROR = 600;
        public const int Success = 0; // 成功

        public const int ERROR_PORT_ALREADY_OPEN = 602; //  端口已经打开
        public const int ERROR_UNKNOWN = 635;   		// 未知错误
        public const int ERROR_REQUEST_TIMEOUT = 638;      // 错误, 请求超时
        public const int ERROR_PASSWD_EXPIRED = 648;       // 密码已过期
        public const int ERROR_NO_DIALIN_PERMISSION = 649; // 没有拨号许可
        public const int ERROR_SERVER_NOT_RESPONDING = 650;// 远程计算机没有响应
        public const int ERROR_UNRECOGNIZED_RESPONSE = 652;// 错误, 未知的响应
        public const int ERROR_NO_RESPONSES = 660; 		   // 错误, 没有响应
        public const int ERROR_DEVICE_NOT_READY = 666;     // 错误, 设备没有准备好
        public const int ERROR_LINE_BUSY2 = 676;    	   // 占线
        /// <summary>
        /// Declared out of numeric order; Error gives 619 and 676 separate messages.
        /// </summary>
        public const int ERROR_LINE_BUSY1 = 619;
        public const int ERROR_NO_ANSWER = 678;     	   // 错误, 没有应答信号
        public const int ERROR_NO_CARRIER = 679;    	   // 错误, 没有载波信号
        public const int ERROR_NO_DIALTONE = 680;   	   // 错误, 没有拨号音
        public const int ERROR_AUTHENTICATION_FAILURE = 691;// 用户名和密码错误
        public const int ERROR_PPP_TIMEOUT = 718;           // 接入超时

        /// <summary>
        /// Written by RasDial inside AddConnection and reset to 0 before each dial; pass it to
        /// RasHangUp, RasGetConnectStatus or the statistics calls afterwards.
        /// </summary>
        public int hRasConn;
        /// <summary>
        /// Keeping the delegate in a field keeps it referenced while native code may still call it;
        /// a delegate that is only a local could be collected during an asynchronous dial.
        /// </summary>
        public Callback setCallBack;
        #endregion

        #region 结构
        //
        // GUID
        //
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct GUID
        {
            /// <summary>
            /// Matches the 16-byte Win32 GUID: a 4-byte and two 2-byte parts, then 8 bytes that are
            /// marshaled inline.
            /// </summary>
            public Int32 Data1;
            public UInt16 Data2;
            public UInt16 Data3;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Data4;
        }
        //
        // RAS dialing parameters used in all WIN16 and WIN32 dialer APIs.
        //
        public struct RASDIALPARAMS
        {
            /// <summary>
            /// Must hold the struct size before the call. Each string is inlined at its maximum
            /// plus 1, e.g. the entry name takes 256 + 1 = 257 characters.
            /// </summary>
            public Int32 dwSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
            public string szEntryName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS95_MaxPhoneNumber + 1)]
            public string szPhoneNumber;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS95_MaxCallbackNumber + 1)]
            public string szCallbackNumber;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = UNLEN + 1)]
            public string szUserName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PWLEN + 1)]
            public string szPassword;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DNLEN + 1)]
            public string szDomain;
        }

        public struct RASCREDENTIALS
        {
            public Int32 dwSize;
            /// <summary>
            /// Selects which of the fields below RasSetCredentials should store.
            /// </summary>
            public Int32 dwMask;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = UNLEN + 1)]
            public string szUserName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PWLEN + 1)]
            public string szPassword;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DNLEN + 1)]
            public string szDomain;
        }

        /// <summary>
        /// States 0 to 21 are steps of a dial in progress, the 0x1000 group are states that pause
        /// for the caller, and the 0x2000 group ends a dial. Unnumbered members continue counting
        /// from the one before, so RASCS_PasswordExpired is 0x1003 and RASCS_Disconnected is
        /// 0x2001.
        /// </summary>
        public enum RasConnState
        {
            RASCS_OpenPort = 0,
            RASCS_PortOpened = 1,
            RASCS_ConnectDevice = 2,
            RASCS_DeviceConnected = 3,
            RASCS_AllDevicesConnected = 4,
            RASCS_Authenticate = 5,
            RASCS_AuthNotify = 6,
            RASCS_AuthRetry = 7,
            RASCS_AuthCallback = 8,
            RASCS_AuthChangePassword = 9,
            RASCS_AuthProject = 10,
            RASCS_AuthLinkSpeed = 11,
            RASCS_AuthAck = 12,
            RASCS_ReAuthenticate = 13,
            RASCS_Authenticated = 14,
            RASCS_PrepareForCallback = 15,
            RASCS_WaitForModemReset = 16,
            RASCS_WaitForCallback = 17,
            RASCS_Projected = 18,
            RASCS_StartAuthentication = 19,		// Windows 2000 or later
            RASCS_CallbackComplete = 20,		// Windows 2000 or later
            RASCS_LogonNetwork = 21,		// Windows 2000 or later

            RASCS_Interactive = 0x1000,
            RASCS_RetryAuthentication,
            RASCS_CallbackSetByCaller,
            RASCS_PasswordExpired,

            RASCS_Connected = 0x2000,
            RASCS_Disconnected
        }

        //
        // This structure describes an IP address (v4).
        //
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct RASIPADDR
        {
            public byte a;
            public byte b;
            public byte c;
            public byte d;
        }

        //
        // RASENTRY
        //
        public struct RASENTRY
        {
            /// <summary>
            /// Has no StructLayout attribute, so it marshals as sequential with ANSI strings, one
            /// byte per character, and Marshal.SizeOf(ra) in the helpers measures that layout.
            /// </summary>
            public Int32 dwSize;
            public Int32 dwfOptions;

            // Location/phone number.
            public Int32 dwCountryID;
            public Int32 dwCountryCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxAreaCode + 1)]
            public string szAreaCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS95_MaxPhoneNumber + 1)]
            public string szLocalPhoneNumber;
            public Int32 dwAlternateOffset;

            // PPP/Ip
            public RASIPADDR ipaddr;
            public RASIPADDR ipaddrDns;
            public RASIPADDR ipaddrDnsAlt;
            public RASIPADDR ipaddrWins;
            public RASIPADDR ipaddrWinsAlt;

            // Framing
            public Int32 dwFrameSize;
            public Int32 dwfNetProtocols;

            public Int32 dwFramingProtocol;

            // Scripting
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szScript;

            // AutoDial
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szAutodialDll;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szAutodialFunc;

            // Device
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
            public string szDeviceType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS95_MaxDeviceName + 1)]
            public string szDeviceName;

            // X.25
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxPadType + 1)]
            public string szX25PadType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxX25Address + 1)]
            public string szX25Address;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxFacilities + 1)]
            public string szX25Facilities;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxUserData + 1)]
            public string szX25UserData;
            public Int32 dwChannels;

            // Reserved
            public Int32 dwReserved1;
            public Int32 dwReserved2;

            // Multilink and BACP
            public Int32 dwSubEntries;
            public Int32 dwDialMode;
            public Int32 dwDialExtraPercent;
            public Int32 dwDialExtraSampleSeconds;
            public Int32 dwHangUpExtraPercent;
            public Int32 dwHangUpExtraSampleSeconds;
            public Int32 dwIdleDisconnectSeconds;

            // Win2K Entry Type
            public Int32 dwType;

            // Win2K Encryption type
            public Int32 dwEncryptionType;

            // Win2K Customauth type
            public Int32 dwCustomAuthKey;

            // Win2K uses this for Phone Book linking.
            private GUID guidId;

            // Win2K Custom Dial Dll.
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szCustomDialDll;

            /// <summary>
            /// Set only by Create_VPN_Connection; the broadband entry leaves it at 0.
            /// </summary>
            public Int32 dwVpnStrategy;

            public Int32 dwfOptions2;

            public Int32 dwfOptions3;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDnsSuffix)]
            public string szDnsSuffix;

            public Int32 dwTcpWindowSize;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szPrerequisitePbk;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS95_MaxEntryName + 1)]
            public string szPrerequisiteEntry;

            /// <summary>
            /// Both helpers set 3 redials with 60 between attempts.
            /// </summary>
            public Int32 dwRedialCount;
            public Int32 dwRedialPause;
        }

        /// <summary>
        /// Uses CharSet.Auto, the same as the RasEnumEntries declaration that fills arrays of it,
        /// so the string width agrees on both sides.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct RasEntryName
        {
            public Int32 dwSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxEntryName + 1)]
            public string szEntryName;
        };

        //
        // Active RAS connection information
        // Used with the RasEnumConnections API
        //
        public struct RASCONN
        {
            /// <summary>
            /// The overloads of RasEnumConnections fill either one of these or a caller-sized array
            /// of them; dwSize must be set in the first element.
            /// </summary>
            public Int32 dwSize;
            public Int32 hRasConn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS95_MaxEntryName + 1)]
            public string szEntryName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
            public string szDeviceType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS95_MaxDeviceName + 1)]
            public string szDeviceName;
        }

        //
        // Current status of a RAS connection
        // Used with the RasGetConnectStatus API
        //
        public struct RASCONNSTATUS
        {
            /// <summary>
            /// When the state shows a failed dial, dwError carries the RAS code that Error can
            /// describe.
            /// </summary>
            public Int32 dwSize;
            public RasConnState rasconnstate;
            public Int32 dwError;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS_MaxDeviceType + 1)]
            public string szDeviceType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RAS95_MaxDeviceName + 1)]
            public string szDeviceName;
        }

        //
        // Active RAS connection statistics
        // Used with the RasGetConnectionStatistics API
        //
        public struct RasStats
        {
            /// <summary>
            /// Counters for one connection, filled by RasGetConnectionStatistics once dwSize is
            /// set.
            /// </summary>
            public Int32 dwSize;
            public Int32 dwBytesXmited;
            public Int32 dwBytesRcved;
            public Int32 dwFramesXmited;
            public Int32 dwFramesRcved;
            public Int32 dwCrcErr;
            public Int32 dwTimeoutErr;
            public Int32 dwAlignmentErr;
            public Int32 dwHardwareOverrunErr;
            public Int32 dwFramingErr;
            public Int32 dwBufferOverrunErr;
            public Int32 dwCompressionRatioIn;
            public Int32 dwCompressionRatioOut;
            public Int32 dwBps;
            public Int32 dwConnectionDuration;
        }

        /// <summary>
        /// Chooses which projection result RasGetProjectionInfo returns; only the RASPPPIP struct
        /// for RASP_PppIp is declared here.
        /// </summary>
        public enum RASPROJECTION
        {
            RASP_Amb = 0x10000,
            RASP_PppNbf = 0x803F,
            RASP_PppIpx = 0x802B,
            RASP_PppIp = 0x8021,
            RASP_PppCcp = 0x80FD,
            RASP_PppLcp = 0xC021,
            RASP_Slip = 0x20000,
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct RASPPPIP
        {
            public uint dwSize;	//ULONG            
            public uint dwError;	//DWORD            

            //IP address of client signed by the server
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szIpAddress;        //WCHAR            

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szServerIpAddress;//WCHAR            
        }

        #endregion

        #region 方法
        /// <summary>
        /// Declared with ANSI strings to match RASDIALPARAMS, which has no CharSet of its own.
        /// </summary>
        [DllImport("rasapi32.dll", CharSet = CharSet.Ansi)]
        public static extern int RasDial(int lpRasDialExtensions, string lpszPhonebook, ref RASDIALPARAMS lprasdialparams,  int dwNotifierType, Callback lpvNotifier,  ref int lphRasConn);
        [DllImport("rasapi32.dll", CharSet = CharSet.Ansi)]
        public static extern int RasHangUp(int hRasConn);
        /// <summary>
        /// dwEntryInfoSize is the byte size of lpRasEntry; the helpers pass ra.dwSize and no device
        /// info (pointer 0, size 0).
        /// </summary>
        [DllImport("rasapi32.dll", CharSet = CharSet.Ansi)]
        public static extern int RasSetEntryProperties(string lpszPhonebook, string lpszEntry, ref RASENTRY lpRasEntry,  int dwEntryInfoSize, int lpbDeviceInfo, int dwDeviceInfoSize);
        /// <summary>
        /// A nonzero fClearCredentials clears the stored credentials; the helpers pass 0 to store
        /// them.
        /// </summary>
        [DllImport("rasapi32.dll", CharSet = CharSet.Ansi)]
        public static extern int RasSetCredentials(string lpszPhonebook, string lpszEntry, ref RASCREDENTIALS lpCredentials, int fClearCredentials);
        [DllImport("rasapi32.dll", CharSet = CharSet.Ansi)]
        public static extern int RasDeleteEntry(string lpszPhonebook,string lpEntryName);
		[DllImport("rasapi32.dll", CharSet=CharSet.Ansi)]
		public static extern int RasDeleteSubEntry(string lpPhoneBook, string lpEntryName,int dwSubEntryId);
		[DllImport("rasapi32.dll", CharSet=CharSet.Ansi)]
		public static extern int RasEnumConnections(ref RASCONN lpPhoneBook, ref int lpcb,ref int lpcConnections);
		/// <summary>
		/// lpcb carries the buffer size in bytes, and lpcConnections returns how many entries were
		/// filled.
		/// </summary>
		[DllImport("rasapi32.dll", CharSet=CharSet.Ansi)]
		public static extern int RasEnumConnections([In, Out] RASCONN[] lprasconn, ref int lpcb, ref int lpcConnections);
		[DllImport("rasapi32.dll", CharSet=CharSet.Ansi)]
		public static extern int RasGetConnectStatus(int hRasConn, ref RASCONNSTATUS lprasconnstatus);
		[DllImport("rasapi32", CharSet=CharSet.Auto)]
		public static extern int RasGetConnectionStatistics(int hRasConn,ref RasStats lpStatistics);
		[DllImport("rasapi32", CharSet = CharSet.Auto)] 
		public static extern int RasEnumEntries(string reserved, string lpszPhonebook, [In, Out] RasEntryName[] lprasentryname, ref int lpcb, out int lpcEntries);
		/// <summary>
		/// size is in/out in bytes, and the struct's dwSize must be set before the call.
		/// </summary>
		[DllImport("Rasapi32.dll",CharSet=CharSet.Auto)]
		public extern static int RasGetProjectionInfo (int hRasConn,RASPROJECTION rasprojection, ref RASPPPIP lpprojection, ref int size);

        /// <summary>
        /// Signature of the progress notifier handed to RasDial: a message, the current
        /// RasConnState as an int, and an error code that is 0 while the dial is going well.
        /// </summary>
        public delegate void Callback(UInt32 unMsg, int rasconnstate, int dwError);
        #endregion

        #region 宏定义
        /// <summary>
        /// Returns the raw RasDial result: 0 on success, otherwise a code that Error can describe.
        /// hRasConn holds the handle afterwards.
        /// </summary>
        public int AddConnection(string strNewEntryName, string strNewPhoneNumber, string strNewUsername, string strNewPassword)
        {
            int retCode;
            RASDIALPARAMS m_structDialParms = new RASDIALPARAMS();
            // A fixed byte count, unlike the Create helpers, which use Marshal.SizeOf.
            m_structDialParms.dwSize = 1052;	// 结构体大小
            m_structDialParms.szEntryName = strNewEntryName;	// 连接名称
            m_structDialParms.szPhoneNumber = strNewPhoneNumber;	// 拨号号码
            m_structDialParms.szCallbackNumber = "";// 回拨号码
            m_structDialParms.szUserName = strNewUsername; 	// 用户名
            m_structDialParms.szPassword = strNewPassword;	// 密码
            m_structDialParms.szDomain = "";	// 登录域
            // Cleared so the handle seen after the call is always the one this dial wrote.
            hRasConn = 0;

            // A null phonebook means the default one. If setCallBack is null the dial completes
            // before returning; otherwise it returns at once and reports progress through the
            // delegate.
            retCode = RASAPI.RasDial(RASAPI.APINULL, null, ref m_structDialParms, 0, setCallBack, ref hRasConn);
            // RasDial can hand back a handle even when it fails, so the handle is hung up to
            // release it. If none was written, 0 from the reset is passed.
            if (retCode != 0)
            {
                // 挂断
                RasHangUp(hRasConn);
            }
            return retCode;
        }

        // 错误描述
        public String Error(int dwError)
        {
            String strError = "";
            // Some messages put the code into the text literally and others append it via
            // ToString. Code 769 is matched without a named constant.
            switch (dwError)
            {
                case ERROR_PORT_ALREADY_OPEN:
                    strError = "端口已经打开！代号:602";
                    break;
                case ERROR_UNKNOWN:
                    strError = "未知的错误！" + dwError.ToString();
                    break;
                case ERROR_REQUEST_TIMEOUT:
                    strError = "错误，请求超时！";
                    break;
                case ERROR_PASSWD_EXPIRED:
                    strError = "您没有输入密码！代号:648";
                    break;
                case ERROR_NO_DIALIN_PERMISSION:
                    strError = "错误，没有拨号音！";
                    break;
                case ERROR_SERVER_NOT_RESPONDING:
                    strError = "远程计算机没有响应！代号:650";
                    break;
                case ERROR_UNRECOGNIZED_RESPONSE:
                    strError = "错误，未知的响应！" + dwError.ToString();
                    break;
                case ERROR_NO_RESPONSES:
                    strError = "错误，没有响应！";
                    break;
                case ERROR_DEVICE_NOT_READY:
                    strError = "错误，设备没有准备好！" + dwError.ToString();
                    break;
                case ERROR_LINE_BUSY1:
                    strError = "远程计算机可能太忙！代号:619";
                    break;
                case ERROR_LINE_BUSY2:
                    strError = "占线！代号:676";
                    break;
                case ERROR_NO_ANSWER:
                    strError = "错误，没有应答信号！" + dwError.ToString();
                    break;
                case ERROR_NO_CARRIER:
                    strError = "错误，没有载波信号！" + dwError.ToString();
                    break;
                case ERROR_NO_DIALTONE:
                    strError = "没有拨号音！代号:680";
                    break;
                case ERROR_AUTHENTICATION_FAILURE:
                    strError = "用户或密码错误！代号:691";
                    break;
                case ERROR_PPP_TIMEOUT:
                    strError = "接入超时!" + dwError.ToString();
                    break;
                case 769:
                    strError = "无此服务器或服务器已关闭!代号:769";
                    break;
                // Covers every other code, including 0: Error(0) returns the generic unknown-error
                // text followed by "0".
                default:
                    strError = "未知错误,错误" + dwError.ToString();
                    break;
            }
            return strError;
        }

        /// <summary>
        /// Returns true only if both the entry and its credentials were written; the RAS code
        /// itself is dropped, so a caller cannot pass it to Error.
        /// </summary>
        public bool Create_PPPoE_Connection(string sEntryName, string sServer, string sUsername, string sPassword)
        {
            bool bSuccessful = false;

            RASENTRY ra = new RASENTRY();//结构初始化

            // The device is chosen by this exact display name and type, which are copied into the
            // entry unchanged.
            string sDeviceName = "WAN 微型端口 (PPPOE)";
            string sDeviceType = "PPPOE";

            // Measured after construction, and the same value is later passed as dwEntryInfoSize
            // so both sizes agree.
            ra.dwSize = Marshal.SizeOf(ra);
            ra.dwCountryCode = 86;
            ra.dwCountryID = 86;
            ra.dwDialExtraPercent = 75;
            // Two fields reuse unrelated constants as plain numbers: both sample-seconds fields
            // get 120, and dwHangUpExtraPercent gets 10.
            ra.dwDialExtraSampleSeconds = NOT_SUPPORTED;
            ra.dwDialMode = 1;
            ra.dwEncryptionType = ET_Optional;
            ra.dwfNetProtocols = 4;
            ra.dwfOptions = unchecked((int)0x3D0D0310);//  flags;
            ra.dwfOptions2 = 367;
            ra.dwFramingProtocol = 1;
            ra.dwHangUpExtraPercent = RAS_MaxAreaCode;
            ra.dwHangUpExtraSampleSeconds = NOT_SUPPORTED;
            ra.dwRedialCount = 3;
            ra.dwRedialPause = 60;
            ra.dwType = RASET_Broadband;
            ra.szDeviceName = sDeviceName;
            ra.szDeviceType = sDeviceType;
            // For this entry type the server or service name goes into the phone-number field.
            ra.szLocalPhoneNumber = sServer;

            RASCREDENTIALS credentials = new RASCREDENTIALS();
            credentials.dwSize = Marshal.SizeOf(credentials);
            // The mask value chooses which credential fields are stored.
            credentials.dwMask = 0x0B;
            credentials.szUserName = sUsername;
            credentials.szPassword = sPassword;

            int dwRetCode;

            // A null phonebook targets the default one, and the entry is written under sEntryName.
            dwRetCode = RasSetEntryProperties(null, sEntryName, ref ra, ra.dwSize, 0, 0);
            if (dwRetCode == 0)
            {
                // Credentials attach to an entry, so they are set only after the properties call
                // returned 0.
                dwRetCode = RasSetCredentials(null, sEntryName, ref credentials, 0);
                if (dwRetCode == 0)
                {
                    bSuccessful = true;
                }
            }

            return bSuccessful;
        }

        /// <summary>
        /// Same sequence and values as the PPPoE helper, except for the entry type, the VPN
        /// strategy, and the device name and type.
        /// </summary>
        public bool Create_VPN_Connection(string sEntryName, string sServer, string sUsername, string sPassword)
        {
            bool bSuccessful = false;

            RASENTRY ra = new RASENTRY();//结构初始化

            // The spaces are part of the string and are passed exactly as written.
            string sDeviceName = "WAN   微型端口   (PPTP) ";
            string sDeviceType = "VPN";

            ra.dwSize = Marshal.SizeOf(ra);
            ra.dwCountryCode = 86;
            ra.dwCountryID = 86;
            ra.dwDialExtraPercent = 75;
            ra.dwDialExtraSampleSeconds = NOT_SUPPORTED;
            ra.dwDialMode = 1;
            ra.dwEncryptionType = ET_Optional;
            ra.dwfNetProtocols = 4;
            ra.dwfOptions = unchecked((int)0x3D0D0310);//  flags;
            ra.dwfOptions2 = 367;
            ra.dwFramingProtocol = 1;
            ra.dwHangUpExtraPercent = RAS_MaxAreaCode;
            ra.dwHangUpExtraSampleSeconds = NOT_SUPPORTED;
            ra.dwRedialCount = 3;
            ra.dwRedialPause = 60;
            ra.dwType = RASET_Vpn;							//Win2K 下的连接类型
            ra.dwVpnStrategy =VS_Default;

            //VPN 选项
            ra.dwEncryptionType=ET_Optional;
            ra.szDeviceName = sDeviceName;
            ra.szDeviceType = sDeviceType;
            ra.szLocalPhoneNumber = sServer;

            RASCREDENTIALS credentials = new RASCREDENTIALS();
            credentials.dwSize = Marshal.SizeOf(credentials);
            credentials.dwMask = 0x0B;
            credentials.szUserName = sUsername;
            credentials.szPassword = sPassword;

            int dwRetCode;

            // If this fails, RasSetCredentials is never called and the method returns false.
            dwRetCode = RasSetEntryProperties(null, sEntryName, ref ra, ra.dwSize, 0, 0);
            if (dwRetCode == 0)
            {
                dwRetCode = RasSetCredentials(null, sEntryName, ref credentials, 0);
                if (dwRetCode == 0)
                {
                    bSuccessful = true;
                }
            }

            return bSuccessful;
        }
        #endregion	
    }
}
