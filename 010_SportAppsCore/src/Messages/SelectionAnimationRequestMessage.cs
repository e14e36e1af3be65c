/*
 * A selection-click message sent again as a request to animate that selection, carrying the same
 * id, text, position and button size.
 */
using MvvmCross.Plugins.Messenger;

namespace Sport.Apps.Core.Messages
{
    /// <summary>
    /// Request to animate a selection.
    /// </summary>
    public class SelectionAnimationRequestMessage : SelectionClickMessage
    {
        public SelectionAnimationRequestMessage(object sender, int id, string text, int x, int y, int btnWidth, int btnHeight)
            : base(sender, id, text, x, y, btnWidth, btnHeight)
        {
        }

        /// <summary>
        /// Copies every field of an existing click message under a new sender, so a click can be
        /// passed on as an animation request.
        /// </summary>
        public SelectionAnimationRequestMessage(object sender, SelectionClickMessage selectionClickEvent)
            : base(sender, selectionClickEvent.SelectionId, selectionClickEvent.Text, selectionClickEvent.X, selectionClickEvent.Y, selectionClickEvent.BtnWidth, selectionClickEvent.BtnHeight)
        {
        }
    }
}
