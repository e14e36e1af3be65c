/*
 * Subscribes an async action to PropertyChanged. Any exception the action throws goes to an
 * IErrorHandler resolved from Mvx when the failure happens. The handler is returned so the caller
 * can detach it later with -=.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Apps.Core;
using Cirrious.CrossCore;

namespace Apps.Core.Infrastructure.Mvvm {
    public static class NotifyPropertyChangedExtensions {
        public static PropertyChangedEventHandler AsyncSubscribeToPropertyChanged(this INotifyPropertyChanged subject, Func<object, PropertyChangedEventArgs, Task> action) {
            // A null subject returns null and nothing is subscribed.
            if(subject == null)
                return null;

            var handler = new PropertyChangedEventHandler(async (s, e) => {
                try {
                    await action(s, e);
                }
                catch(Exception ex) {
                    Mvx.Resolve<IErrorHandler>().Handle(ex);
                }
            });

            subject.PropertyChanged += handler;

            return handler;
        }
    }
}
