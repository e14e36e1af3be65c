namespace Global.Core.ViewModels.Auth.Recap
{
    using System;
    using System.Collections.Generic;

    using Apps.Core.Infrastructure.Mvvm;

    using Global.Core.Domains.Auth.Recap;

    /// <summary>
    /// Base of the recap items: each tells whether it is valid and adds its answer to the
    /// validation sent to the server. OnChange is never null, so items can call it directly.
    /// </summary>
    public abstract class RecapValidatableViewModel : ViewModelBase, IRecapValidatable
    {
        protected RecapValidatableViewModel()
        {
            this.OnChange = (sender, args) => { };
        }

        public EventHandler OnChange { get; set; }

        public abstract bool IsValid { get; }

        public abstract bool CanValidate { get; }

        public abstract IEnumerable<string> Errors { get; }

        public abstract void EnrichValidationObject(ValidateModel data);

        public int Position { get; set; }
    }
}
