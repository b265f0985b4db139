using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using Gardatra.Interop;

namespace Gardatra
{
  /// <summary>
  /// Utility methods on URL manipulation
  /// </summary>
  public sealed class UrlUtility
  {
    /// <summary>
    /// Maximum length for a host name
    /// </summary>
    /// <seealso cref="GetRoot"/>
    public const int MaxHostNameLength = 256;
    /// <summary>
    /// Maximum length for a user name
    /// </summary>
    /// <seealso cref="GetRoot"/>
    public const int MaxUserNameLength = 128;
    /// <summary>
    /// Maximum length for a password
    /// </summary>
    /// <seealso cref="GetRoot"/>
    public const int MaxPasswordLength = 128;
    /// <summary>
    /// Maximum length for a port number (as a string)
    /// </summary>
    /// <seealso cref="GetRoot"/>
    public const int MaxPortNumberLength = 5;
    /// <summary>
    /// Maximum value for a port
    /// </summary>
    public const int MaxPortNumberValue = 65535;
    /// <summary>
    /// Maximum length for a url directory path
    /// </summary>
    public const int MaxPathLength = 2048;
    /// <summary>
    /// Maximum length for an url scheme
    /// </summary>
    public const int MaxSchemeLength = 32;
    /// <summary>
    /// Maximum length for an url
    /// </summary>
    public const int MaxUrlLength = 2083;
    /// <summary>
    /// Url directory delimiter character
    /// </summary>
    public const char UrlDirectoryDelimiter = '/';

    private UrlUtility()
    {
    }

    /// <summary>Defines the behavior of <see cref="NativeMethods.UrlGetPart"/></summary>
    private enum UrlPartFlags
    {
      None = 0,
      /// <summary>Specifies the section of the URL before and including the ':'.</summary>
      Scheme    = 1,
      /// <summary>Specifies the host-name portion of an URL.</summary>
      Hostname  = 2,
      /// <summary>Specifies the portion of URL representing the username, including the '@'.</summary>
      Username  = 3,
      /// <summary>Specifies the portion of URL representing the password.</summary>
      Password  = 4,
      /// <summary>Specifies the port and port number representation of an URL.</summary>
      Port      = 5,
      /// <summary>Specifies the image string located in the query portion of the URL.</summary>
      Query     = 6,
    }

    /// <summary>Defines the behavior of UrlCreateFromPath</summary>
    [Flags]
    private enum UrlFlags
    {
      None = 0,
      /// <summary>Doesn't simplify 'file' scheme URLs.</summary>
      DontSimplify = 0x08000000,
      /// <summary>Escapes 'file' URLs at the/> level.</summary>
      EscapePercent = 0x00001000,
      /// <summary>Escapes spaces only.</summary>
      EscapeSpacesOnly = 0x04000000,
      /// <summary>Escapes unsafe characters.</summary>
      EscapeUnsafe = 0x20000000,
      /// <summary>The URL is a pluggable URL.</summary>
      PluggableProtocol = 0x40000000,
      /// <summary>Unescapes the URL before canonicalizing it.</summary>
      Unescape = 0x10000000,
      /// <summary>If DWORD_PTR is 32 bit: Leave as is.
      /// If DWORD_PTR is 64 bit: Don't convert '/' to '\' in RPC requests .</summary>
      DontEscapeExtraInfo = 0x02000000,
      EscapeSegmentOnly = 0x00002000,
      /// <summary>If DWORD_PTR is 32 bit: Leave as is.
      /// If DWORD_PTR is 64 bit: Don't convert '/' to '\' in MSSU anchors.</summary>
      DontUnescapeExtraInfo = 0x02000000,
      /// <summary>Unescapes the URL in place.</summary>
      UnescapeInplace = 0x00100000,
    }

    private enum UrlIsFlags
    {
      /// <summary>A URL.</summary>
      Url = 0,
      /// <summary>An opaque URL.</summary>
      Opaque = 1,
      /// <summary>A noncached, nonhistoried URL.</summary>
      NoHistory = 2,
      /// <summary>A file URL.</summary>
      FileUrl = 3,
      /// <summary>A valid, applicable URL.</summary>
      Applicable = 4,
      /// <summary>A directory.</summary>
      Directory = 5,
      /// <summary>Contains a query string.</summary>
      HasQuery = 6,
    }

    /// <summary>
    /// Get whether an URL has a root (http://, ftp://, mailto:, ...)
    /// </summary>
    /// <param name="url">Url to check</param>
    /// <returns>True if the url has a root</returns>
    public static bool HasRoot(string url)
    {
      // The root here is the scheme part returned by UrlGetPart; an empty result means there is no
      // scheme.
      return GetRoot(url).Length != 0;
    }

    /// <summary>
    /// Get whether an URL is opaque (file:, mailto:, ...)
    /// </summary>
    /// <param name="url">Url to check</param>
    /// <returns>true if the url is opaque</returns>
    public static bool IsOpaque(string url)
    {
      return NativeMethods.UrlIs(url, (uint) UrlIsFlags.Opaque);
    }

    /// <summary>
    /// Get whether an URL is for a file
    /// </summary>
    /// <param name="url">Url to check</param>
    /// <returns>true if the url is a file</returns>
    public static bool IsFile(string url)
    {
      return NativeMethods.UrlIs(url, (uint) UrlIsFlags.FileUrl);
    }

    /// <summary>
    /// Get whether a directory
    /// </summary>
    /// <param name="url">Url to check</param>
    /// <returns>true if the url is a directory</returns>
    public static bool IsDirectory(string url)
    {
      return NativeMethods.UrlIs(url, (uint) UrlIsFlags.Directory);
    }

    /// <summary>
    /// Get whether an URL has a query
    /// </summary>
    /// <param name="url">Url to check</param>
    /// <returns>True if the url has a query</returns>
    public static bool HasQuery(string url)
    {
      return NativeMethods.UrlIs(url, (uint) UrlIsFlags.HasQuery);
    }

    /// <summary>
    /// Get whether an url has an invalid meaning (no scheme, no protocol, no directory, ...)
    /// </summary>
    /// <param name="url">Url to check</param>
    /// <returns>true if the url is valid</returns>
    public static bool IsValid(string url)
    {
      return NativeMethods.UrlIs(url, (uint) UrlIsFlags.Url);
    }

    /// <summary>
    /// Get whether an url is a valid, applicable url (e.g. not mailto:, about:, ...)
    /// </summary>
    /// <param name="url">Url to check</param>
    /// <returns>true if the url is applicable</returns>
    public static bool IsApplicable(string url)
    {
      return NativeMethods.UrlIs(url, (uint) UrlIsFlags.Applicable);
    }

    /// <summary>
    /// Get whether an url is a noncached, nonhistoried url
    /// </summary>
    /// <param name="url">Url to check</param>
    /// <returns>true if the url is noncached and nonhistoried</returns>
    public static bool IsNoHistory(string url)
    {
      return NativeMethods.UrlIs(url, (uint) UrlIsFlags.NoHistory);
    }
    
    /// <summary>
    /// Pull the respective part from the supplied URL
    /// </summary>
    /// <param name="url">Url to parse</param>
    /// <returns>The url root</returns>
    public static string GetRoot(string url)
    {
      // The buffer holds MaxSchemeLength chars. The return value of UrlGetPart is not checked, so
      // a failure gives whatever the buffer holds, normally an empty string.
      StringBuilder root = new StringBuilder(MaxSchemeLength);
      int length = root.Capacity;
      // length is passed in as the buffer size and changed by the call.
      NativeMethods.UrlGetPart(url, root, ref length, (uint) UrlPartFlags.Scheme);
      return root.ToString();
    }

    /// <summary>
    /// Combine 2 URLs into one, and convert relative paths to absolute paths where needed
    /// </summary>
    /// <param name="url1">First URL (available as left part in the result</param>
    /// <param name="url2">Second URL (available as right part in the result)</param>
    /// <returns>Combined URL</returns>
    public static string Combine(string url1, string url2)
    {
      StringBuilder sb = new StringBuilder(MaxUrlLength);
      int length = sb.Capacity;

      // The buffer holds MaxUrlLength chars, and the flags are 0. The result of the call is not
      // checked.
      NativeMethods.UrlCombine(url1, url2, sb, ref length, 0);
      return sb.ToString();
    }

    /// <summary>
    /// Two forms are accepted: "name &lt;address&gt;" or a bare address. The name may not contain
    /// '&lt;'. Trailing white space is allowed, and ExplicitCapture keeps only the named groups.
    /// </summary>
    private static readonly Regex EmailValidator = new Regex(@"^((\s*(?'name'[^\s<]*(\s+[^\s<]+)*)\s*<(?'email'\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*)>)|(?'email'\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*))\s*$",
      RegexOptions.ExplicitCapture | RegexOptions.CultureInvariant | RegexOptions.Compiled | RegexOptions.Singleline);

    /// <summary>
    /// Get whether an email is in a correct format
    /// </summary>
    /// <param name="email">Email address</param>
    /// <returns>true if the email address is valid</returns>
    public static bool IsEmailValid(string email)
    {
      // A null email makes Regex.IsMatch throw ArgumentNullException.
      return EmailValidator.IsMatch(email);
    }

    /// <summary>
    /// Convert an email address and a display name to a gardatra-valid string representation
    /// </summary>
    /// <remarks>
    /// Angle brackets are not accepted in the display name
    /// </remarks>
    /// <param name="displayName">Name to associate the email address with</param>
    /// <param name="email">Email address</param>
    /// <returns>Generated email address string</returns>
    /// <exception cref="ArgumentNullException"><paramref name="email"/> is null</exception>
    /// <exception cref="ArgumentException"><paramref name="email"/> is not a valid email address</exception>
    /// <exception cref="ArgumentException"><paramref name="displayName"/> contains invalid characters</exception>
    public static string FormatEmailAddress(string displayName, string email)
    {
      if (email == null)
        throw new ArgumentNullException("email");
      // email may already be in the "name <address>" form; only its address part is used below.
      if (!IsEmailValid(email))
        throw new ArgumentException(Messages.Message[ResGardatra.InvalidEmail], "email");
      // With no display name, the input is returned as given, which may itself include a name.
      if (displayName == null)
        return email;
      // Angle brackets are refused because they would break the "name <address>" form read back by
      // the regex.
      if (displayName.IndexOfAny(new char[] {'<', '>'}) >= 0)
        throw new ArgumentException(Messages.Message[ResGardatra.InvalidDisplayName], "displayName");

      // The layout comes from the EmailFormat resource, with {0} the display name and {1} the bare
      // address.
      return string.Format(CultureInfo.CurrentCulture, Messages.Message[ResGardatra.EmailFormat], displayName, GetEmailAddress(email));
    }

    /// <summary>
    /// Extract the display name from a gardatra-valid string representation of an email address
    /// </summary>
    /// <param name="email">Email address</param>
    /// <returns>Extracted display name or, null if no display name was found</returns>
    public static string GetEmailDisplayName(string email)
    {
      Match match = EmailValidator.Match(email);
      if (match.Success)
        return match.Groups["name"].Value;
      return null;
    }
    /// <summary>
    /// Extract the email address from a gardatra-valid string representation of an email address
    /// </summary>
    /// <param name="email">Email address</param>
    /// <returns>Extracted email or, null if no email was found</returns>
    public static string GetEmailAddress(string email)
    {
      Match match = EmailValidator.Match(email);
      if (match.Success)
        return match.Groups["email"].Value;
      return null;
    }
  }
}
