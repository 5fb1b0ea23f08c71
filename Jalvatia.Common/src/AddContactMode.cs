/*
 * Three modes, numbered from zero in order: Address, Comment and Label.
 */
namespace Jalvatia.Common
{
    public enum AddContactMode
    {
        Address, Comment, Label
    }
}
