/*
 * Registered Wi-Fi routers: add one, list all, find them by MAC id, and update several by id in
 * one save.
 */
using System.Collections.Generic;
using IxtelinEntities.Entities.Request.WifiRouter;
using IxtelinEntities.Entities.Response.WifiRouter;

namespace IxtelinServices.IServices
{
    public interface IWifiRouterService
    {
        int Insert(WifiRouterRequest request);
        IEnumerable<WifiRouterResponse> GetAll();
        IEnumerable<WifiRouterResponse> GetByMACID(WifiRouterRequest request);
        void UpdateByCondition(List<WifiRouterRequest> request);
    }
}
