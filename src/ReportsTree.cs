/*
 * Data contract for one folder of reports: its name, its slash-rooted path, the report paths
 * directly in it, and its subfolders as nested trees of the same shape.
 */
namespace MinoTia.RS.DataContracts
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ReportsTree {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Path { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReportsTree[] Folders { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Reports { get; set; }
        }
    }
