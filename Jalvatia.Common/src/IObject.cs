/*
 * Minimal keyed contract with the same Key shape as IKeyObject, without serializer attributes.
 */
namespace Jalvatia.Common
{
    public interface IObject
    {
        string Key { get; set; }
    }
}
