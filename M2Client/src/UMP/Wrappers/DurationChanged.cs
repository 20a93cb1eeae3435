/*
 * Single-field value struct carrying a new duration as a 64-bit long.
 */
namespace UMP.Wrappers
{
    internal struct DurationChanged
    {
        public long NewDuration;
    }
}
