/*
 * Typed property-changed delegate whose sender is T; the in modifier makes it contravariant in T.
 */
using System.ComponentModel;

namespace Apps.Core.Infrastructure
{
    public delegate void PropertyChangedEventHandler<in T>(T sender, PropertyChangedEventArgs e);
}
