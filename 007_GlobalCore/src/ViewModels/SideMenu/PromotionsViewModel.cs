/*
 * Lists promotions in the side menu. `StartAsync` fetches them from the promotion service into
 * `Promotions`, and each assignment also refreshes `IsEmpty`. Choosing an item records it as
 * `SelectedPromotion` and navigates to `PromotionViewModel` with the promotion's id and type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Domains.Promotions;

namespace Global.Core.ViewModels.SideMenu
{
    public class PromotionsViewModel : NavigationViewModel
    {
        private readonly IPromotionService _promotionService;
        private ICollection<Promotion> _promotions;
        private Promotion _selectedPromotion;

        public PromotionsViewModel(IPromotionService promotionService)
        {
            _promotionService = promotionService;
            // The command can only execute for a non-null promotion, so `ExecuteSelect` can read
            // `promotion.Id` without checking.
            SelectCommand = new Command<Promotion>(ExecuteSelect, lm => lm != null);
        }

        public ICommand SelectCommand { get; private set; }

        public ICollection<Promotion> Promotions
        {
            get { return _promotions; }
            set
            {
                SetProperty(ref _promotions, value);
                // `IsEmpty` is computed from the list, so it needs its own notification whenever
                // the list is replaced.
                RaisePropertyChanged(() => IsEmpty);
            }
        }

        public bool IsEmpty
        {
            get
            {
                // True both before loading, when the list is null, and after loading an empty
                // list.
                return _promotions == null || !_promotions.Any();
            }
        }

        public Promotion SelectedPromotion
        {
            get { return _selectedPromotion; }
            set { SetProperty(ref _selectedPromotion, value); }
        }

        protected override async Task StartAsync()
        {
            // The loading bar is suppressed. Whatever list the service returns is assigned as is,
            // which also updates `IsEmpty`.
            List<Promotion> response = await this.ExecuteAsync(_promotionService.GetAsync, showsLoadingBar: false);
            Promotions = response;
        }

        private void ExecuteSelect(Promotion promotion)
        {
            SelectedPromotion = promotion;
            ShowViewModel<PromotionViewModel>(new PromotionViewModel.NavigationArgs
            {
                PromotionId = promotion.Id,
                PromotionType = promotion.Type
            });
        }
    }
}
