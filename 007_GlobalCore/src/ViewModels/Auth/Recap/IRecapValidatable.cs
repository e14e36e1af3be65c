using Global.Core.Domains.Auth.Recap;
using System;
using System.Collections.Generic;

namespace Global.Core.ViewModels.Auth.Recap
{
    /// <summary>
    /// Represents an object wich needs an OnChange callback and must produce a validation object
    /// </summary>
    public interface IRecapValidatable
    {
        /// <summary>
        /// Function to call when IsValid changes
        /// </summary>
        EventHandler OnChange { get; set; }

        /// <summary>
        /// Tell if the ViewModel is in a valid state
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Tell if the ViewModel can validate a submit tentative (is touched or already valid)
        /// </summary>
        bool CanValidate { get; }

        /// <summary>
        /// Errors to display.
        /// </summary>
        IEnumerable<string> Errors { get; }

        /// <summary>
        /// Add known fiels in a ValidateModel
        /// </summary>
        void EnrichValidationObject(ValidateModel data);

        /// <summary>
        /// Position of the field so the FirstOrDefault() field can be focused when invalidates.
        /// </summary>
        int Position { get; set; }
    }
}
