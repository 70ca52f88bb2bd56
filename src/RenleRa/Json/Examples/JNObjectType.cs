/*
 * Two-member enum in which BaseClass is 0 and SubClass is 1.
 */
namespace RenleRa.Json.Examples
{
  public enum JNObjectType
  {
    BaseClass,
    SubClass,
  }
}
