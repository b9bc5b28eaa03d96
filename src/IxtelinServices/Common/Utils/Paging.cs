using System.Linq;
using IxtelinEntities.Entities.Request;

namespace IxtelinServices.Common.Utils
{
    public static class Paging
    {
        /// <summary>
        /// The requested page of an ordered query; pages are numbered from 1.
        /// </summary>
        public static IQueryable<T> ToPage<T>(this IQueryable<T> query, Page page)
        {
            return query.Skip((page.PageNumber - 1) * page.PageSize).Take(page.PageSize);
        }
    }
}
