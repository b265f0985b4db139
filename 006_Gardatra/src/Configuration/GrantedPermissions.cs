using System;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Security;

namespace Gardatra.Configuration
{
  /// <summary>
  /// Enumerates the permissions granted to a user
  /// </summary>
  [Flags]
  public enum GrantedPermissions
  {
    /// <summary>
    /// Flags values: All is the two permissions combined, so a single value can test for either
    /// one.
    /// </summary>
    None = 0,
    Security = 0x1,
    Registry = 0x2,

    All = Security | Registry
  }
}
