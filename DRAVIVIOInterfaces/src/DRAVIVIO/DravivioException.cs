using System;

namespace DRAVIVIO
{
    /// <summary>
    /// Carries an eDravivioException code; the exception message is just the code's name, so
    /// callers should switch on the code property.
    /// </summary>
    public class DravivioException : System.Exception
    {
        private eDravivioException m_code;

        public DravivioException(eDravivioException code)
            : base(code.ToString())
        {
            m_code = code;
        }
        
        public DravivioException(eDravivioException code, Exception inner)
            : base(code.ToString(), inner)
        {
            m_code = code;
        }

        public eDravivioException code
        {
            get
            {
                return m_code;
            }
        }

    }

}
