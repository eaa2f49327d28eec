/*
 * Lists time units in ascending size, from Second up to Year.
 */
namespace VELTELIX.Helper
{
    /// <summary>
    /// 时间隔
    /// </summary>
    public enum DateInterval
    {
        Second,
        Minute,
        Hour,
        Day,
        Week,
        Month,
        Quarter,
        Year
    }

}
