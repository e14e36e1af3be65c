using MvvmCross.Plugins.Messenger;

namespace Sport.Apps.Core.Messages
{
    /// <summary>
    /// This message is to notify ui client that a pricer button has been pressed. 
    /// </summary>
    public class SelectionClickMessage : MvxMessage
    {
        /// <summary>
        /// Id of the selection whose pricer button was pressed.
        /// </summary>
        public int SelectionId { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// X, Y, BtnWidth and BtnHeight give the pressed button's position and size, for use by UI
        /// animations.
        /// </summary>
        public int X { get; set; }

        public int Y { get; set; }

        public int BtnWidth { get; set; }

        public int BtnHeight { get; set; }

        public SelectionClickMessage(object sender, int id, string text, int x, int y, int btnWidth, int btnHeight)
            : base(sender)
        {
            SelectionId = id;
            Text = text;
            X = x;
            Y = y;
            BtnWidth = btnWidth;
            BtnHeight = btnHeight;
        }
    }
}
