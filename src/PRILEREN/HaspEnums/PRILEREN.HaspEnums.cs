/*
 * Groups the integer codes used with the Hasp API into three enums: general constants, service
 * numbers and network warning codes. NetHasp casts HASP_SERVICE members to int as the service
 * argument of Hasp.hasp, and follows each operation with a NETHASP_LASTSTATUS call to read its
 * result.
 */
namespace PRILEREN.HaspEnums
{
  /// Constants used by the Hasp API
  ///<summary>
  ///HASP_CONSTANTS
  ///</summary>
  public enum HASP_CONSTANTS
  {
    /// <summary>
    /// Values repeat across groups (HASP25 and HASPTYPE_HASP3 are both 0), so a raw int cannot be
    /// mapped back to one name.
    /// </summary>
    HASP25 = 0,
    HASP36 = 50,
    HASP36NEC = 60,
    USBHASP_DEFAULT = 200,
    /// <summary>
    /// USBHASP_MIN and USBHASP_MAX mark the ends 201 and 255, just above USBHASP_DEFAULT at 200.
    /// </summary>
    USBHASP_MIN = 201,
    USBHASP_MAX = 255,
    MEMOHASP1_CAPACITY = 112,
    MEMOHASP4_CAPACITY = 496,
    TIMEHASP_CAPACITY = 16,
    NETHASP_CAPACITY = 496,
    HASPTYPE_HASP3 = 0,
    HASPTYPE_MEMOHASP = 1,
    HASPTYPE_TIMEHASP = 3,
    HASPTYPE_TIMEHASP4 = 5,
  };

  ///<summary>
  ///HASP_SERVICE
  ///</summary>
  public enum HASP_SERVICE
  {
    //Basically lauded SL HASP version
    LOCALHASP_ISHASP = 0x01,
    LOCALHASP_HASPCODE = 0x02,
    /// <summary>
    /// LOCALHASP_HASPSTATUS and HASPAPI_VERSION share 0x05, so converting 5 back yields one name
    /// for both.
    /// </summary>
    LOCALHASP_HASPSTATUS = 0x05,
    HASPAPI_VERSION = 0x05,
    LOCALHASP_HASPGENERATION = 0x08,
    LOCALHASP_HASPNETSTATUS = 0x09,
    LOCALHASP_ENCODEDATA = 0x3c,
    LOCALHASP_DECODEDATA = 0x3d,
    NETHASP_ENCODEDATA = 0x58,
    NETHASP_DECODEDATA = 0x59,
    //Basically lualded MemoHASP
    MEMOHASP_READMEMO = 0x03,
    MEMOHASP_WRITEMEMO = 0x04,
    MEMOHASP_HASPID = 0x06,
    MEMOHASP_READBLOCK = 0x32,
    MEMOHASP_WRITEBLOCK = 0x33,
    //TimeHASP
    TIMEHASP_SETTIME = 0x46,
    TIMEHASP_GETTIME = 0x47,
    TIMEHASP_SETDATE = 0x48,
    TIMEHASP_GETDATE = 0x49,
    /// <summary>
    /// The TIMEHASP codes are not in numeric order (READMEMO 0x4b comes before WRITEMEMO 0x4a), so
    /// list position says nothing about the value.
    /// </summary>
    TIMEHASP_READMEMO = 0x4b,
    TIMEHASP_WRITEMEMO = 0x4a,
    TIMEHASP_HASPID = 0x4e,
    TIMEHASP_READBLOCK = 0x4d,
    TIMEHASP_WRITEBLOCK = 0x4c,
    //NetHASP
    NETHASP_LASTSTATUS = 0x28,
    NETHASP_HASPCODE = 0x29,
    /// <summary>
    /// NetHasp sends NETHASP_LOGIN before NETHASP_HASPID, and throws HaspException after any call
    /// whose NETHASP_LASTSTATUS first value is nonzero.
    /// </summary>
    NETHASP_LOGIN = 0x2a,
    NETHASP_LOGIN_PROCESS = 0x6e,
    NETHASP_LOGOUT = 0x2b,
    NETHASP_SETIDLETIME = 0x30,
    NETHASP_READMEMO = 0x2c,
    NETHASP_WRITEMEMO = 0x2d,
    NETHASP_HASPID = 0x2e,
    NETHASP_READBLOCK = 0x34,
    NETHASP_WRITEBLOCK = 0x35,
    NETHASP_SET_CONFIG_FILENAME = 0x55,
    NETHASP_SET_SERVER_BY_NAME = 0x60,
    NETHASP_QUERY_LICENSE = 0x68,
    NETHASP_GETPROTOCOL = 0x78,
    NETHASP_SETPROTOCOL = 0x79,
    NETHASP_DEFAULTCONFIG = 0x7d,
  };

  ///<summary>
  /// ReturnType for ustatus function
  ///</summary>
  public enum NETHASP_WARNINGS
  {
    HASPERR_IPX_UNAVAILABLE = 1,
    HASPERR_NETBIOS_UNAVAILABLE = 2,
    /// <summary>
    /// The first seven values are bitwise ORs of 1, 2 and 4: 1|2=3, 1|4=5, 2|4=6 and 1|2|4=7.
    /// </summary>
    HASPERR_IPX_NETBIOS_UNAVAILABLE = 3,
    HASPERR_TCPIP_UNAVAILABLE = 4,
    HASPERR_IPX_TCPIP_UNAVAILABLE = 5,
    HASPERR_TCPIP_NETBIOS_UNAVAILABLE = 6,
    HASPERR_PROTOCOLS_UNAVAILABLE = 7,
    HASPERR_SUSPICIOUS_LOGOUT = 18,
    HASPERR_NHCF_BAD_TOKEN = 19,
    HASPERR_MISSING_IP_ADDR = 20,
    HASPERR_CANT_FREE_MEM = 22,
  };
}//PRILEREN.HaspEnums
