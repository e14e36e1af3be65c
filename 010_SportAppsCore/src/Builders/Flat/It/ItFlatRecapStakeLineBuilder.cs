/*
 * Extends the shared recap stake line builder with AAMS ticket details for the It variant. A
 * confirmation header line is added only when the recap carries ticket info, and it holds a copy
 * of that info with the timestamp reformatted. Each confirmation selection line built by the base
 * class gets the selection's AAMS number from the ticket mapping and, for It selections, a PAL -
 * AVV label.
 */
using System;
using System.Collections.ObjectModel;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat.It;

namespace Sport.Apps.Core.Builders.Flat.It
{
    public class ItFlatRecapStakeLineBuilder :
        FlatRecapStakeLineBuilderBase<ItAppFlatRecapStakeLine, ItAppRecapBetPlacementVm>, IItFlatRecapStakeLineBuilder
    {
        /// <summary>
        /// Adds nothing when the recap has no ticket info, so the header line is optional in the
        /// output.
        /// </summary>
        protected override void AddConfirmationHeaderDetails(ObservableCollection<ItAppFlatRecapStakeLine> flatStakesRecap, ItAppRecapBetPlacementVm recap)
        {
            if (recap.TicketInfo != null)
                flatStakesRecap.Add(GetConfirmationHeaderDetails(recap));
        }

        private static ItAppFlatRecapStakeLine GetConfirmationHeaderDetails(ItAppRecapBetPlacementVm recap)
        {
            var confirmationHeaderDetails = new ItAppFlatRecapStakeLine
            {
                FlatStakeLineType = FlatStakeLine.ConfirmationHeaderDetails,
                TicketInfo = MapTicketInfo(recap.TicketInfo)
            };

            return confirmationHeaderDetails;
        }

        /// <summary>
        /// Starts from the base line and then overwrites two fields. SelectionAamsNumber becomes
        /// null when the ticket info, its mapping, or the entry for this selection id is missing.
        /// PalAvvLabel is set only for IItAppSelectionBettingSlipVm selections whose two ids are
        /// both positive: PalId 12 and AvvId 345 give "12 - 345"; otherwise the base value is kept.
        /// </summary>
        protected override ItAppFlatRecapStakeLine GetConfirmationSelectionLine(IAppSelectionBettingSlipVm selection, ItAppRecapBetPlacementVm recap)
        {
            var confirmationSelectionLine = base.GetConfirmationSelectionLine(selection, recap);

            string selectionAamsNumber = null;

            if (recap.TicketInfo != null &&
                recap.TicketInfo.TicketsMapping != null &&
                recap.TicketInfo.TicketsMapping.ContainsKey(selection.Id))
            {
                selectionAamsNumber = recap.TicketInfo.TicketsMapping[selection.Id];
            }

            confirmationSelectionLine.SelectionAamsNumber = selectionAamsNumber;

            var itSelection = selection as IItAppSelectionBettingSlipVm;
            if (itSelection != null && itSelection.PalId > 0 && itSelection.AvvId > 0)
                confirmationSelectionLine.PalAvvLabel = itSelection.PalId + " - " + itSelection.AvvId;

            return confirmationSelectionLine;
        }

        /// <summary>
        /// Builds a new AamsTicketInfo from the given one field by field, passing only the
        /// timestamp through the reformatting below; null input gives null.
        /// </summary>
        private static AamsTicketInfo MapTicketInfo(AamsTicketInfo ticketInfo)
        {
            if (ticketInfo == null)
                return null;

            return new AamsTicketInfo
            {
                AamsUserId = ticketInfo.AamsUserId,
                FiscalCode = ticketInfo.FiscalCode,
                UserFiscalCode = ticketInfo.UserFiscalCode,
                LicenseId = ticketInfo.LicenseId,
                FirstName = ticketInfo.FirstName,
                LastName = ticketInfo.LastName,
                TimeStampt = ParseAndConvertTicketTimeStampt(ticketInfo.TimeStampt),
                TicketsMapping = ticketInfo.TicketsMapping,
                AreAllStakesConfirmed = ticketInfo.AreAllStakesConfirmed,
                HasPendingStakes = ticketInfo.HasPendingStakes
            };
        }

        /// <summary>
        /// TryParse and ToString both use the current culture, and the "/" in the pattern is that
        /// culture's date separator. Output has a two-digit day and month, a four-digit year and a
        /// 24-hour clock. Strings that fail to parse, null included, are returned as they came.
        /// </summary>
        private static string ParseAndConvertTicketTimeStampt(string dateStringFromApi)
        {
            DateTime dateTime;

            return DateTime.TryParse(dateStringFromApi, out dateTime)
                ? dateTime.ToString("dd/MM/yyyy HH:mm")
                : dateStringFromApi;
        }
    }
}
