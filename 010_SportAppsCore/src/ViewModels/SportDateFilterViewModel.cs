/*
 * Keeps a list of date filter items starting from the current day, pages more dates onto it, and
 * publishes a DateFilterClickMessage when the selected date changes after the first load. Start
 * loads the first page and selects its first item before setting IsFistLoadingDone, so that
 * initial selection is not published. LoadData and AddDatesPage both raise LoadingDone when
 * finished.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Apps.Core.Infrastructure.Mvvm;
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Vm.Calendar;

namespace Sport.Apps.Core.ViewModels
{
    public class SportDateFilterViewModel : ViewModelBase
    {
        private readonly IDateFilterBuilder _dateFilterBuilder;

        public event EventHandler LoadingDone;

        public EventHandler SelectedDateChanged;
        public EventHandler Scrolled;
        public bool IsFistLoadingDone { get; set; }

        /// <summary>
        /// Range passed for each batch of dates, both the first page and each added page.
        /// </summary>
        private const int DatesPageSize = 25;
        /// <summary>
        /// Time of the last LoadData, used to tell whether the day has changed since.
        /// </summary>
        private DateTime? _lastDayDatesWhereLoaded;
        private ObservableCollection<AppDateFilterItemVm> _items = new ObservableCollection<AppDateFilterItemVm>();
        private AppDateFilterItemVm _selectedItem = new AppDateFilterItemVm();

        public SportDateFilterViewModel(IDateFilterBuilder dateFilterBuilder)
        {
            _dateFilterBuilder = dateFilterBuilder;
        }

        public override void Start()
        {
            base.Start();
            LoadData();
            SelectedItem = Items.FirstOrDefault();
            IsFistLoadingDone = true;
            RaisePropertyChanged(() => IsFistLoadingDone);
        }

        public void LoadData(bool shouldUpdateSelectedItem = false)
        {
            var now = DateTime.Now;

            ObservableCollection<AppDateFilterItemVm> itemsCollection;

            // Taken before Items is replaced, since the position is looked up in the current
            // collection.
            var selectPosition = GetSelectedPosition();

            // On the same day the already loaded dates, added pages included, are rebuilt through
            // the builder; on a new day, or the first load, the list restarts with one page from
            // now.
            if (_lastDayDatesWhereLoaded != null && now.IsSameDay(_lastDayDatesWhereLoaded.Value))
            {
                var dateItemsVm =
                    Items
                        .Select(x => x.Date);

                itemsCollection = new ObservableCollection<AppDateFilterItemVm>(_dateFilterBuilder.ConvertToDateFilterItemCollection(dateItemsVm).ToList());
            }
            else
            {
                var nowDates = DateTimeHelper.GetDatesByRange(now, DatesPageSize);

                itemsCollection = new ObservableCollection<AppDateFilterItemVm>(_dateFilterBuilder.ConvertToDateFilterItemCollection(nowDates));
            }

            Items = itemsCollection;

            _lastDayDatesWhereLoaded = now;

            // The selection moves to the new first item only when asked and the old selection was
            // at position 0, which GetSelectedPosition also returns when Items or SelectedItem is
            // null.
            if (shouldUpdateSelectedItem && selectPosition == 0)
            {
                SelectedItem = Items.FirstOrDefault();
            }

            OnEventDataLoadingDone(null);
        }

        public ObservableCollection<AppDateFilterItemVm> Items
        {
            get { return _items; }
            set { SetProperty(ref _items, value, "Items"); }
        }

        public AppDateFilterItemVm SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;

                // No property notification is raised here; the message is the only signal, and
                // only once the first load is done.
                if (IsFistLoadingDone)
                    PublishDateFilterMessage();
            }
        }

        public int GetSelectedPosition()
        {
            if (Items == null || SelectedItem == null)
                return 0;

            return AppDateFilterItemVmVmExtension.FindIndex(SelectedItem, Items);
        }

        private void PublishDateFilterMessage()
        {
            Messenger.Publish(new DateFilterClickMessage(this, SelectedItem));
        }

        protected virtual void OnEventDataLoadingDone(EventArgs e)
        {
            if (LoadingDone != null)
            {
                LoadingDone(this, e);
            }
        }

        protected override async System.Threading.Tasks.Task OnLanguageChangedAsync()
        {
            LoadData();
            await base.OnLanguageChangedAsync();
        }

        public void AddDatesPage()
        {
            // Continues from the day after the last item, so Items must not be empty; a last item
            // on day D starts the new page at D+1.
            var lastNowDate = Items.Last().Date.AddDays(1);

            var nowDates = DateTimeHelper.GetDatesByRange(lastNowDate, DatesPageSize);

            var dateFilterItems = _dateFilterBuilder.ConvertToDateFilterItemCollection(nowDates);

            Items.AddRange(new ObservableCollection<AppDateFilterItemVm>(dateFilterItems));
            OnEventDataLoadingDone(null);
        }
    }
}
