/*
 * Fails validation when a value is null or only whitespace, and builds the message from the
 * field's display name.
 */
using System;

using System.ComponentModel.DataAnnotations;

 

namespace EDMSAPI
{
    public class BlankNotAllowedAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // A null value, or whitespace alone, counts as blank.
            if (value == null || value.ToString().Trim() == "")
            {
                return new ValidationResult( "Blank "+ validationContext.DisplayName + " not allowed.");
            }

            // ValidationResult.Success is null, so returning null lets the value pass.
            return null;
        }
    }

}
