/*
 * Builds a flat list of rows from the groups whenever the adapter needs it. Each group gives one
 * row, and only the open group is followed by one row per item. A tap asks the adapter which row
 * was hit, then either switches the open group or runs ChildClick. Open sets the open group and
 * tells the list to redraw. Count, GetRawItem and GetView each rebuild the rows from ItemsSource,
 * walking every group on each call.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Apps.Core.MvvmCross.Binding.View;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Droid.Views;
using MvvmCross.Plugins.Messenger;

namespace AppAndroid.Core.MvvmCross.Binding.Views
{
    /// <summary>
    /// A list of groups (ItemsSource; each group is the enumerable of its items) with one group open
    /// at a time: tapping a group shows its items below it and closes the group that was open, tapping
    /// it again closes it; tapping an item runs ChildClick with the item. Groups use the template
    /// local:MvxGroupItemTemplate, items local:MvxItemTemplate. When the data behind the list changes
    /// (MvxAccordionViewDataModificationMessage) the open group is closed and the list rebuilt.
    /// </summary>
    public class MvxAccordionView : ListView
    {
        private readonly AccordionAdapter _adapter;
        /// <summary>
        /// The token is kept in a field so the messenger subscription lives as long as the view.
        /// With no messenger registered, the open group is never closed automatically.
        /// </summary>
        private readonly MvxSubscriptionToken _modificationToken;

        public MvxAccordionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _adapter = new AccordionAdapter(context)
            {
                GroupTemplateId = attrs.GetAttributeResourceValue(null, "MvxGroupItemTemplate", 0),
                ItemTemplateId = attrs.GetAttributeResourceValue(null, "MvxItemTemplate", 0)
            };
            Adapter = _adapter;
            ItemClick += OnItemClick;

            IMvxMessenger messenger;
            if (Mvx.TryResolve(out messenger))
                _modificationToken = messenger.SubscribeOnMainThread<MvxAccordionViewDataModificationMessage>(m => _adapter.Open(null));
        }

        public IEnumerable ItemsSource
        {
            get { return _adapter.ItemsSource; }
            // The open group is cleared before the new source is set, so no group from the old
            // source stays open.
            set { _adapter.OpenGroup = null; _adapter.ItemsSource = value; }
        }

        public ICommand ChildClick { get; set; }

        private void OnItemClick(object sender, ItemClickEventArgs e)
        {
            // Positions index the flat rows. With group A open holding two items, then group B,
            // position 3 is B and positions 1 and 2 are A's items.
            var row = _adapter.Row(e.Position);
            if (row == null)
                return;

            // Groups are compared by reference, so tapping the open group closes it and tapping
            // another group opens that one instead.
            if (row.IsGroup)
                _adapter.Open(row.Item == _adapter.OpenGroup ? null : row.Item);
            else if (ChildClick != null && ChildClick.CanExecute(row.Item))
                ChildClick.Execute(row.Item);
        }

        private class RowItem
        {
            public object Item;
            public bool IsGroup;
        }

        private class AccordionAdapter : MvxAdapter
        {
            public AccordionAdapter(Context context) : base(context) { }

            public int GroupTemplateId { get; set; }
            public object OpenGroup { get; set; }

            public void Open(object group)
            {
                OpenGroup = group;
                NotifyDataSetChanged();
            }

            private List<RowItem> Rows()
            {
                var rows = new List<RowItem>();
                if (ItemsSource == null)
                    return rows;

                foreach (var group in ItemsSource)
                {
                    rows.Add(new RowItem { Item = group, IsGroup = true });
                    // Only a group that is itself enumerable shows items; an open group that is
                    // not enumerable adds no rows.
                    if (group == OpenGroup && group is IEnumerable)
                        rows.AddRange(((IEnumerable)group).Cast<object>().Select(x => new RowItem { Item = x }));
                }
                return rows;
            }

            public RowItem Row(int position)
            {
                var rows = Rows();
                // An out-of-range position gives null, which OnItemClick skips.
                return position >= 0 && position < rows.Count ? rows[position] : null;
            }

            /// <summary>
            /// With three groups, and one of them open holding four items, Count is 7.
            /// </summary>
            public override int Count { get { return Rows().Count; } }

            public override object GetRawItem(int position)
            {
                return Row(position)?.Item;
            }

            protected override View GetView(int position, View convertView, ViewGroup parent, int templateId)
            {
                var row = Row(position);
                // The template is picked by row kind; the templateId passed in is ignored.
                return GetBindableView(convertView, row.Item, row.IsGroup ? GroupTemplateId : ItemTemplateId);
            }
        }
    }
}
