/*
 * Builds an Excel converter from the shared Connection, giving it the config, a newly created gRPC
 * client and the logger. If no client can be created, the converter leaves workbooks unchanged.
 */
using Priverio.Common.GrpcClients.Interfaces;

namespace Priverio.PlugIn.Helper.Factory
{
  using Priverio.PlugIn.Helper.Implementation;
  using Priverio.PlugIn.Helper.Interfaces;

  public static class ExcelUncPathConverterFactory
  {
    public static IExcelUncPathConverter GetInstance()
    {
      var connection = ConnectionFactory.GetInstance();
      var helper = new UncPathConverterHelper(connection.GetConfig(), connection.GetGrpcClient());
      return new ExcelUncPathConverter(helper, connection.GetLogger());
    }
  }
}
