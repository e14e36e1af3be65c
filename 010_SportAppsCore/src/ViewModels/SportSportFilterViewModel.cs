/*
 * Lists the available sports as selectable filter items, with a fixed "all sports" entry always at
 * the front. LoadData fetches the sports and rebuilds the list, keeping each sport's previous
 * selection by Id. It then announces the update through the messenger and the LoadingDone event.
 * PublishSportFilterMessageIfNeeded later sends the Ids of the selected items, but only once the
 * first load has finished.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Apps.Core.Infrastructure.Mvvm;
using MvvmCross.Plugins.Messenger;
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.WebApi;
using System.Linq;

namespace Sport.Apps.Core.ViewModels
{
    public class SportSportFilterViewModel : ViewModelBase
    {
        private readonly ISportApiClientProxy _sportApiClientProxy;

        /// <summary>
        /// This single instance is reused as the first entry on every reload, so its selection
        /// state carries across reloads.
        /// </summary>
        public readonly AllSportItemVm AllsportItem;
        public bool IsFistLoadingDone { get; set; }
        public bool IsLoadingData { get; set; }
        public string ParentName { get; set; }
        public EventHandler SelectedSportChanged;
        public EventHandler<SportSportFilterEventArgs> LoadingDone;


        private ObservableCollection<AppSportVm> _items = new ObservableCollection<AppSportVm>();

        public SportSportFilterViewModel(ISportApiClientProxy sportApiClientProxy)
        {
            _sportApiClientProxy = sportApiClientProxy;
            AllsportItem = new AllSportItemVm() { IsSelected = true };
            ParentName = "";
        }

        protected override async Task StartAsync()
        {
            await LoadData();
            IsFistLoadingDone = true;
            // IsFistLoadingDone is a plain auto-property, so the change is raised by hand for
            // bound views.
            RaisePropertyChanged(() => IsFistLoadingDone);
        }

        public async Task LoadData(bool forceRefresh = false)
        {
            // An overlapping call returns before the try block, so it neither reloads nor raises
            // LoadingDone.
            if (IsLoadingData) return;

            try
            {
                IsLoadingData = true;
                var sportItemsFromApi = await this.ExecuteAsync(ct => _sportApiClientProxy.GetSportsAsync(ct, forceRefresh), false, false);
                if (sportItemsFromApi != null)
                {
                    var sportItems = SportBuilder.MapApiSports(sportItemsFromApi);
                    var localItems = new ObservableCollection<AppSportVm>();
                    localItems.Add(AllsportItem);
                    if (sportItems != null)
                    {
                        var items = sportItems as AppSportVm[] ?? sportItems.ToArray();
                        for (int i = 0; i < items.Length; i++)
                        {
                            var item = items[i];
                            // Indexes start at 1 because position 0 is always taken by
                            // AllsportItem.
                            item.IndexInList = i + 1;
                            // Selection is read from the previous Items before they are replaced.
                            // For example, if football was selected, the freshly built football
                            // item stays selected.
                            var oldItem = Items.FirstOrDefault(x => x.Id == item.Id);
                            item.IsSelected = oldItem != null ? oldItem.IsSelected : false;
                            localItems.Add(item);
                        }

                        // The all-sports entry is selected only when no other sport is. If
                        // football alone was selected before, this gives false; with nothing else
                        // selected it gives true.
                        localItems[0].IsSelected = !localItems.Any(x => x.Id != AllsportItem.Id && x.IsSelected); 
                    }

                    // The whole collection is swapped through SetProperty rather than edited in
                    // place, so bindings see one change.
                    Items = localItems;

                    Messenger.Publish(new SportFilterItemUpdateMessage(this, ParentName));
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
            finally
            {
                IsLoadingData = false;
                // LoadingDone fires even when the API returned null or an exception was handled,
                // carrying whether this was a forced refresh.
                OnEventDataLoadingDone(new SportSportFilterEventArgs() { ForceRefresh = forceRefresh });
            }
        }

        public ObservableCollection<AppSportVm> Items
        {
            get { return _items; }
            set { SetProperty(ref _items, value); }
        }

        public IEnumerable<AppSportVm> SelectedItems
        {
            get { return Items.Where(x => x.IsSelected); }
        }

        public void PublishSportFilterMessageIfNeeded()
        {
            // Nothing is published until StartAsync has completed its first load.
            if (!IsFistLoadingDone) return;
            var sportIds = new List<int>();
            if (Items == null)
            {
                sportIds.Add(AllsportItem.Id);
            }
            else
            {
                // If nothing is selected, the published list is empty.
                sportIds.AddRange(SelectedItems.Select(x => x.Id));
            }
            Messenger.Publish(new SportFilterClickMessage(this, sportIds));
        }

        public virtual void OnEventDataLoadingDone(SportSportFilterEventArgs e)
        {
            // The handler is copied to a local first, so it cannot become null between the check
            // and the call.
            EventHandler<SportSportFilterEventArgs> h = LoadingDone;
            if (h != null)
            {
                h(this, e);
            }
        }

        protected override async Task OnLanguageChangedAsync()
        {
           // The list is reloaded with forceRefresh set before the base language handling runs.
           await LoadData(true);
           await base.OnLanguageChangedAsync();
        } 
    }

    public class SportSportFilterEventArgs : EventArgs
    {
        public bool ForceRefresh { get; set; }
    }

}
