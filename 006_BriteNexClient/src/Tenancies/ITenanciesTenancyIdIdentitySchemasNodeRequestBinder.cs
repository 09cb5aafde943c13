using System.CodeDom.Compiler;
using BriteNex.Client.Enums;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentitySchemasNodeRequestBinder
{
  ITenanciesTenancyIdIdentitySchemasNodeRequestBinder IdxType(IDxType idxType);
  ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Select(string select);
  ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Expand(string expand);
  ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Filter(string filter);
  ITenanciesTenancyIdIdentitySchemasNodeRequestBinder OrderBy(string orderBy);
  ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Top(int top);
  ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Skip(int skip);
  ITenanciesTenancyIdIdentitySchemasNodeRequestBinder Count(bool count);
  ITenanciesTenancyIdIdentitySchemasNodeGetRequestSender Get();
}
