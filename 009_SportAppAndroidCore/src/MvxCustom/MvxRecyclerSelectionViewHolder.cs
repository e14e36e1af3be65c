/*
 * Recycler view holder that reports taps on its item view through the Selected event, passing the
 * holder's current adapter position, and detaches its click handler on dispose.
 */
#region

using System;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Support.RecyclerView;

#endregion

namespace Sport.AppAndroid.Core.MvxCustom
{
    public class MvxRecyclerSelectionViewHolder : MvxRecyclerViewHolder
    {
        private readonly View _itemView;

        public delegate void SelectionEventHandler(int position);
        public event SelectionEventHandler Selected;

        public MvxRecyclerSelectionViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            _itemView = itemView;
            _itemView.Click -= itemView_Click; //ensure we only attached once
            _itemView.Click += itemView_Click;
        }

        private void itemView_Click(object sender, EventArgs e)
        {
            if (Selected != null)
                Selected(AdapterPosition);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_itemView != null)
                {
                    _itemView.Click -= itemView_Click;
                }
            }

            base.Dispose(disposing);
        }
    }
}
