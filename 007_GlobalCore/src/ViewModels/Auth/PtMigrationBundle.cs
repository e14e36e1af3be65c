/*
 * An empty MvvmCross bundle type that adds no parameters.
 */
namespace Global.Core.ViewModels.Auth
{
    using Cirrious.MvvmCross.ViewModels;
    public class PtMigrationBundle : MvxBundle
    {
        public PtMigrationBundle()
        { }
    
    }
}
