/*
 * Drives a RecyclerView list where several rows can be selected together and the row at
 * AllSelectedPosition acts as an exclusive "all" entry. A row's view type depends on whether the
 * view model's SelectedItems holds an item with that IndexInList, and that type picks the normal
 * or the selected layout. Taps arrive from each holder's Selected event in viewHolder_Selection,
 * which flips IsSelected on the shared view model items, rebinds the affected rows and raises
 * PositionChanged. SynchronizeItems applies only the "all" rule and reports the changed position
 * to its caller instead of notifying.
 */
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;
using System;
using Android.Widget;
using Sport.AppAndroid.Core.Converters;

namespace Sport.AppAndroid.Core.MvxCustom
{
    using System.Collections.Generic;
    using System.Linq;
    using Android.OS;
    using Sport.Apps.Core.ViewModels;
    using Sport.Apps.Core.Vm;

    public class MvxRecyclerMultiSelectionAdapter : MvxRecyclerAdapter
    {
        private readonly SportSportFilterViewModel _sportFilterViewModel;
        /// <summary>
        /// Layout id inflated for rows of the selected view type; it has to be set before such a
        /// row is first created, because InflateViewForHolder reads it then.
        /// </summary>
        private int _selectedItemTemplateId;
        /// <summary>
        /// Re-entry guard for SynchronizeItems: a nested call made while one is running returns
        /// without doing anything.
        /// </summary>
        private bool _isSynchronizing;
        /// <summary>
        /// Holds only the most recently created view holder, and Dispose works on this one
        /// reference.
        /// </summary>
        private MvxRecyclerSelectionViewHolder _viewHolder; 
        private int NormalTypeId = 0;
        private int SelectedTypeId = 1;
        public  int AllSelectedPosition = 0;
        public virtual int SelectedItemTemplateId
        {
            get
            {
                return _selectedItemTemplateId;
            }
            set
            {
                if (_selectedItemTemplateId == value)
                    return;

                _selectedItemTemplateId = value;
            }
        }

        public event EventHandler PositionChanged;

        public MvxRecyclerMultiSelectionAdapter(IMvxAndroidBindingContext bindingContext, SportSportFilterViewModel sportFilterViewModel)
            : base(bindingContext)
        {
            _sportFilterViewModel = sportFilterViewModel;
        }
    

        public override int GetItemViewType(int position)
        {
           // The selected layout applies while SelectedItems holds an item with this IndexInList,
           // found by a linear scan on every call.
           return _sportFilterViewModel.SelectedItems.Any(x => x.IndexInList == position) ? SelectedTypeId : NormalTypeId;
        }
        
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            var view = InflateViewForHolder(parent, viewType, context);

            _viewHolder = new MvxRecyclerSelectionViewHolder(view, context)
            {
                Click = this.ItemClick, LongClick = ItemLongClick,
            };
            _viewHolder.Selected -= new MvxRecyclerSelectionViewHolder.SelectionEventHandler(viewHolder_Selection);
            _viewHolder.Selected += new MvxRecyclerSelectionViewHolder.SelectionEventHandler(viewHolder_Selection);

            return _viewHolder;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_viewHolder != null)
                {
                    _viewHolder.Selected -= new MvxRecyclerSelectionViewHolder.SelectionEventHandler(viewHolder_Selection);
                    _viewHolder.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void viewHolder_Selection(int position)
        {
            if(position < 0)
                return;

            // Example with rows 0 (all), 1 and 2: tapping 0 clears 1 and 2, selects only 0, then
            // rebinds every row that was selected before plus row 0.
            if (position == AllSelectedPosition)
            {
                // Snapshot taken before the loop below changes any flag, so the rows notified are
                // those selected beforehand.
                var selectedItems = _sportFilterViewModel.SelectedItems.ToList();
                // Select only All sport
                foreach (var item in _sportFilterViewModel.Items)
                {
                    item.IsSelected = item.IndexInList == position;
                }
                foreach (var item in selectedItems.Select(x => x.IndexInList))
                {
                    NotifyItemChanged(item);
                }
                NotifyItemChanged(AllSelectedPosition);
            }
            else
            {
                // Select sport
                var sport = _sportFilterViewModel.Items.FirstOrDefault(x => x.IndexInList == position);
                if (sport == null)
                    return;
                // Ordinary rows toggle, so a second tap on the same row deselects it.
                sport.IsSelected = !sport.IsSelected;
                NotifyItemChanged(sport.IndexInList);

                // Deselect Allsport
                var allsport = _sportFilterViewModel.Items.FirstOrDefault(x => x.IndexInList == AllSelectedPosition);
                if (allsport != null)
                {
                    var isAllSelected = allsport.IsSelected;
                    // The all row is on exactly when no other row is selected: tapping 2 with only
                    // 0 on turns 2 on and 0 off, and tapping 2 again turns 0 back on.
                    allsport.IsSelected = !_sportFilterViewModel.Items.Any(x => x.IndexInList != AllSelectedPosition && x.IsSelected);
                    if (isAllSelected != allsport.IsSelected)
                        NotifyItemChanged(AllSelectedPosition);
                }
            }
            // Reached by both branches; negative positions and rows with no matching item return
            // earlier without raising the event.
            OnPositionChanged(EventArgs.Empty);         
        }

        private void OnPositionChanged(EventArgs e)
        {
            // Copying the delegate keeps the null check and the call on the same handler list if a
            // subscriber detaches in between.
            var handler = PositionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            int templateId = viewType == SelectedTypeId ? SelectedItemTemplateId : ItemTemplateId;
            return bindingContext.BindingInflate(templateId, parent, false);
        }

        /// <summary>
        /// Same all-row rule as a tap, but nothing is notified here; if the flag changed, its
        /// position is added to updatedItemPositions for the caller to rebind, and a null set just
        /// skips that report.
        /// </summary>
        public void SynchronizeItems(HashSet<int> updatedItemPositions)
        {
            if (_isSynchronizing)
                return;            
            try
            {
                _isSynchronizing = true;
                
                // Deselect Allsport
                var allsport = _sportFilterViewModel.Items.FirstOrDefault(x => x.IndexInList == AllSelectedPosition);
                if (allsport != null)
                {
                    var isAllSelected = allsport.IsSelected;
                    allsport.IsSelected = !_sportFilterViewModel.Items.Any(x => x.IndexInList != AllSelectedPosition && x.IsSelected);
                    if (isAllSelected != allsport.IsSelected && updatedItemPositions != null)
                    {
                        updatedItemPositions.Add(allsport.IndexInList);
                    }
                }
               
            }
            finally
            {
                _isSynchronizing = false;
            }
        }
    }
}
