/*
 * Page number, counted from 1, and size, plus the employee id to filter by.
 */
namespace IxtelinEntities.Entities.Request
{
    public class Page : BaseRequest
    {
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
