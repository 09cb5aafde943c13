/*
 * Pairs a ProviderOperationType with an optional input string, both set only through the
 * constructors, and formats them for display.
 */
namespace Lanlalor.Providers.Types
{
    public class ProviderOperationContext
    {
        public ProviderOperationType OperationType { get; private set; }
        public string InputAsString { get; private set; }
        /// <summary>
        /// A null or empty input prints only the type; otherwise the input follows in parentheses,
        /// as Type(input).
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(InputAsString))
            {
                return $"{OperationType}({InputAsString})";
            }
            else
            {
                return $"{OperationType}";
            }
        }

        public ProviderOperationContext(ProviderOperationType operationType)
        {
            OperationType = operationType;
        }

        /// <summary>
        /// Chains to the one-argument constructor so the type is set first.
        /// </summary>
        public ProviderOperationContext(ProviderOperationType operationType, string inputAsString)
        : this(operationType)
        {
            InputAsString = inputAsString;
        }
    }
}
