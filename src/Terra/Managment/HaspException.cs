using System;

namespace Terra.Managment
{
    /// <summary>
    /// Chyba pri práci s hardwarovým kľúčom.
    /// </summary>
    public class HaspException : ApplicationException
    {
        public HaspException(string message) : base(message)
        {
        }
    }
}
