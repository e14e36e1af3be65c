/*
 * Chooses a different row layout for each kind of line in a flattened betting-slip recap list.
 * GetBindableView swaps the template id for items that are AppFlatRecapStakeLine according to
 * their FlatStakeLineType, then hands that id to the MvvmCross base adapter to inflate and bind.
 * Any other item keeps the template id that was passed in.
 */
using System;
using Android.Content;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Enumerations;

namespace Sport.AppAndroid.Core.Adapters
{
    public class SportRecapStakeAdapter : MvxAdapter
    {
        public SportRecapStakeAdapter(Context context) : base(context)
		{
		}

        public SportRecapStakeAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        /// <summary>
        /// Runs for each row; the template id is replaced before the base call, so the base call
        /// receives the line-specific layout.
        /// </summary>
        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            var line = dataContext as AppFlatRecapStakeLine;
            if (line != null)
                templateId = GetFlatTemplateId(line.FlatStakeLineType);
            return base.GetBindableView(convertView, dataContext, templateId);
        }

        /// <summary>
        /// Maps each of the eight handled line kinds to its layout resource. Any other value throws
        /// ArgumentOutOfRangeException, so a new line kind needs a case here before it can appear
        /// in the list.
        /// </summary>
        private int GetFlatTemplateId(FlatStakeLine stakeLine)
        {
            int templateId;
            switch (stakeLine)
            {
                case FlatStakeLine.ConfirmationHeader:
                    templateId = Resource.Layout.sport_bettingslip_recap_flat_confirmation_header;
                    break;
                case FlatStakeLine.ConfirmationHeaderDetails:
                    templateId = Resource.Layout.sport_bettingslip_recap_flat_confirmation_header_details;
                    break;
                case FlatStakeLine.ConfirmationStakeHeader:
                    templateId = Resource.Layout.sport_bettingslip_recap_flat_header_item;
                    break;
                case FlatStakeLine.ConfirmationSelectionLine:
                    templateId = Resource.Layout.sport_bettingslip_recap_flat_selection_item;
                    break;
                case FlatStakeLine.ConfirmationStakeFooter:
                    templateId = Resource.Layout.sport_bettingslip_recap_flat_footer_item;
                    break;
                case FlatStakeLine.ConfirmationFooter:
                    templateId = Resource.Layout.sport_bettingslip_recap_flat_confirmation_footer;
                    break;
                 // The second-chance kinds have only a header and a selection layout among these
                 // cases, with no second-chance footer.
                 case FlatStakeLine.SecondChanceHeader:
                    templateId = Resource.Layout.sport_bettingslip_recap_flat_secondchance_header;
                    break;
                case FlatStakeLine.SecondChanceSelectionLine:
                    templateId = Resource.Layout.sport_bettingslip_recap_flat_secondchance_selection_item;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("stakeLine", stakeLine, null);
            }
            return templateId;
        }
    }
}
