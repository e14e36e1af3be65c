/*
 * Event arguments carrying a single settable visibility flag.
 */
using System;

public class SportGridVisibilityEventArgs : EventArgs
{
    public bool IsVisible { get; set; }
}
