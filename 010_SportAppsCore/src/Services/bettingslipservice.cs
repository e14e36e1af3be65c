/*
 * Regular betting slip service that adds no behaviour of its own. It fixes the base class's recap
 * type to AppRecapBetPlacementVm and passes every dependency straight to the base constructor.
 */
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.WebApi;
using Apps.Core;
using Sport.Business.Enumerations;

namespace Sport.Apps.Core.Services
{
	public class BettingSlipService : BettingSlipServiceBase<AppRecapBetPlacementVm>, IRegularBettingSlipService
	{
		public BettingSlipService(global::Apps.Core.Infrastructure.IMessenger messenger, ISportApiClientProxy sportApiClientProxy, ISportUserContext sportUserContext, ISportOddsService sportOddsService, IBettingSlipStore bettingSlipStore, global::Apps.Core.Infrastructure.IErrorHandler errorHandler, global::Apps.Core.Infrastructure.Ui.IMessageBoxService messageBoxService)
			: base(messenger, sportApiClientProxy, sportUserContext, sportOddsService, bettingSlipStore, errorHandler, messageBoxService)
		{
		}
	}
}
