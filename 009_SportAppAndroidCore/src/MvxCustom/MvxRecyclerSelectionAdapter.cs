/*
 * Drives a RecyclerView list where exactly one row at a time uses the selected layout.
 * GetItemViewType compares each position with _selectedPosition, and InflateViewForHolder turns
 * that type into SelectedItemTemplateId or ItemTemplateId. A tap reported through a holder's
 * Selected event moves _selectedPosition, rebinds the new and old rows so they switch layouts, and
 * raises PositionChanged.
 */
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;
using System;

namespace Sport.AppAndroid.Core.MvxCustom
{
    public class MvxRecyclerSelectionAdapter : MvxRecyclerAdapter
    {
        private const int NormalTypeId = 0;
        private const int SelectedTypeId = 1;

        /// <summary>
        /// Starts at 0, so the first row shows the selected layout until something else is chosen.
        /// </summary>
        private int _selectedPosition = 0;
        private int _selectedItemTemplateId;
        private MvxRecyclerSelectionViewHolder _viewHolder;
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
        public int SelectedPosition
        {
            get { return _selectedPosition; }
            set
            {
                // Setting this does not notify the RecyclerView; rows already on screen keep their
                // layout until they are rebound.
                _selectedPosition = value;
            }
        }

        public event EventHandler PositionChanged;

        /// <summary>
        /// Uses the binding context MvvmCross reports as current at construction time.
        /// </summary>
        public MvxRecyclerSelectionAdapter() : this(MvxAndroidBindingContextHelpers.Current())
        {
        }

        public MvxRecyclerSelectionAdapter(IMvxAndroidBindingContext bindingContext)
            : base(bindingContext)
        {
        }

        public override int GetItemViewType(int position)
        {
            return _selectedPosition == position ? SelectedTypeId : NormalTypeId;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            var view = InflateViewForHolder(parent, viewType, context);

            _viewHolder = new MvxRecyclerSelectionViewHolder(view, context)
            {
                Click = this.ItemClick,
                LongClick = ItemLongClick,
            };
            _viewHolder.Selected -= new MvxRecyclerSelectionViewHolder.SelectionEventHandler(viewHolder_Selection);
            _viewHolder.Selected += new MvxRecyclerSelectionViewHolder.SelectionEventHandler(viewHolder_Selection);

            return _viewHolder;
        }

        private void viewHolder_Selection(int position)
        {
            int oldPosition = _selectedPosition;
            _selectedPosition = position;
            // Both rows are notified so the new one rebinds as selected and the old one as normal;
            // tapping the selected row again notifies it twice and it stays selected.
            NotifyItemChanged(position);
            NotifyItemChanged(oldPosition);
            
            if(PositionChanged != null)
                PositionChanged(this, EventArgs.Empty);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_viewHolder != null)
                {
                    // Only the holder kept in _viewHolder, the last one created, is detached and
                    // disposed here.
                    _viewHolder.Selected -= new MvxRecyclerSelectionViewHolder.SelectionEventHandler(viewHolder_Selection);
                    _viewHolder.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            int templateId = viewType == SelectedTypeId ? SelectedItemTemplateId : ItemTemplateId;
            return bindingContext.BindingInflate(templateId, parent, false);
        }
    }
}
