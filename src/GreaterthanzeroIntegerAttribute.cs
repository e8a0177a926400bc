/*
 * Validation attribute: a value fails when Convert.ToInt32 yields zero or less, so null, converted
 * to 0, fails too.
 */
using System;

using System.ComponentModel.DataAnnotations;

namespace EDMSAPI
{
    public class GreaterthanzeroIntegerAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Only an int above zero is valid.
            if (Convert.ToInt32(value) <= 0)
            {
                return new ValidationResult(validationContext.DisplayName + " must be greater than zero.");
            }

            // A null result means success.
            return null;
        }
    }

}
