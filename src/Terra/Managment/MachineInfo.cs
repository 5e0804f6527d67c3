using System;
using System.Management;
using System.Collections.Generic;
using Terra.Text;

namespace Terra.Managment
{
	public class MachineInfo
	{
		/// <summary>
		/// Expects the bare letter, e.g. "D", because the colon is appended here. Null or empty
		/// means C.
		/// </summary>
		public static string GetVolumeSerial(string strDriveLetter)
		{
			if (strDriveLetter == "" || strDriveLetter == null)
			{
				strDriveLetter = "C";
			}
			ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");
			disk.Get();
			return disk["VolumeSerialNumber"].ToString();
		}

		#region MACAdress
		/// <summary>
		/// MAC adresa kvoli registraci programu na pocitac a pritym viazanie licencie na pocitac.
		/// </summary>
		/// <returns></returns>
		public static string GetMACAddress()
		{
			// Prefers the PCI adapter list and falls back to the first IP-enabled adapter only
			// when that list is empty. The format is colon-free and ';'-joined, e.g.
			// "AABBCCDDEEFF;112233445566", and TestNet splits on the same separator.
			string result = GetLocalMACAddress();
			if (TextTool.IsEmpty(result))
				result = GetFirstMACAddress();

			return result;
		}

		private static string GetFirstMACAddress()
		{
			string result = string.Empty;
			try
			{
				//create out management class object using the
				//Win32_NetworkAdapterConfiguration class to get the attributes
				//of the network adapter
				ManagementClass mClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
				//collection to store all management objects
				ManagementObjectCollection moc = mClass.GetInstances();

				// Every object is disposed, but only the first IP-enabled adapter supplies the
				// result.
				foreach (ManagementObject mo in moc)
				{
					//we only want the first MAC address that is IPEnabled network interface
					if (result == String.Empty)
					{
						//make sure it's enabled because even disabled network adapters 
						// can report a MAC address
						if ((bool)mo["IPEnabled"] == true)
						{
							result = mo["MacAddress"].ToString();
						}
					}
					//dispose of our object
					mo.Dispose();

				}

				result = result.Replace(":", "");
			}
			//catch any exceptions that might be thrown
			catch (ManagementException e)
			{
				throw new ApplicationException(string.Format("Služba WMI nie je povolená - trieda Win32_NetworkAdapterConfiguration \r\n {0}", e.Message));
			}
			//return what should be our MAC address
			return result;
		}

		private static string GetLocalMACAddress()
		{
			string result = string.Empty;
			List<string> l = new List<string>();

			try
			{
				//create out management class object using the
				//Win32_NetworkAdapter class to get the attributes
				//of the network adapter
				ManagementClass mClass = new ManagementClass("Win32_NetworkAdapter");
				//collection to store all management objects
				ManagementObjectCollection moc = mClass.GetInstances();

				foreach (ManagementObject mo in moc)
				{
					using (mo)
					{
						string wmiDeviceId = Convert.ToString(mo["PNPDeviceID"]);
						string wmiMac = Convert.ToString(mo["MacAddress"]);

						// Cislo zariadenia by malo byt vo formate kodu PCI a MAC by malo byt definovane
						if (!TextTool.IsEmpty(wmiMac) && wmiDeviceId.StartsWith("PCI\\", StringComparison.OrdinalIgnoreCase))
						{
							// ukladame MAC adresy do zoznamu pre dalsie pouzitie
							l.Add(wmiMac.Replace(":", ""));
						}
					}
				}
			}
			//catch any exceptions that might be thrown
			catch (ManagementException e)
			{
				throw new ApplicationException(string.Format("Služba WMI nie je povolená - trieda Win32_NetworkAdapter \r\n {0}", e.Message));
			}

			// vratime spojene MAC adresy oddelene znakom ";"
			foreach (string s in l)
			{
				if (!String.IsNullOrEmpty(result))
					result += ";";
				result += s;
			}

			return result;
		}
		#endregion

		#region CPUSerialNumber

		/// <summary>
		/// Reads only the first processor, falling back from ProcessorId to Name to Description.
		/// TestProcesor checks in the same order, so a stored value matches whichever one was
		/// found. A failure reading Description is not caught.
		/// </summary>
		public static string GetCPUId()
		{
			string CpuId = string.Empty;
			try
			{
				//create out management class object using the
				//Win32_Processor class to get the attributes
				//of the processor
				ManagementClass mClass = new ManagementClass("Win32_Processor");
				//collection to store all management objects
				ManagementObjectCollection moc = mClass.GetInstances();

				foreach (ManagementObject mo in moc)
				{
					if (TextTool.IsEmpty(CpuId))
					{
						try
						{
							CpuId = mo.Properties["ProcessorId"].Value.ToString();
						}
						catch (Exception)
						{ }

						if (TextTool.IsEmpty(CpuId))
						{
							try
							{
								CpuId = mo.Properties["Name"].Value.ToString();
							}
							catch (Exception)
							{ }
						}

						if (TextTool.IsEmpty(CpuId))
							CpuId = mo.Properties["Description"].Value.ToString();
					}
				}
			}
				//catch any exceptions that might be thrown
			catch (ManagementException e)
			{
				throw new ApplicationException(String.Format("Služba WMI nie je povolená - trieda Win32_Processor \r\n {0}", e.Message));
			}
			return CpuId;
		}

		#endregion

		#region HardwareID

		public static string GetBoardNumber()
		{
			return WmiIdentify("Win32_BaseBoard", "SerialNumber");
		}

		/// <summary>
		/// Returns the first non-empty value across instances, or an empty string if none has one.
		/// </summary>
		private static string WmiIdentify(string wmiClass, string wmiProperty)
		{
			string result = string.Empty;
			try
			{
				ManagementClass mClass = new ManagementClass(wmiClass);

				foreach (ManagementObject mo in mClass.GetInstances())
				{
					PropertyData pd = mo.Properties[wmiProperty];
					if (pd != null && pd.Value != null)
						result = Convert.ToString(pd.Value);

					if (!TextTool.IsEmpty(result))
						break;
					else
						result = string.Empty;
				}
			}
				//catch any exceptions that might be thrown
			catch (ManagementException e)
			{
				throw new ApplicationException(String.Format("TestWmi - Služba WMI nie je povolená - trieda {0} - {1} \r\n {2}", wmiClass, wmiProperty, e.Message));
			}

			return result;
		}
		#endregion

		#region TestObjects

		/// <summary>
		/// Succeeds if any instance matches. rf is replaced with rr before comparing, which is used
		/// to strip colons. The comparison is case-sensitive, unlike TestNet.
		/// </summary>
		private static bool TestWmi(string from, string atr, string val, string rf, string rr)
		{
			string result = string.Empty;
			ManagementClass mClass;
			ManagementObjectCollection moc;
			PropertyData pr;

			try
			{
				mClass = new ManagementClass(from);
				moc = mClass.GetInstances();
				foreach (ManagementObject mo in moc)
				{
					pr = mo.Properties[atr];
					if (pr != null && pr.Value != null)
					{
						result = pr.Value.ToString();
						if (!string.IsNullOrEmpty(rf))
							result = result.Replace(rf, rr);

						if (!string.IsNullOrEmpty(result) && string.Compare(result, val) == 0)
							return true;
					}
				}
			}
				//catch any exceptions that might be thrown
			catch (ManagementException e)
			{
				throw new ApplicationException(String.Format("TestWmi - Služba WMI nie je povolená - trieda {0} - {1} \r\n {2}", from, atr, e.Message));
			}

			return false;
		}

		public static bool TestProcesor(string id)
		{
			bool r = TestWmi("Win32_Processor", "ProcessorId", id, null, null);
			if (!r)
				r = TestWmi("Win32_Processor", "Name", id, null, null);
			if (!r)
				r = TestWmi("Win32_Processor", "Description", id, null, null);
			return r;
		}

		public static bool TestDisk(string id)
		{
			return TestWmi("Win32_LogicalDisk", "VolumeSerialNumber", id, null, null);
		}

		/// <summary>
		/// id may hold several ';'-separated MACs, and one match is enough. PCI adapters are
		/// checked first, then every adapter configuration.
		/// </summary>
		public static bool TestNet(string id)
		{
			try
			{
				ManagementClass adapters = new ManagementClass("Win32_NetworkAdapter");
				ManagementObjectCollection moc = adapters.GetInstances();
				foreach (ManagementObject adapter in moc)
				{
					using (adapter)
					{
						string wmiDeviceId = Convert.ToString(adapter["PNPDeviceID"]);
						string wmiMac = Convert.ToString(adapter["MacAddress"]);

						// Cislo zariadenia by malo byt vo formate kodu PCI a MAC by malo byt definovane
						if (!TextTool.IsEmpty(wmiMac) && wmiDeviceId.StartsWith("PCI\\", StringComparison.OrdinalIgnoreCase))
						{
							wmiMac = wmiMac.Replace(":", "");

							foreach (string m in id.Split(new char[] { ';' }))
							{
								if (String.Equals(wmiMac, m, StringComparison.OrdinalIgnoreCase))
								{
									// ak je MAC adresa lokalnej siete prava vratime pravu odpoved
									return true;
								}
							}
						}
					}
				}
			}
			//catch any exceptions that might be thrown
			catch (ManagementException e)
			{
				throw new ApplicationException(String.Format("TestWmi - Služba WMI nie je povolená - trieda Win32_NetworkAdapter \r\n {0}", e.Message));
			}

			// Ak sme nenasli pravu adresu skusime svetku, ktora ma odpovedat ak sa vyskytne taky pripad
			foreach (string m in id.Split(new char[] { ';' }))
			{
				if (TestWmi("Win32_NetworkAdapterConfiguration", "MacAddress", m, ":", ""))
					return true;
			}

			return false;
		}

		public static bool TestBoard(string id)
		{
			return TestWmi("Win32_BaseBoard", "SerialNumber", id, null, null);
		}
		#endregion


		/// <summary>
		/// _lock serializes access to the shared _netHasp. A logged-in network key is reused.
		/// Otherwise the local key is tried first, then the network key. If both fail, the thrown
		/// error carries both messages.
		/// </summary>
		public static decimal CTestKey()
		{
			decimal id = 0;
			lock(_lock)
			{
				if (_netHasp != null)
				{
					try
					{
						id = _netHasp.GetID();
					}
					catch (Exception)
					{
						// Znovu alokujen NetHasp pretoze nedosla komunikacia driveru
						NetHasp hasp = new NetHasp(GetPar(1, 85864), GetPar(2, 75699), 2);
						hasp.Login();
						id = hasp.GetID();
						// LogOutNetHasp acts on the _netHasp field, so the old session is logged
						// out here, before the field points at the new one.
						LogOutNetHasp();

						_netHasp = hasp;
					}
				}
				else
				{
					try
					{
						MemoHasp hasp = new MemoHasp(GetPar(1, 85864), GetPar(2, 75699));
						id = hasp.GetID();
					}
					catch (Exception l)
					{
						try
						{
							NetHasp hasp = new NetHasp(GetPar(1, 85864), GetPar(2, 75699), 2);
							hasp.Login();
							id = hasp.GetID();
							_netHasp = hasp;
						}
						catch (Exception f)
						{
							throw new HaspException(l.Message + "\r\n" + f.Message);
						}
					}

				}
			}
			return id;
		}

		private static object _lock = new object();
		private static NetHasp _netHasp = null;
		public static void LogOutNetHasp()
		{
			if (_netHasp != null)
			{
				try
				{
					_netHasp.Logout();
				}
				catch (Exception)
				{
				}
			}
		}
		/// <summary>
		/// Integer division truncates, e.g. a=1, b=10 gives 10/4+13 = 15. Any a other than 1 or 2
		/// gives 0.
		/// </summary>
		internal static int GetPar(int a, int b)
		{
			int result = 0;
			switch (a)
			{
				case 1:
					result = b / 4 + 13;
					break;
				case 2:
					result = b / 3 + 121;
					break;
			}
			return result;
		}

		/// <summary>
		/// Uzivatel pracujuci s licenciou.
		/// </summary>
		public static string CurentUserName
		{
			get
			{
				string result = "";
				// Returns an empty string if reading the identity throws.
				try
				{
					result = System.Threading.Thread.CurrentPrincipal.Identity.Name;
				}
				catch
				{
				}
				return result;
			}
		}
	}
}
