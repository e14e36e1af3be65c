/*
 * Holds one question-and-answer pair from the contact screen's help list, along with whether it is
 * expanded. ToggleVisibilityCommand flips IsSelected and then passes this item to the callback
 * given at construction, which lets the owner collapse the other items.
 */
using System;
using Cirrious.MvvmCross.ViewModels;

namespace Global.Core.ViewModels.SideMenu.Other
{
    public class ContactFaqItemViewModel : MvxNotifyPropertyChanged
    {
        private readonly Action<ContactFaqItemViewModel> _onItemCollapsed;
        private bool _isSelected;
        public ContactFaqItemViewModel(Action<ContactFaqItemViewModel> onItemCollapsed)
        {
            _onItemCollapsed = onItemCollapsed;
            ToggleVisibilityCommand = new MvxCommand(ToggleVisibility);
        }

        public string Question { get; set; }
        public string Answer { get; set; }

        public bool IsSelected { get { return _isSelected; } set { SetProperty(ref _isSelected, value); } }
        public IMvxCommand ToggleVisibilityCommand { get; private set; }

        private void ToggleVisibility()
        {
            IsSelected = !_isSelected;
            // The callback runs after the flip, so it sees the item's new state.
            _onItemCollapsed(this);
        }
    }
}
