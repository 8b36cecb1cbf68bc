/*
 * Data contract for a user, password and domain; GetReportingServerCredentials returns it, and the
 * example prints Domain\User from it.
 */
namespace MinoTia.RS.DataContracts
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class UPD {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Domain { get; set; }
        }
    }
