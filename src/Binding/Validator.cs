/*
 * Checks a bound value and returns an error message, or null when the value is valid. NotEmpty and
 * Any are shared instances, and Multi chains validators.
 */
using LordeTo.Properties;

namespace LordeTo.Binding
{
    public abstract class Validator
    {
        public static readonly Validator NotEmpty = new ValidatorNotEmpty();
        public static readonly Validator Any = new ValidatorAny();

        public abstract string ValidateData(string name, object value, bool isMultiEdit);

        private class ValidatorNotEmpty : Validator
        {
            public override string ValidateData(string name, object value, bool isMultiEdit)
            {
                // During multi-editing every value passes, including empty ones.
                if (isMultiEdit)
                {
                    return null;
                }

                if (value == null)
                {
                    // Resources.Validate_Empty is formatted with the field name, which DataBinding
                    // takes from the label text or from the Property's name.
                    return string.Format(Resources.Validate_Empty, name);
                }

                if (value is string)
                {
                    if (string.IsNullOrWhiteSpace((string) value))
                    {
                        return string.Format(Resources.Validate_Empty, name);
                    }
                    return null;
                }

                // Non-string values that are not null always pass.
                return null;
            }
        }

        private class ValidatorAny : Validator
        {
            public override string ValidateData(string name, object value, bool isMultiEdit)
            {
                // Always accepts, whatever the value or mode.
                return null;
            }
        }

        public class Multi : Validator
        {
            private readonly Validator[] _validators;

            public Multi(params Validator[] validators)
            {
                _validators = validators;
            }

            public override string ValidateData(string name, object value, bool isMultiEdit)
            {
                // Validators run in order and the first message wins; an empty list accepts
                // everything.
                foreach (var validator in _validators)
                {
                    var message = validator.ValidateData(name, value, isMultiEdit);
                    if (message != null)
                    {
                        return message;
                    }
                }
                return null;
            }
        }
    }
}
