using MvvmCross.Plugins.Messenger;

namespace Apps.Core.MvvmCross.Binding.View
{
    /// <summary>
    /// The data behind an accordion list changed; the view rebuilds its groups.
    /// </summary>
    public class MvxAccordionViewDataModificationMessage : MvxMessage
    {
        public MvxAccordionViewDataModificationMessage(object sender)
            : base(sender)
        {
        }
    }
}
