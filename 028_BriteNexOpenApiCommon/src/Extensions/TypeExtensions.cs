using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.OpenApi.Common.Extensions
{
    /// <summary>
    /// Type checks for contract and collection response shapes.
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// Determines whether the specified <see cref="Type"/> represents a collection response.
        /// </summary>
        /// <param name="type">The <see cref="Type"/> to evaluate.</param>
        /// <returns><see langword="true"/> if the <paramref name="type"/> is a collection response; otherwise, <see langword="false"/>.</returns>
        public static bool IsCollection(this Type type)
        {
            // Only the non-generic interface is tested, and every generic collection response
            // implements it.
            return type.IsAssignableTo(typeof(ICollectionResponse));
        }

        /// <summary>
        /// Determines whether the specified <see cref="Type"/> represents a contract.
        /// </summary>
        /// <param name="type">The <see cref="Type"/> to evaluate.</param>
        /// <returns><see langword="true"/> if the <paramref name="type"/> is a contract; otherwise, <see langword="false"/>.</returns>
        public static bool IsContract(this Type type)
        {
            // A type that implements the contract interface directly counts.
            if (type.IsAssignableTo(typeof(IContract)))
                return true;

            // Only arrays are unwrapped here, so List of a contract returns false, unlike
            // ContractTypeHelper.IsContractType.
            if (type.IsArray)
            {
                Type? elementType = type.GetElementType();

                if (elementType?.IsAssignableTo(typeof(IContract)) == true)
                    return true;
            }

            // Anything else, including a null array element type, is not a contract.
            return false;
        }
    }
}
