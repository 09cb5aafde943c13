/*
 * Flat or hierarchical layout; no member is zero, so default(DynamicSPOHierarchyTypes) matches
 * neither.
 */
namespace Lanlalor.Providers.Microsoft365.Enums;

public enum DynamicSPOHierarchyTypes
{
  Flat = 1,
  Hierarchy = 2
}
