/*
 * An enum whose only member is Invalid, with value 0.
 */
namespace Garvanex.Migration.SourceDataProviders.Xml
{
    public enum Verbs
    {
        Invalid
    }
}
