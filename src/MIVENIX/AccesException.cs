using System;

namespace MIVENIX
{
    public enum codeAcces { PeriphNotConnected }

    /// <summary>
    /// Accès impossible, avec sa raison
    /// </summary>
    public class AccesException : Exception
    {
        public codeAcces code;

        public AccesException(codeAcces v_code)
            : base(v_code.ToString())
        {
            code = v_code;
        }
    }
}
