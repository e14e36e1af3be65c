/*
 * Messenger message pairing an integer id with the photo's raw bytes; both are set in the
 * constructor, and the array reference passed in is stored as given.
 */
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Events
{
    public class PhotoTakenMessage : MvxMessage
    {
        public int Id { get; private set; }
        public byte[] Bytes { get; private set; }

        public PhotoTakenMessage(object sender, int id, byte[] bytes)
            : base(sender)
        {
            Id = id;
            Bytes = bytes;
        }
    }
}
