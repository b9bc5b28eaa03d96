/*
 * Wraps one year's holidays in date order.
 */
using System.Collections.Generic;

namespace IxtelinEntities.Entities.Response
{
    public class HolidayResponse
    {
        public List<Holiday> holidayList { get; set; }
    }
}
