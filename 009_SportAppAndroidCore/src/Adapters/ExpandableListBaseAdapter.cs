/*
 * Adapts a collection of sticky groups to Android's expandable list contract on top of the
 * MvvmCross binding adapter. Each group supplies a header Key and indexable flat lines. Group and
 * child views are inflated and bound through the base GetBindableView. Subclasses choose the
 * header layout through GetGroupTemplateId and handle child taps in OnClick. Groups must be
 * assigned before the list asks for groups or children, because only GroupCount tolerates a null
 * collection.
 */
using System;
using System.Collections.ObjectModel;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Sport.AppAndroid.Core.Helpers;
using Sport.AppAndroid.Core.Infrastucture;
using Sport.Apps.Core.Vm;

namespace Sport.AppAndroid.Core.Adapters
{
    public abstract class ExpandableListBaseAdapter : MvxAdapter, IExpandableListAdapter, View.IOnClickListener
    {
        #region Fields

        private ObservableCollection<AppStickyGroup<AppStickyHeader, AppFlatLine>> _groups;
        /// <summary>
        /// When true, GetChildView registers this adapter as the click listener of each child view
        /// it builds, so taps reach OnClick.
        /// </summary>
        public bool CanNavigateOnDetail = false;

        #endregion Fields

        #region Constructors

        public ExpandableListBaseAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        #endregion Constructors

        #region Properties

        protected ObservableCollection<AppStickyGroup<AppStickyHeader, AppFlatLine>> Groups
        {
            get { return _groups; }
            set
            {
                // Only the field changes; nothing tells the list to refresh after a new collection
                // is assigned.
                if (!Equals(_groups, value))
                {
                    _groups = value;
                }
            }
        }

        #endregion Properties

        public int GroupCount
        {
            get { return Groups == null ? 0 : Groups.Count; }
        }

        public Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            // The line is wrapped so it can be passed as a Java object; neither index is
            // range-checked here.
            return new JavaObjectWrapper<AppFlatLine> { Obj = Groups[groupPosition][childPosition] };
        }

        public long GetChildId(int groupPosition, int childPosition)
        {
            // A child id is only its position within its group, and GetCombinedChildId passes it
            // through unchanged. For example, child 0 of group 2 and child 0 of group 5 both get
            // id 0.
            return childPosition;
        }

        public int GetChildrenCount(int groupPosition)
        {
            return Groups[groupPosition].Count;
        }

        public View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            var item = Groups[groupPosition][childPosition];
            // The layout is chosen from each line by SportElementLayoutSelector, so one group can
            // mix child layouts.
            var v = base.GetBindableView(convertView, item, SportElementLayoutSelector.GetFlatTemplateId(item));
            if (CanNavigateOnDetail)
                v.SetOnClickListener(this);
            return v;
        }

        public long GetCombinedChildId(long groupId, long childId)
        {
            return childId;
        }

        public long GetCombinedGroupId(long groupId)
        {
            return groupId;
        }

        public Java.Lang.Object GetGroup(int groupPosition)
        {
            return new JavaObjectWrapper<AppStickyHeader> { Obj = Groups[groupPosition].Key };
        }

        public long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            var header = Groups[groupPosition].Key;
            return base.GetBindableView(convertView, header, GetGroupTemplateId(header));
        }

        /// <summary>
        /// Maps a header to the layout resource that GetGroupView inflates for it.
        /// </summary>
        public abstract int GetGroupTemplateId(AppStickyHeader header);

        public bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public void OnGroupCollapsed(int groupPosition)
        {
        }

        public void OnGroupExpanded(int groupPosition)
        {
        }

        public abstract void OnClick(View v);
    }
}
