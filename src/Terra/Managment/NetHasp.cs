using PRILEREN;
using PRILEREN.HaspEnums;
using System;

namespace Terra.Managment
{
  /// <summary>
  /// Popis: Trieda pre obsluhu netového HASP.
  /// </summary>
  public class NetHasp
  {
    #region Internal private properties - vnutorne private premene
    /// <summary>
    /// p1 to p4 take the outputs of each service call and are overwritten by the next one, so GetID
    /// reads them right after its own call.
    /// </summary>
    private int p1;
    private int p2;
    private int p3;
    private int p4;
    private int service;
    private int seed;
    private int prgnum;
    /// <summary>
    /// Status goes into separate fields, so the status query leaves p1 to p4 untouched.
    /// </summary>
    private int laststatus1;
    private int laststatus2;
    private int laststatus3;
    private int laststatus4;
    #endregion Internal private properties - vnutorne private premene

    public int passw1;
    public int passw2;

    #region Constructor - konstruktor
    /// <param name="passwOne">Parameter 1 pri zavolaní metód NetHasp.</param>
    /// <param name="passwTwo">Parameter 2 pri zavolaní metód NetHasp.</param>
    /// <param name="pnum">Program number.</param>
    public NetHasp(int passwOne, int passwTwo, int pnum)
    {
      passw1 = passwOne;
      passw2 = passwTwo;
      prgnum = pnum;
    }
    #endregion Constructor - konstruktor

    /// <summary>
    /// Metóda vykonáva login do sietového HASP. Musí sa vykonať vždy pred zavolaním metódy
    /// GetID.
    /// </summary>
    public void Login()
    {
      // set the program function (NetHASP - login)
      service = (int)HASP_SERVICE.NETHASP_LOGIN;
      // Success is judged only by the NETHASP_LASTSTATUS query that follows, so it must stay
      // directly after this call. A nonzero laststatus1 means failure.
      Hasp.hasp(service,
          seed,
          prgnum,
          passw1,
          passw2,
          ref p1,
          ref p2,
          ref p3,
          ref p4);

      //get the actual program status 
      service = (int)HASP_SERVICE.NETHASP_LASTSTATUS;
      Hasp.hasp(service,
          seed,
          prgnum,
          passw1,
          passw2,
          ref laststatus1,
          ref laststatus2,
          ref laststatus3,
          ref laststatus4);

      // is a error reported in LastStatus1 ?
      if (laststatus1 != 0)
      {
        // laststatus3 is passed with the main code to build the error text.
        throw new HaspException("Login failed: " + Hasp.GetErrorDescription(laststatus1, laststatus3));
      }
    }
    /// <summary>
    /// Odhláseie sa zo siete. Túto metodu je potrebné volať po vykonaní všetkých akcií nad
    /// ključom.
    /// </summary>
    public void Logout()
    {
      // set the program function (NetHASP - logout)
      service = (int)HASP_SERVICE.NETHASP_LOGOUT;
      // Same call-then-status pattern as Login. A failure throws, so no later step in the caller
      // runs.
      Hasp.hasp(service,
          seed,
          prgnum,
          passw1,
          passw2,
          ref p1,
          ref p2,
          ref p3,
          ref p4);

      //get the actual program status 
      service = (int)HASP_SERVICE.NETHASP_LASTSTATUS;
      Hasp.hasp(service,
          seed,
          prgnum,
          passw1,
          passw2,
          ref laststatus1,
          ref laststatus2,
          ref laststatus3,
          ref laststatus4);

      // is a error reported in LastStatus1 ?
      if (laststatus1 != 0)
      {
        throw new HaspException("Logout failed: " + Hasp.GetErrorDescription(laststatus1, laststatus3));
      }
    }

    /// <summary>
    /// Pýta sa HASP na jeho kod. Vrátova kód vo formáte 
    /// decimal.
    /// </summary>
    /// <returns>Return decimal value based on bytes from 
    /// get i bytes.</returns>
    public decimal GetID()
    {
      // set the program function (NetHASP - hasp id)
      service = (int)HASP_SERVICE.NETHASP_HASPID;
      // Login must have succeeded on this instance first.
      Hasp.hasp(service,
          seed,
          prgnum,
          passw1,
          passw2,
          ref p1,
          ref p2,
          ref p3,
          ref p4);

      //get the actual program status 
      service = (int)HASP_SERVICE.NETHASP_LASTSTATUS;
      Hasp.hasp(service,
          seed,
          prgnum,
          passw1,
          passw2,
          ref laststatus1,
          ref laststatus2,
          ref laststatus3,
          ref laststatus4);

      // is a error reported in LastStatus1 ?
      if (laststatus1 != 0)
      {
        throw new HaspException("Get ID failed: " + Hasp.GetErrorDescription(laststatus1, laststatus3));
      }
      // p2 forms the upper part and p1 the lower part: p2 = 3, p1 = 5 gives 3 * 65536 + 5 =
      // 196613. The sum is computed in int before the conversion to decimal.
      return Convert.ToDecimal(p2 * 65536 + p1);
    }
  }
}
