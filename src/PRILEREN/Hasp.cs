/*
 * Declares the native HASP library entry points for .NET callers and turns the library's numeric
 * status codes into readable text. Both hasp overloads take a service number, seed, port number
 * and two passwords, and return results through their ref parameters. They differ only in the type
 * of the fourth ref parameter. GetErrorDescription does not call the native library: it looks a
 * status code up in a fixed table and, for the two NetHASP memory read and write codes, appends
 * detail taken from a second status value.
 */
using System;
using System.Runtime.InteropServices;

namespace PRILEREN
{
	/// <summary>
	///  Hasp - wraps the native HASP driver call and describes its error codes
	/// </summary>
	class Hasp
	{
		// Import unmanaged HASP library function call

		[DllImport("HASPMS32.DLL", CallingConvention = CallingConvention.StdCall)]
		public static extern void hasp(int service,  int seed,     int lptnum,
									   int pass1,    int pass2,
		                               ref int p1,   ref int p2,  ref int p3, ref int p4);

		/// <summary>
		/// This overload is identical to the one above except that its fourth ref parameter is an
		/// IntPtr instead of an int. C# overload resolution selects it when the caller passes an
		/// IntPtr variable. No EntryPoint is given, so both declarations bind to the same native
		/// export named hasp.
		/// </summary>
		[DllImport("HASPMS32.DLL", CallingConvention = CallingConvention.StdCall)]
		public static extern void hasp(
			int service, int seed, int lptnum,
			int pass1, int pass2,
			ref int p1, ref int p2, ref int p3,
			ref System.IntPtr ptr4);

		//------------------------------------------------------------------------
		//  Return error description

		public struct NameEntry
		{
			/// <summary>
			/// The status code that the lookup compares for exact equality with errnum; description
			/// is the text returned when it matches.
			/// </summary>
			public int	   number;
			public string description;

			public NameEntry(int num, string desc) { number = num; description = desc; }
		}

		/// <summary>
		/// Returns the description for errnum, or a default text when the code is not listed. The
		/// second argument is only consulted for codes 131 and 132, and is ignored for every other
		/// code.
		/// </summary>
		public static string GetErrorDescription(int errnum, int netlaststatus)
		{
			// The table is rebuilt on every call. Each number appears once, so the first match is
			// the only match. Some texts repeat under different numbers, such as -1 and -27, -3
			// and -28, and -11 and 34.
			NameEntry[] table = new NameEntry[]{
				new NameEntry(-999, "Invalid service"),
				new NameEntry(-121, "Cannot free DOS Memory"),
				new NameEntry(-120, "Cannot allocate DOS Memory"),
				new NameEntry(-112, "Cannot close the HASP Device Driver"),
				new NameEntry(-111, "Cannot read the HASP Device Driver"),
				new NameEntry(-110, "Cannot open the HASP Device Driver"),
				new NameEntry(-103, "HASP Device Driver error"),
				new NameEntry(-102, "Cannot close the HASP Device Driver"),
				new NameEntry(-101, "Cannot read the HASP Device Driver"),
				new NameEntry(-100, "Cannot open HASP Device Driver"),
				new NameEntry(-29,  "A HASP was found but it is not a TimeHASP"),
				new NameEntry(-28,  "A HASP with specified passwords was not found"),
				new NameEntry(-27,  "Time Out - Unsuccessful Write operation"),
				new NameEntry(-26,  "Invalid address - Address is not in 0 - 15"),
				new NameEntry(-25,  "Invalid hours"),
				new NameEntry(-24,  "Invalid minutes"),
				new NameEntry(-23,  "Invalid seconds"),
				new NameEntry(-22,  "Invalid year"),
				new NameEntry(-21,  "Invalid month"),
				new NameEntry(-20,  "Invalid day"),
				new NameEntry(-13,  "Driver version mismatch"),
				new NameEntry(-12,  "Invalid parameter"),
				new NameEntry(-11,  "Terminal Server with SP3 was found"),
				new NameEntry(-10,  "Terminal Server was found"),
				new NameEntry(-9,   "Buffer pointer is invalid"),
				new NameEntry(-8,   "Not a HASP4 plug"),
				new NameEntry(-7,   "Encode/Decode data is too short"),
				new NameEntry(-6,   "Parallel port busy"),
				new NameEntry(-5,   "Unsuccessful Write operation"),
				new NameEntry(-4,   "A HASP was found but it does not have a memory"),
				new NameEntry(-3,   "A HASP with specified passwords was not found"),
				new NameEntry(-2,   "Address out of range"),
				new NameEntry(-1,   "Time Out - Unsuccessful Write operation"),
				new NameEntry(1,    "IPX, NetBIOS or TCP/IP have not been installed properly"),
				new NameEntry(2,    "IPX, TCP/IP: Communication error - Unable to get socket number"),
				new NameEntry(3,    "IPX, TCP/IP: Communication error"),
				new NameEntry(4,    "No NetHASP License Manager was found"),
				new NameEntry(5,    "Cannot open NetHASP License Manager address file"),
				new NameEntry(6,    "Cannot close NetHASP License Manager address file"),
				new NameEntry(7,    "IPX, NetBIOS: Communication error - failed to send packet"),
				new NameEntry(8,    "No answer from NetHASP License Manager"),
				new NameEntry(10,   "Service requested without LOGIN"),
				new NameEntry(11,   "NetBIOS: Communication error - adapter error"),
				new NameEntry(15,   "No active NetHASP Licence Manager was found"),
				new NameEntry(18,   "Cannot perform LOGIN - SetServerByName failed"),
				new NameEntry(19,   "NetHASP configuration file syntax error"),
				new NameEntry(20,   "Error handling NetHASP configuration file"),
				new NameEntry(21,   "Memory allocation error"),
				new NameEntry(22,   "Memory release error"),
				new NameEntry(23,   "Invalid NetHASP memory address"),
				new NameEntry(24,   "Invalid NetHASP service"),
				new NameEntry(25,   "TCP/IP: failed to load WINSOCK.DLL"),
				new NameEntry(26,   "TCP/IP: failed to unload WINSOCK.DLL"),
				new NameEntry(28,   "TCP/IP: WINSOCK.DLL startup error"),
				new NameEntry(30,   "TCP/IP: Failed to close socket. Please contact HASP Tech Support"),
				new NameEntry(33,   "SetProtocol service requested without performing LOGOUT"),
				new NameEntry(34,   "Terminal Server with SP3 was found"),
				new NameEntry(40,   "NetHASP services are not supported"),
				new NameEntry(129,  "NetHASP key is not connected to the NetHASP Licence Manager"),
				new NameEntry(130,  "Program Number is not in the Program List of the NetHASP memory"),
				new NameEntry(131,  "Error reading NetHASP memory"),
				new NameEntry(132,  "Error writing NetHASP memory"),
				new NameEntry(133,  "Number of stations exceeded"),
				new NameEntry(134,  "Number of activations exceeded"),
				new NameEntry(135,  "LOGOUT called without LOGIN"),
				new NameEntry(136,  "NetHASP Licence Manager is busy"),
				new NameEntry(137,  "No space in NetHASP Log Table"),
				new NameEntry(138,  "NetHASP Internal error"),
				new NameEntry(139,  "NetHASP Licence Manager crashed and reactivated"),
				new NameEntry(140,  "NetHASP Licence Manager does not support the station's network"),
				new NameEntry(141,  "Invalid Service"),
				new NameEntry(142,  "Invalid NetHASP Licence Manager name in configuration file"),
				new NameEntry(150,  "Invalid NetHASP Licence Manager name in 'SetServerByName'"),
				new NameEntry(151,  "NetHASP Licence Manager with assigned name already exists"),
				new NameEntry(152,  "Encryption has failed"),
				new NameEntry(153,  "Decryption has failed"),
				new NameEntry(155,  "NetHASP License Manager is prior to v6.1"),
			};

			int numEntries = table.Length, i;
			// This default is kept when nothing matches, for example for 0, 9 or 154, none of
			// which is in the table.
			string errdescr = "Unknown HASP error";
			// A linear scan, so the ascending order of the table does not affect the result; break
			// stops at the match.
			for (i = 0; i < numEntries; i++)
			{
				if (table[i].number == errnum)
				{
					errdescr = table[i].description;
					break;
				}
			}

			// Codes 131 and 132 report a failed NetHASP memory read or write, and netlaststatus
			// carries the underlying cause. For example, errnum 131 with netlaststatus -2 yields
			// "Error reading NetHASP memory: Invalid address.".
			if (errnum == 131 || errnum == 132)
			{
				// A value without a case here, including 0, adds nothing, so the table text is
				// returned unchanged.
				switch (netlaststatus)
				{
					case -1:
						errdescr += ": Time-out. A write operation failed.";
						break;
					case -2:
						errdescr += ": Invalid address.";
						break;
					case -3:
						errdescr += ": NetHASP key was not found.";
						break;
					case -4:
						errdescr += ": Not a NetHASP key.";
						break;
					case -5:
						errdescr += ": Write verification failed.";
						break;
					// The -999 text mirrors the table's own -999 entry.
					case -999:
						errdescr += ": Invalid service.";
						break;
				}
			}

			// The result is never null: it is either a table text, possibly with a suffix
			// appended, or the default text.
			return errdescr;
		}
	}
}
