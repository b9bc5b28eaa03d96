/*
 * The calendar year whose holidays GetHolidays lists.
 */
namespace IxtelinEntities.Entities.Request
{
    public class HolidayRequest
    {
        public int Year { get; set; }
    }
}
