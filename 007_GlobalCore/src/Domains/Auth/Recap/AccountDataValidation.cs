/*
 * Holds one field to validate: its name, value, type, the rules that apply to it, and whether it
 * passed.
 */
using System.Collections.Generic;

namespace Global.Core.Domains.Auth.Recap
{
    public class AccountDataValidation
    {
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
        public string FieldType { get; set; }
        public List<DataValidationRules> ValidateRules { get; set; }
        public bool IsValid { get; set; }
    }
}
