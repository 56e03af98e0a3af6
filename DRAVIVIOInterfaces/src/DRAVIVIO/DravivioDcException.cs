using System.Runtime.Serialization;

namespace DRAVIVIO
{
    /// <summary>
    /// The fault every Dc service contract declares; it carries an eDravivioException code and a
    /// message across the service boundary.
    /// </summary>
    [DataContractAttribute]
    public class DravivioDcException
    {
        public DravivioDcException()
        {
        }

        public DravivioDcException(eDravivioException code, string message)
        {
            this.code = code;
            this.message = message;
        }

        [DataMemberAttribute]
        public eDravivioException code { get; set; }
        [DataMemberAttribute]
        public string message { get; set; }
    }
}
