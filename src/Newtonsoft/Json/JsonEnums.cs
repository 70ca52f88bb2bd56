/*
 * Serializer option enums and the IJsonLineInfo interface. In the three [Flags] enums, each
 * combined member equals the bitwise OR of the single bits; the other enums are plain choices
 * numbered from 0.
 */
using System;

namespace Newtonsoft.Json
{
  public enum ConstructorHandling
  {
    Default,
    AllowNonPublicDefaultConstructor,
  }

  [Flags]
  public enum DefaultValueHandling
  {
    Include = 0,
    Ignore = 1,
    Populate = 2,
    /// <summary>
    /// IgnoreAndPopulate is 3, the same bits as Ignore (1) | Populate (2).
    /// </summary>
    IgnoreAndPopulate = 3,
  }

  public enum Formatting
  {
    None,
    Indented,
  }

  public interface IJsonLineInfo
  {
    bool HasLineInfo();
    int LineNumber { get; }
    int LinePosition { get; }
  }

  public enum MemberSerialization
  {
    OptOut,
    OptIn,
  }

  public enum MissingMemberHandling
  {
    Ignore,
    Error,
  }

  public enum NullValueHandling
  {
    Include,
    Ignore,
  }

  public enum ObjectCreationHandling
  {
    Auto,
    Reuse,
    Replace,
  }

  [Flags]
  public enum PreserveReferencesHandling
  {
    None = 0,
    Objects = 1,
    Arrays = 2,
    All = 3,
  }

  public enum ReferenceLoopHandling
  {
    Error,
    Ignore,
    Serialize,
  }

  public enum Required
  {
    Default,
    AllowNull,
    Always,
  }

  [Flags]
  public enum TypeNameHandling
  {
    None = 0,
    Objects = 1,
    Arrays = 2,
    Auto = 4,
    /// <summary>
    /// All is 3, which is Objects (1) | Arrays (2), so it leaves out the Auto bit 4.
    /// </summary>
    All = 3,
  }
}
