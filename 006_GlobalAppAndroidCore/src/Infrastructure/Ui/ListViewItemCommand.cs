/*
 * Pairs a display title with an action for list items. The extensions project a sequence of these
 * pairs into a list or an array of titles.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace Global.AppAndroid.Core.Infrastructure.Ui
{
    internal class ListViewItemCommand
    {
        public ListViewItemCommand(string title, Action command)
        {
            Title = title;
            Command = command;
        }
        
        public string Title { get; private set; }
        
        public Action Command { get; private set; }
    }

    internal static class ListViewItemCommandExtensions
    {
        /// <summary>
        /// Both extensions enumerate the source once and keep its order. A null title stays as a
        /// null entry.
        /// </summary>
        public static List<string> ToTitleList(this IEnumerable<ListViewItemCommand> items)
        {
            return items.Select(m => m.Title).ToList();
        }

        public static string[] ToTitleArray(this IEnumerable<ListViewItemCommand> items)
        {
            return items.Select(m => m.Title).ToArray();
        }
    }
}
