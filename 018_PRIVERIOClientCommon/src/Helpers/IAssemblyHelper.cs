namespace PRIVERIO.Client.Common.Helpers
{
    public interface IAssemblyHelper
    {
        public string RetrieveCopyrightInfo(string fallback);
    }
}
