/*
 * Captures a photo for one document: Init stores the document id, and PhotoTaken publishes the
 * bytes with that id, then closes the screen.
 */
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Events;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Mvvm;
using MvvmCross.Plugins.Messenger;

namespace Global.Core.ViewModels
{
    public class DocumentsTakePictureViewModel : NavigationViewModel
    {
        private readonly IMessenger _messenger;
        private int _id;
        public DocumentsTakePictureViewModel(IMessenger messenger)
        {
            ShellCustomization = new ShellCustomization(false, true, false, false, false, false, false, null, true, false, false, false, false);
            _messenger = messenger;
        }

        /// <summary>
        /// Must run before PhotoTaken, because the published message carries this id.
        /// </summary>
        public void Init(int id)
        {
            _id = id;
        }

        /// <summary>
        /// The message is published before the screen closes.
        /// </summary>
        public void PhotoTaken(byte[] bytes)
        {
            _messenger.Publish(new PhotoTakenMessage(this, _id, bytes));
            this.Close(this);
        }
    }
}
