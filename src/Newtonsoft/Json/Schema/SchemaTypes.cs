/*
 * Options for schema id fallback, plus the delegate for validation events.
 */
namespace Newtonsoft.Json.Schema
{
  public enum UndefinedSchemaIdHandling
  {
    None,
    UseTypeName,
    UseAssemblyQualifiedName,
  }

  public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);
}
