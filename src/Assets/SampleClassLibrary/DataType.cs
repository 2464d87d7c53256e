/*
 * Declares a data type enumeration holding a single value, User.
 */
namespace SampleClassLibrary
{
    public enum DataType
    {
        User
    }
}
