/*
 * List adapter for the recap screen's mixed items. It picks each row's layout from the item's
 * view-model type and gives every position its own view type. For the three limit fields of a
 * ComLimit item, it adds a focus handler that empties the field on entry. When the user leaves a
 * field empty, unparsable or negative, the handler puts the previous value back. The text is held
 * in one shared field between focus gain and focus loss.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Binding.ExtensionMethods;
using Cirrious.CrossCore.Exceptions;
using Global.Core.ViewModels.Auth.Recap;

namespace Global.AppAndroid.Core.Views.Auth.Recap
{
    public class RecapListAdapter : MvxAdapterWithChangedEvent
    {
        public RecapListAdapter(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Text of the limit field that last gained focus. It is set on focus gain, then read and
        /// cleared on focus loss.
        /// </summary>
        string _current;

        /// <summary>
        /// There is one view type per item, so 4 items give 4 types. GetItemViewType returns the
        /// position, so a recycled row is only reused at its own position and never with another
        /// item's layout.
        /// </summary>
        public override int ViewTypeCount
        {
            get { return this.ItemsSource.Count(); }
        }

        public override int GetItemViewType(int position)
        {
            return position;
        }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            try
            {
                // The templateId argument is ignored; the layout comes from the item's type
                // through GetTemplateId.
                var bindableView = base.GetBindableView(convertView, dataContext, GetTemplateId(dataContext));
                // Only the limit item's daily, weekly and monthly EditTexts get the focus handler.
                if (dataContext is ComLimitRecapItemViewModel)
                {
                    var dailyView = bindableView.FindViewById<EditText>(Resource.Id.global_recap_comlimits_daily);
                    dailyView.FocusChange += EditTextOnFocusChange;
                    var weeklyView = bindableView.FindViewById<EditText>(Resource.Id.global_recap_comlimits_weekly);
                    weeklyView.FocusChange += EditTextOnFocusChange;
                    var monthlyView = bindableView.FindViewById<EditText>(Resource.Id.global_recap_comlimits_monthly);
                    monthlyView.FocusChange += EditTextOnFocusChange;
                }

                return bindableView;
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }

        void EditTextOnFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            var editText = sender as EditText;
            if (editText == null)
                return;
            
            if (e.HasFocus)
            {
                // On entry the current value is saved and the field is emptied, so the user types
                // a fresh amount.
                _current = editText.Text;
                editText.Text = null;
            }
            else
            {
                decimal amount;
                // On exit, an empty, unparsable or negative entry is replaced by the saved value,
                // or by "0" when the saved value is empty or not above zero. Parsing uses the
                // current culture. Examples: saved 50 and typed abc gives 50; saved 0 and typed -3
                // gives 0; typed 20 stays 20.
                if (string.IsNullOrEmpty(editText.Text) || !decimal.TryParse(editText.Text, out amount) || amount < 0)
                    editText.Text = string.IsNullOrEmpty(_current) || decimal.Parse(_current) <=0  ? "0" : _current;

                // Cleared so that the next focus gain starts with no saved value.
                _current = null;
            }
        }

        private int GetTemplateId(object dataContext)
        {
            // The type checks run in order and the first match wins; seven item view-model types
            // are mapped.
            if (dataContext is TermsAndConditionsRecapItemViewModel)
                return Resource.Layout.global_recap_termsandconditions;
            if (dataContext is ContractAcceptanceRecapItemViewModel)
                return Resource.Layout.global_recap_contractacceptance;
            if (dataContext is ComLimitRecapItemViewModel)
                return Resource.Layout.global_recap_comlimits;
            if (dataContext is ArjelMessageRecapItemViewModel)
                return Resource.Layout.global_recap_arjelmessage;
            if (dataContext is PatronymicNameRecapItemViewModel)
                return Resource.Layout.global_recap_patronymicname;
            if (dataContext is DataValidationRecapItemViewModel)
                return Resource.Layout.global_recap_datavalidation;
            if (dataContext is ActivationCodeRecapItemViewModel)
                return Resource.Layout.global_recap_activationcode;

            // Any other item type throws, so a new recap item view model needs a layout added
            // here.
            throw new Exception("Unknown recap item");
        }
    }
}
