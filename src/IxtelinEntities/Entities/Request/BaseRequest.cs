/*
 * The employee id a request carries; team queries read it as the manager's.
 */
namespace IxtelinEntities.Entities.Request
{
    public class BaseRequest
    {
        public int EmpId { get; set; }
    }
}
