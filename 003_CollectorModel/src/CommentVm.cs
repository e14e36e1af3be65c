/*
 * Data contract for a single comment entry; each DataMember Name fixes the serialized key, so a
 * field can be renamed without changing its key.
 */
using System.Runtime.Serialization;

namespace Collector.Model
{
    [DataContract]
    public class CommentVm
    {
        [DataMember(Name = "id")]
        public int Id;

        [DataMember(Name = "sequence")]
        public int Sequence;
        [DataMember(Name = "time")]
        public int? Time;
        [DataMember(Name = "libelle")]
        public string Libelle;
        [DataMember(Name = "picto")]
        public int? Picto;
        [DataMember(Name = "isBold")]
        public int? IsBold;
    }
}
