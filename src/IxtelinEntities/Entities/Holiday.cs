/*
 * A named holiday date; LeaveService lists them by calendar year.
 */
using System;

namespace IxtelinEntities.Entities
{
    public class Holiday
    {
        public int HolidayId { get; set; }
        public DateTime Date { get; set; }
        public string Name { get; set; }
    }
}
