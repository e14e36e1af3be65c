/*
 * Comment entry with an added isFunfact integer flag, serialized alongside the inherited members.
 */
using System.Runtime.Serialization;

namespace Collector.Model
{
    [DataContract]
    public class FunfactsVm : CommentVm
    {
        [DataMember(Name = "isFunfact")]
        public int IsFunfact;
    }
}
