/*
 * Keeps sport events both as sticky groups and as one flat list of headers and lines, with
 * collapsible groups. Derived classes fill the staging TmpFlatStickyGroups and then call
 * SynchronizeGroups. That copies staging into a new FlatStickyGroups and rebuilds
 * FlatStickyNoGroups from headers and the lines of open groups. _groupClose holds a collapsed flag
 * per staging index. Tapping a header through LineTouch toggles its flag and rebuilds the flat
 * list, while tapping a line navigates.
 */
using Apps.Core;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Messages;
using Apps.Core.WebApi;

using Cirrious.CrossCore.Core;

using Global.Core.Domains.Translations;

using Sport.Apps.Core.Infrastructure;

using System.Linq;

using Sport.Apps.Core.Vm;
using Sport.Apps.Core.WebApi;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

using Sport.Apps.Core.Helpers;

namespace Sport.Apps.Core.ViewModels
{
    public abstract class SportBaseWithFlatStickyGroupsViewModel : SportBaseViewModelWithTimer, ISportEventsViewModel
    {
        /// <summary>
        /// Staging collection filled by derived classes; _groupClose indexes follow its order, null
        /// entries included.
        /// </summary>
        private ObservableCollection<AppStickyGroup<AppStickyHeader, AppFlatLine>> _tmpFlatStickyGroups;
        private ObservableCollection<AppStickyGroup<AppStickyHeader, AppFlatLine>> _flatStickyGroups;
        private List<object> _flatStickyNoGroups;

        /// <summary>
        /// One flag per TmpFlatStickyGroups entry, where true means collapsed; null until the first
        /// SynchronizeGroups.
        /// </summary>
        private bool[] _groupClose;

        protected SportBaseWithFlatStickyGroupsViewModel(ISportUserContext sportUserContext) : base(sportUserContext)
        {
            this.TmpFlatStickyGroups = new ObservableCollection<AppStickyGroup<AppStickyHeader, AppFlatLine>>();
            this.FlatStickyGroups = new ObservableCollection<AppStickyGroup<AppStickyHeader, AppFlatLine>>();
            this.FlatStickyNoGroups = new List<object>();
        }

        public ObservableCollection<AppStickyGroup<AppStickyHeader, AppFlatLine>> FlatStickyGroups
        {
            // The getter lazily creates an ItemsChangeObservableCollection, while assignments such
            // as SynchronizeFlatStickyGroups store a plain ObservableCollection.
            get { return _flatStickyGroups ?? (_flatStickyGroups = new ItemsChangeObservableCollection<AppStickyGroup<AppStickyHeader, AppFlatLine>>()); }
            set 
            { 
                _flatStickyGroups = value;
                this.RaisePropertyChanged(() => this.FlatStickyGroups);
            }
        }

        public ObservableCollection<AppStickyGroup<AppStickyHeader, AppFlatLine>> TmpFlatStickyGroups
        {
            get { return this._tmpFlatStickyGroups ?? (this._tmpFlatStickyGroups = new ObservableCollection<AppStickyGroup<AppStickyHeader, AppFlatLine>>()); }
            set
            {
                this._tmpFlatStickyGroups = value;
                this.RaisePropertyChanged(() => this.TmpFlatStickyGroups);
            }
        }
        
        public List<object> FlatStickyNoGroups
        {
            get { return _flatStickyNoGroups; }
            set
            {
                _flatStickyNoGroups = value;
                RaisePropertyChanged(() => FlatStickyNoGroups);
            }
        }

        protected void ClearTmpFlatStickyGroups()
        {
            TmpFlatStickyGroups.Clear();
        }


        private void ClearFlatStickyNoGroups()
        {
            FlatStickyNoGroups.Clear();
            if (_groupClose != null)
            {
                // Dropping the flags makes the next SynchronizeFlatStickyNoGroups allocate a fresh
                // all-false array, so each SynchronizeGroups reopens every group.
                _groupClose.DisposeIfDisposable();
                _groupClose = null;
            }
        }

        /// <summary>
        /// True when the item's group is open and every other non-null group is collapsed; it stops
        /// at the first mismatch. Example: flags [true, false, true] with item as the key of group
        /// 1 gives true, while flags [false, false, true] stop at group 0 with false.
        /// </summary>
        public bool IsAllGroupClosedButItem(AppStickyHeader item)
        {
            var areAllGrouClosed = true;
            var index = 0;
            foreach (var group in TmpFlatStickyGroups)
            {
                areAllGrouClosed &= group == null || ((group.Key == item) ? !_groupClose[index] : _groupClose[index]);
                index++;
                if (!areAllGrouClosed)
                {
                    break;
                }
            }

            return areAllGrouClosed;
        }

        protected void SynchronizeGroups()
        {
            // Order matters: clearing before rebuilding resets the collapse flags to the new group
            // count.
            SynchronizeFlatStickyGroups();
            ClearFlatStickyNoGroups();
            SynchronizeFlatStickyNoGroups();
        }

        private void SynchronizeFlatStickyGroups()
        {
            var newGroup = new ObservableCollection<AppStickyGroup<AppStickyHeader, AppFlatLine>>();
            foreach (var outrightGroup in TmpFlatStickyGroups)
            {
                newGroup.Add(outrightGroup);
            }

            // Assigning a new collection raises a single FlatStickyGroups change instead of one
            // per added group.
            FlatStickyGroups = newGroup;
        }

        private void SynchronizeFlatStickyNoGroups()
        {
            if (_groupClose == null || _groupClose.Length == 0 || _groupClose.Length != TmpFlatStickyGroups.Count)
            {
                _groupClose = new bool[TmpFlatStickyGroups.Count];
            }

            var newList = new List<object>();
            var sectionPosition = 0;
            var index = 0;
            foreach (var group in TmpFlatStickyGroups)
            {
                if (group != null)
                {
                    // Headers and their lines share the section position, which advances by the
                    // header plus all lines in the group. Example: A with 2 lines and B with 3 put
                    // A and its lines at 0 and B and its lines at 3.
                    group.Key.SectionPosition = sectionPosition;
                    newList.Add(group.Key);
                    if (!_groupClose[index])
                    {
                        foreach (var flat in group)
                        {
                            flat.SectionPosition = sectionPosition;
                            newList.Add(flat);
                        }
                    }

                    sectionPosition += 1 + group.Count;
                }

                index++;
            }

            FlatStickyNoGroups = newList;
        }

        public ICommand LineTouch
        {
            get
            {
                // A new command instance is built on every get. Items that are not AppFlatLine are
                // treated as possible headers.
                return new AsyncCommand<object>(async (item) =>
                    {
                        AppFlatLine flatLine = item as AppFlatLine;
                        if (flatLine != null)
                        {
                            await NavigationHelper.NavigateToAsync(flatLine, this);
                        } 
                        else
                        {
                            HandleAppStickyHeader(item);
                        }
                    });
            }
        }

        private void HandleAppStickyHeader(object item)
        {
            var header = item as AppStickyHeader;
            if (header == null) return;

            var index = 0;
            foreach (var group in TmpFlatStickyGroups)
            {
                if (group != null && group.Key == header)
                {
                    // Toggles only the first group whose key is this exact header instance; an
                    // unknown header toggles nothing but still rebuilds.
                    _groupClose[index] = !_groupClose[index];
                    break;
                }

                index++;
            }

            var newList = new List<object>();
            int indexHeader = 0, indexGroup = 0;
            foreach (var group in TmpFlatStickyGroups)
            {
                if (group != null)
                {
                    group.Key.SectionPosition = indexGroup;
                    newList.Add(group.Key);

                    var itemsInGroup = 0;
                    if (!_groupClose[indexHeader])
                    {
                        foreach (var flat in group)
                        {
                            flat.SectionPosition = indexGroup;
                            newList.Add(flat);
                        }
                        // Unlike SynchronizeFlatStickyNoGroups, positions here count only shown
                        // lines. Example: A with 2 lines collapsed and B with 3 open put A at 0
                        // and B and its lines at 1.
                        itemsInGroup = group.Count;
                    }

                    indexGroup += 1 + itemsInGroup;
                }

                // Null groups add nothing to the list but still advance the flag index, keeping it
                // aligned with TmpFlatStickyGroups.
                indexHeader++;
            }

            FlatStickyNoGroups = newList;
        }
    }
}
