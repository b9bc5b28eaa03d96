/*
 * Wraps the employees an HRISService query returns.
 */
using System.Collections.Generic;

namespace IxtelinEntities.Entities.Response
{
    public class HRISResponse
    {
        public List<Employee> employeeList { get; set; }
    }
}
