/*
 * Registers this app's custom binding names with MvvmCross, each mapped to a factory that builds a
 * fresh target binding for the view it is applied to. Layout bindings can use these names only
 * after FillTargetFactories has been given the registry.
 */
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Binding.Droid.Target;
using Sport.AppAndroid.Core.Converters;
using Android.Views;

namespace Sport.AppAndroid.Core.Target
{
    public class SportBindingsFactory
    {

        public static void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<View>("BsSelectionBackgroundColor",
                  view => new AndroidBettingSlipSelectionBackgroundColorBinding(view));

            registry.RegisterCustomBindingFactory<View>("ButtonSelected",
                  view => new MarketTypeCategoriesFilterButtonSelected(view));

            registry.RegisterCustomBindingFactory<View>("BsSelectionOverlay",
                  view => new BettingSlipSelectionOverlayBinding(view));
            registry.RegisterCustomBindingFactory<View>("MultipleBetSectionOverlay",
                  view => new MultipleBetSectionOverlayBinding(view));

            // This name is served by ViewBooleanColorBinding, imported from the Converters
            // namespace rather than defined with the bindings above.
            registry.RegisterCustomBindingFactory<View>("BackgroundColor",
                button => new ViewBooleanColorBinding(button)); 
        }


    } 
}
