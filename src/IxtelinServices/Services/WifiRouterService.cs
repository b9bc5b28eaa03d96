/*
 * Manages the registered Wi-Fi routers, stored as WifiRouterResponse rows, through the shared
 * UnitOfWork. Insert builds a new row from a request's name and MAC id and saves it.
 * UpdateByCondition copies each request onto the stored row with the same id and saves all changes
 * at once.
 */
using System.Collections.Generic;
using System.Linq;
using IxtelinDataModel.UnitOfWork;
using IxtelinEntities.Entities.Request.WifiRouter;
using IxtelinEntities.Entities.Response.WifiRouter;
using IxtelinServices.IServices;

namespace IxtelinServices.Services
{
    public class WifiRouterService : IWifiRouterService
    {
        private readonly UnitOfWork unitOfWork;

        public WifiRouterService(UnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <returns>the new router's id, or 0 when there is no request</returns>
        public int Insert(WifiRouterRequest request)
        {
            if (request == null)
            {
                return 0;
            }
            // Id is not taken from the request, so the database assigns it. Save writes it back
            // onto router, which is why it can be returned.
            var router = new WifiRouterResponse { Name = request.Name, MACID = request.MACID };
            unitOfWork.Repository<WifiRouterResponse>().Insert(router);
            unitOfWork.Save();
            return router.Id;
        }

        public IEnumerable<WifiRouterResponse> GetAll()
        {
            return unitOfWork.Repository<WifiRouterResponse>().GetAll().OrderBy(r => r.Id).ToList();
        }

        public IEnumerable<WifiRouterResponse> GetByMACID(WifiRouterRequest request)
        {
            // Exact match on the stored MAC id string. Several routers may share it; they come
            // back ordered by Id.
            return unitOfWork.Repository<WifiRouterResponse>().GetMany(r => r.MACID == request.MACID).OrderBy(r => r.Id).ToList();
        }

        /// <summary>
        /// Updates each stored router that a request names by its id with the request's name and MAC id.
        /// </summary>
        public void UpdateByCondition(List<WifiRouterRequest> request)
        {
            var repository = unitOfWork.Repository<WifiRouterResponse>();
            foreach (WifiRouterRequest router in request)
            {
                // A request naming an unknown id is skipped; all found rows are written by the
                // single Save below.
                WifiRouterResponse stored = repository.GetByID(router.Id);
                if (stored != null)
                {
                    // SetValues also copies Id. It equals the stored key here, because the row was
                    // found by that id.
                    repository.Update(stored, router);
                }
            }
            unitOfWork.Save();
        }
    }
}
