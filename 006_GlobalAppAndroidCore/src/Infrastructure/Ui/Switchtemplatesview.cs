/*
 * A linear layout that replaces its content with one of several layouts. They are listed in a
 * semicolon-separated templates attribute, one is picked by Index, and it is data-bound to
 * ViewModel through the hosting MvxActivity. Setting Index or ViewModel re-renders, and nothing
 * changes until a template list, a view model and an in-range index are all present.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using AppAndroid.Core.Infrastructure.Navigation;
using AppAndroid.Core.Infrastructure.Ui;
using AppAndroid.Core.MvvmCross.Binding;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.ViewModels;

namespace Global.AppAndroid.Core.Infrastructure.Ui
{
    /// <summary>
    /// A fixed Java name lets layout files refer to this view by that full name.
    /// </summary>
    [Register("global.appandroid.core.infrastructure.ui.Switchtemplatesview")]
    public class Switchtemplatesview : MvxLinearLayout
    {
        private readonly MvxActivity _context;
        private string _templates;
        private int _index;
        private IMvxViewModel _viewModel;
        private int? _selectedTemplateIdentifier;

        public int Index
        {
            get => _index;
            set
            {
                _index = value;
                ShowTemplate();
            }

        }

        public IMvxViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                _viewModel = value;
                ShowTemplate();
            }
        }

        public void ShowTemplate()
        {
            if (string.IsNullOrWhiteSpace(_templates)) return;
            if (_viewModel == null) return;

            // With templates "a;b;c" and Index 1, layout b is inflated; an Index of -1 or 3 leaves
            // the current content untouched.
            var templates = _templates.Split(';');

            if (_index <= -1 || _index >= templates.Length) return;

            var viewTemplateName = templates[_index];

            // The name is looked up as a layout of the app's package; Android returns 0 when no
            // such layout exists.
            _selectedTemplateIdentifier = Resources.GetIdentifier(viewTemplateName, "layout", Context.PackageName);

            // _context is the constructor's Context cast to MvxActivity, so the view has to be
            // hosted in such an activity for this inflation to run.
            var newView = _context.BindingInflate(_selectedTemplateIdentifier.Value, ViewModel);



            // Only the second template gets HTML rendering on its step label, and only if that
            // label exists in it.
            if (Index == 1)
            {
                var details = newView.FindViewById<TextView>(Resource.Id.global_document_senddoc_step1label);
                if (details != null)
                   details.TransformationMethod = new FromHtmlTransformationMethod();
            }

            // Old content is cleared only after the new view has inflated, and the new view fills
            // this layout.
            RemoveAllViews();
            AddView(newView, 0, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public Switchtemplatesview(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _context = context as MvxActivity;

            // The template list is read once from the layout attributes and cannot be changed
            // afterward.
            var a = context.ObtainStyledAttributes(attrs, Resource.Styleable.Switchtemplateview, 0, 0);
            _templates = a.GetString(Resource.Styleable.Switchtemplateview_templates);
            a.Recycle();
        }

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
        }
    }
}
