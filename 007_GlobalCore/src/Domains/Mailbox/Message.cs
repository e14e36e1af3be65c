/*
 * Holds one mailbox message as a bindable MvvmCross object, filled either through the constructor
 * or through its settable properties.
 */
using System;
using Apps.Core.Helpers;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Mailbox.Models;

namespace Global.Core.Domains.Mailbox
{
    public class Message : MvxNotifyPropertyChanged, IUserMessage
    {
        public Message() { }

        /// <summary>
        /// IsNew is assigned through its property, so construction already goes through
        /// SetProperty.
        /// </summary>
        public Message(
            int id,
            string content,
            DateTime displayUntil,
            bool isNew,
            string label,
            DateTime receiveDate,
            string subject,
            int userId,
            string imageUrl)
        {
            Id = id;
            Content = content;
            DisplayUntil = displayUntil;
            IsNew = isNew;
            Label = label;
            ReceiveDate = receiveDate;
            Subject = subject;
            UserId = userId;
            ImageUrl = imageUrl;
        }

        public string Content { get; set; }

        public DateTime DisplayUntil { get; set; }

        /// <summary>
        /// Only this property raises change notification, through SetProperty when the value
        /// differs, so bound views refresh when the mailbox marks the message read; changes to the
        /// other properties are not announced.
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { SetProperty(ref _isNew, value, "IsNew"); }
        }

        public string Label { get; set; }

        public DateTime ReceiveDate { get; set; }

        public string Subject { get; set; }

        public int UserId { get; set; }

        public string ImageUrl { get; set; }

        public int Id { get; set; }

        private bool _isNew;
    }
}
