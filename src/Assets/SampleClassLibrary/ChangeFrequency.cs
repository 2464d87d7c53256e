/*
 * Declares a change frequency enumeration holding a single value, Monthly.
 */
namespace SampleClassLibrary
{
    public enum ChangeFrequency
    {
        Monthly
    }
}
