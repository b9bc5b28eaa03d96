/*
 * An Employee as sent in requests; HRISService copies it field by field.
 */
namespace IxtelinEntities.Entities.Request
{
    public class RequestEmployee : Employee
    {
    }
}
