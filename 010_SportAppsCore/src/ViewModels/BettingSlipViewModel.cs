/*
 * A concrete betting slip view model that fixes the base class's generic types to the flat recap
 * stake line and the recap bet placement view model. It forwards its injected services, in
 * declared order, to the base constructor and adds no behavior of its own.
 */
using Sport.Apps.Core.Builders.Flat;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Apps.Core.Infrastructure.Ui;
using Sport.Apps.Core.WebApi;

namespace Sport.Apps.Core.ViewModels
{
    public class BettingSlipViewModel : BettingSlipViewModelBase<AppFlatRecapStakeLine, AppRecapBetPlacementVm>
    {
        public BettingSlipViewModel(IRegularBettingSlipService bettingSlipService, 
            IBettingSlipConfigurationService bettingSlipConfigurationService, 
            IMessageBoxService messageBoxService, 
            ISportUserContext sportUserContext, 
            IRegularFlatRecapStakeLineBuilder flatRecapStakeLineBuilder, 
            ISportApiClientProxy apiClientProxy,
            ISportOddsService oddsService)
            : base(bettingSlipService, bettingSlipConfigurationService, messageBoxService, sportUserContext, flatRecapStakeLineBuilder, apiClientProxy, oddsService)
        {            
        }
    }
}
