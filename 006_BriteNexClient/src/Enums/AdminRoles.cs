/*
 * Roles are numbered 1 to 11, with NoAccess set apart at 99. Each role's value comes from its
 * explicit number, not its place in the list.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum AdminRoles
{
    IDxAdministrator = 6,
    LANLALORLicenseAdministrator = 2,
    IACIDXAdministrator = 3,
    IACCDMAdministrator = 11,
    PRIVERIOAdministrator = 7,
    TenancyAdministrator = 10,
    NoAccess = 99,
    LANLALORAdministrator = 1,
    OrganizationAdministrator = 5,
    LANLALORCustomerManager = 9,
    CustomerManager = 4,
    Helpdesk = 8,
}
