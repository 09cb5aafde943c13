namespace WELTERIA.PRIVERIO.Authentication.Helpers
{
    /// <summary>
    /// Values shared by both sign-in stacks.
    /// </summary>
    public static class ConstantsHelper
    {
        /// <summary>
        /// The application id of Microsoft Graph, which is the same in every cloud.
        /// </summary>
        private const string GraphApplicationId = "00000003-0000-0000-c000-000000000000";

        /// <summary>
        /// The scopes of the Graph token requested at sign-in: every Graph permission granted to the
        /// tenant's application. The resource is named by its application id so the same list serves
        /// each <see cref="Models.AzureEnvironment"/>.
        /// </summary>
        public static List<string> Scopes()
        {
            return new List<string> { $"{GraphApplicationId}/.default" };
        }
    }
}
