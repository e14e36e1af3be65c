/*
 * Regulation form fragment that fills a country spinner and checks the bank name, BIC and IBAN
 * fields as they change, tinting each field's background green or red from the view model's error
 * flags. These checks run only when the view model is a PtRegulationViewModel, reached through VM,
 * and every text and focus handler tests VM for null before calling the Check methods, which then
 * use it freely. Bank name and BIC text changes are not checked until the field first loses focus.
 * As an IReactToSoftKeyboardView it also scrolls the form when the keyboard would cover the
 * focused field.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AppAndroid.Core.Infrastructure;
using AppAndroid.Core.Infrastructure.Ui;
using AppAndroid.Core.Infrastructure.Ui.InputMask;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Payment;
using Global.Core.ViewModels.LegalAuthentication;
using Global.Core.ViewModels.LegalAuthentication.Pt;

namespace Global.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(IRegulationViewModel))]
    public class RegulationView : GlobalNavigationFragment<IRegulationViewModel>, IReactToSoftKeyboardView
    {
        private ScrollView _scrollView;

        private EditText _bicEditText;
        private EditText _ibanEditText;
        private PtIbanEditText _ibanMaskEditText;
        private EditText _bankNameEditText;

        /// <summary>
        /// Each flag stays true until its field first loses focus, and while it is true, text
        /// changes skip the check, so text typed before that first blur is not tinted.
        /// </summary>
        private bool _bankFirstFocus = true;
        private bool _bicFirstFocus = true;

        public RegulationView(): base(Resource.Layout.global_regulation_layout, Resource.Id.global_regulation_container_footer)
        {
        }
        /// <summary>
        /// This is null when the bound view model is any other IRegulationViewModel, which turns
        /// off every field check below.
        /// </summary>
        private PtRegulationViewModel VM => ViewModel as PtRegulationViewModel;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // Each spinner row shows the CountryRegulation's CountryName, and the drop-down list
            // uses global_country_layout rows.
            var adapter = new BindSimpleViewAdapter<TextView, CountryRegulation>((v, x) =>
            {
                v.Text = x.CountryName;
            }, Activity.BaseContext, (IMvxAndroidBindingContext)BindingContext)
            {
                DropDownItemTemplateId = Resource.Layout.global_country_layout
            };

            var vv = view.FindViewById<MvxSpinner>(Resource.Id.global_country_list);
            vv.Adapter = adapter;
            
            _scrollView = view.FindViewById<ScrollView>(Resource.Id.global_regulation_scrollview);

            _bicEditText = view.FindViewById<EditText>(Resource.Id.global_bank_bic_text);
            _bicEditText.FocusChange += Bic_FocusChange;
            _bicEditText.AfterTextChanged += Bic_AfterTextChanged;

            _ibanEditText = view.FindViewById<EditText>(Resource.Id.global_bank_iban_text);
            _ibanEditText.AfterTextChanged += Iban_AfterTextChanged;
            _ibanMaskEditText = view.FindViewById<PtIbanEditText>(Resource.Id.global_bank_iban_text_mask);
            // The plain and masked IBAN fields share one handler, which tints whichever field
            // raised the event.
            _ibanMaskEditText.AfterTextChanged += Iban_AfterTextChanged;

            _bankNameEditText = view.FindViewById<EditText>(Resource.Id.global_bank_name_text);
            _bankNameEditText.FocusChange += Bank_FocusChange;
            _bankNameEditText.AfterTextChanged += Bank_AfterTextChanged;
            
            return view;
        }
        
        
        private void CheckBankName()
        {   
            // The finished flag is set before HasBankError is read, and SrcIn then replaces the
            // background's colours with green or red while keeping its alpha.
            VM.HasFinishedEditingBank = true;
            
            if (!VM.HasBankError)
                _bankNameEditText.Background.SetColorFilter(new Color(ContextCompat.GetColor(Application.Context, Resource.Color.green)), PorterDuff.Mode.SrcIn);
            else
                _bankNameEditText.Background.SetColorFilter(new Color(ContextCompat.GetColor(Application.Context, Resource.Color.red)), PorterDuff.Mode.SrcIn);
        }
        private void Bank_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {   
            if (!_bankFirstFocus && VM != null)
            {
                CheckBankName();
            }
        }

        private void Bank_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (!e.HasFocus && VM != null)
            {
                _bankFirstFocus = false;
                CheckBankName();
            }
        }
        
        
        private async Task CheckIban(EditText editText)
        {
            // The view model's IBAN state is refreshed first, and the flags are read only after
            // that await completes.
            await VM.FinishEditingIban(true);

            if (editText != null)
            {
                // The tint changes only when the IBAN is fully filled or still equals the literal
                // mask placeholder, so a partly typed IBAN keeps its previous tint.
                if (VM.IbanFullyField || VM.Iban.Equals("__-____-____-____-____-____-_"))
                {
                    if (!VM.HasIbanError) editText.Background.SetColorFilter(new Color(ContextCompat.GetColor(Application.Context, Resource.Color.green)), PorterDuff.Mode.SrcIn);
                    else editText.Background.SetColorFilter(new Color(ContextCompat.GetColor(Application.Context, Resource.Color.red)), PorterDuff.Mode.SrcIn);
                }
            }
        }

        private async void Iban_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            var editText = sender as EditText;

            // Empty text skips the check, so a cleared field keeps its last tint.
            if (!string.IsNullOrEmpty(editText.Text) && VM != null)
            {
                await CheckIban(editText);
            }
        }
        
        private void CheckBIC()
        {
            // This follows the same order as CheckBankName: the BIC finished flag is set first,
            // and then HasBicError picks green or red.
            VM.HasFinishedEditingBic = true;
            
            if (!VM.HasBicError)
                _bicEditText.Background.SetColorFilter(new Color(ContextCompat.GetColor(Application.Context, Resource.Color.green)), PorterDuff.Mode.SrcIn);
            else
                _bicEditText.Background.SetColorFilter(new Color(ContextCompat.GetColor(Application.Context, Resource.Color.red)), PorterDuff.Mode.SrcIn);
        }
        private void Bic_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (!e.HasFocus && VM != null)
            {
                _bicFirstFocus = false;
                CheckBIC();
            }
        }
        private void Bic_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            if (!_bicFirstFocus && VM != null)
            {
                CheckBIC();
            }
        }

        //Esse metodo será chamado quando o teclado nativo aparecer, sera calculado o espaço necessario referente ao EditText e o espaço livre na parte inferior da tela
        // e em seguida fara a rolagem 
        public void OnSoftKeyboardAppearing(int keyboardHeight)
        {
             
             // When no view has focus, nothing scrolls.
             var visualFocus = Activity.CurrentFocus;

             if (visualFocus != null)
             {
                 // Worked case: a focused view at Y 300 with height 100 gives 300 + 100 + 1000 =
                 // 1400, and with a root height of 1800 the space below is 400. A 600-pixel
                 // keyboard then gives checkIt 200, which triggers centering.
                 float yPosition = visualFocus.GetY() + visualFocus.Height  + 1000;

                 float checkIt = (float)(keyboardHeight - (View.Height - yPosition));
                
                 if (checkIt > 0)
                 {
                     //Centraliza Caso o teclado suba e ocupe dados do registro que liguem ao EdiText
                     CenterViewInScroll(visualFocus, _scrollView, keyboardHeight);
                 }
              }


         }

         //Metodo que faz a rolagem para alocar o EditText na parte visivel da tela, caso o teclado cubra alguns dados do cadastro.
         protected virtual void CenterViewInScroll(View viewToCenter, ScrollView scrollView, float keyboardHeight)
         {
            // Worked case: a 1600-pixel scroll view with a 600-pixel keyboard leaves 1000 visible,
            // and for a 100-pixel field whose parent sits at Y 1200 the target is 1200 - (1000 -
            // 100) / 2 = 750, truncated to an int.
            float scrollViewHeight = scrollView.Height - keyboardHeight;
            // The position comes from the field's parent rather than from the field itself, so the
            // parent must be a View, or the cast throws.
            float scroll = ((View)viewToCenter.Parent).GetY() - ((scrollViewHeight - viewToCenter.Height) / 2);
            scrollView.SmoothScrollTo(0, (int) scroll);
         }
    }
}
