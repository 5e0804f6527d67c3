/*
 * Wraps a native HASP key routine, Hasp.hasp, which takes a service code and four in/out integer
 * registers. The wrapper offers a key-type test, a presence check, ID reading, and word and block
 * reads and writes. Every call goes through the same fields p1 to p4, and all operations except
 * IsHASP4 first call CheckHasp, which overwrites those registers. Failures surface as a
 * HaspException carrying the text that Hasp.GetErrorDescription gives for the code in p3.
 * CheckHasp instead stores that text in Message and returns false.
 */
using System;
using PRILEREN;
using System.Runtime.InteropServices;
using Terra.Managment;

namespace Terra.Managment
{
    public class MemoHasp
    {
        /// <summary>
        /// p1 to p4 are shared in/out registers. Each method sets only the inputs it needs, so
        /// registers it does not set carry whatever the previous call left. seed and lptnum are
        /// never assigned in this class, so every call passes 0 for them.
        /// </summary>
        int p1, p2, p3, p4, service, seed, lptnum;
        int passw1 = 0; 
        int passw2;
        string _message;

        public MemoHasp(int passwOne, int passwTwo)
        {
            passw1 = passwOne;
            passw2 = passwTwo;
        }

        public string Message{
            get { return _message; }
        }
        
        /// <summary>
        /// Zisti ci sa jedna o HSP4
        /// </summary>
        /// <returns></returns>
        public bool IsHASP4()
        {
            service = 8;
            p1 = p2 = p3 = p4 = 0;

            // All four registers are zeroed first, so the answer in p1 depends only on this call.
            Hasp.hasp(service, seed, lptnum, passw1, passw2, ref p1, ref p2, ref p3, ref p4);
            if (p1 == 1)
                return true;
            return false;
        }
        public bool CheckHasp()
        {
            service = 1;
            Hasp.hasp(service, seed, lptnum, passw1, passw2, ref p1, ref p2, ref p3, ref p4);
            // A zero in p1 means the check failed, and p3 then holds the code turned into text for
            // Message.
            if (p1 == 0)
            {
                _message = "HASP Error: " + Hasp.GetErrorDescription(p3, 0);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Vráti ID kľúča
        /// </summary>
        public decimal GetID()
        {
             // Each operation runs CheckHasp first and turns its failure into a HaspException with
             // the same message.
             if (! CheckHasp())
                 throw new HaspException(_message);
            service = 6;
             Hasp.hasp(service, seed, lptnum, passw1, passw2, ref p1, ref p2, ref p3, ref p4);
             if (p3 != 0) throw new HaspException(Hasp.GetErrorDescription(p3, 0));
            // The ID is p2 times 65536 plus p1; for example, p2 = 1 and p1 = 2 give 65538.
            return Convert.ToDecimal(p2 * 65536 + p1);
        }
        /// <summary>
        /// Precita WORD z HASPu
        /// </summary>
        /// <param name="adres">adresa</param>
        public int ReadWord(int adres)
        {
             if (! CheckHasp()) 
                 throw new HaspException(_message);
            service = 3;
            p1 = adres;

            Hasp.hasp(service, seed, lptnum, passw1, passw2, ref p1, ref p2, ref p3, ref p4);
      
            // A non-zero p3 is an error code; otherwise p2 holds the word read from the given
            // address.
            if (p3 != 0) throw new HaspException(Hasp.GetErrorDescription(p3, 0));
            return p2;
        }

        /// <summary>
        /// Zapisuje WORD na HASP
        /// </summary>
        /// <param name="adres">adresa</param>
        /// <param name="val">hodnota</param>
        public void WriteWord(int adres, int val)
        {
            if (!CheckHasp()) 
                throw new HaspException(_message); 
            service = 4;
            p1 = adres;

            // The address goes in p1 and the value in p2, and success is judged by p3 alone.
            p2 = val;

            Hasp.hasp(service, seed, lptnum, passw1, passw2, ref p1, ref p2, ref p3, ref p4);

            if (p3 != 0) throw new HaspException(Hasp.GetErrorDescription(p3, 0));
        }
        public byte[] ReadBlock(int adres, int len)
        {
            if (!CheckHasp()) throw new HaspException(_message); 
            service = 50;
            p1 = adres;
            p2 = len;

            // The buffer holds twice len bytes; len 8 gives 16 bytes.
            byte[] buffer = new byte[(int)p2 * 2];

            // Pinning keeps the array fixed in memory while the native call uses its address,
            // which is passed in the fourth register slot. The finally block unpins it even when
            // an error is thrown.
            GCHandle gch = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            IntPtr addrBuffer = gch.AddrOfPinnedObject();
            {
                try
                {
                    Hasp.hasp(service, seed, lptnum, passw1, passw2, ref p1, ref p2, ref p3, ref addrBuffer);
                    if (p3 != 0) throw new HaspException(Hasp.GetErrorDescription(p3, 0));
                }
                finally
                { gch.Free(); }
            }
          
            return buffer;
        }
        public void WriteBlock(int addres, int length, byte[] buffer)
        {
            if (!CheckHasp()) throw new HaspException(_message); 
            service = 51;
            p1 = addres; // Offset parameter
            p2 = length; // Length parameter
            // The caller's array is pinned and passed as is, with length placed in p2 as given.
            GCHandle gch = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            IntPtr addrBuffer = gch.AddrOfPinnedObject();
            {
                try
                {
                    Hasp.hasp(service, seed, lptnum, passw1, passw2, ref p1, ref p2, ref p3, ref addrBuffer);
                    if (p3 != 0) throw new HaspException(Hasp.GetErrorDescription(p3, 0));
                }
                finally
                { gch.Free(); }
            }
        }
    }
}
