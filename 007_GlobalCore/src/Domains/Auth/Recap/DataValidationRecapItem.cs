/*
 * Recap item with two separate lists of field validations, DataValidations and Items.
 */
using System.Collections.Generic;

namespace Global.Core.Domains.Auth.Recap
{
    public class DataValidationRecapItem : RecapItem
    {
        public List<AccountDataValidation> DataValidations { get; set; }

        public List<AccountDataValidation> Items { get; set; }
    }
}
