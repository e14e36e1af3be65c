/*
 * Carries a document id and its front and back image bytes over the MvvmCross messenger. Two
 * comparers are provided: the message comparer treats messages as equal when sender, id and byte
 * content match, and it relies on the byte-array comparer for the content check.
 */
using System.Collections.Generic;
using System.Linq;
using Sport.Common;
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Domains.Account.Documents
{
    public class ByteArrayEqualityComparer : IEqualityComparer<byte[]>
    {
        public bool Equals(byte[] x, byte[] y)
        {
            if (x == y) return true;
            if (x == null || y == null) return false;

            if (x.Length != y.Length) return false;
            // Walks both arrays in step and stops at the first differing byte; for example,
            // {1,2,3} against {1,9,3} fails at index 1.
            return !x.Where((t, i) => !t.Equals(y[i])).Any();
        }

        public int GetHashCode(byte[] obj)
        {
            // Hashing by length is consistent with Equals because arrays with the same content
            // have the same length; every array of a given length shares one hash.
            return obj == null ? 0 : obj.Length;
        }
    }

    public class DocumentValidationResultMessage : MvxMessage
    {
        public int Id { get; private set; }
        public byte[] FrontBytes { get; private set; }
        public byte[] BackBytes { get; private set; }
        
        public DocumentValidationResultMessage(object sender, int id, byte[] frontBytes, byte[] backBytes) : base(sender)
        {
            Id = id;
            FrontBytes = frontBytes;
            BackBytes = backBytes;
        }

        public class EqualityComparer : IEqualityComparer<DocumentValidationResultMessage>
        {
            public bool Equals(DocumentValidationResultMessage x, DocumentValidationResultMessage y)
            {
                if (ReferenceEquals(x, y)) return true;
                if (ReferenceEquals(x, null) || ReferenceEquals(y, null)) return false;
                var comparer = new ByteArrayEqualityComparer();
                // Senders must be the same instance, while byte arrays are compared value by
                // value; a null array matches only another null.
                return ReferenceEquals(x.Sender, y.Sender) && x.Id == y.Id && comparer.Equals(x.FrontBytes, y.FrontBytes) && comparer.Equals(x.BackBytes, y.BackBytes);
            }

            public int GetHashCode(DocumentValidationResultMessage obj)
            {
                return obj == null ? 0 : obj.Id;
            }
        }
    }
}
