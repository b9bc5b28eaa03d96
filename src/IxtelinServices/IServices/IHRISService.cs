/*
 * Employee records: a credential check, paged and filtered listings, lookup, creation and update,
 * plus the master lists that filters draw on. In HRISService, an unknown id makes GetById and
 * Update give null, and Authenticate gives 0 on failure.
 */
using System.Collections.Generic;
using IxtelinEntities.Entities;
using IxtelinEntities.Entities.Request;
using IxtelinEntities.Entities.Response;

namespace IxtelinServices.IServices
{
    public interface IHRISService
    {
        int Authenticate(string userName, string password);
        HRISResponse GetAll(Page request);
        HRISResponse GetById(int empId);
        int Create(RequestEmployee request);
        HRISResponse Update(int empId, RequestEmployee request);
        HRISResponse Filter(RequestEmployee request);
        IEnumerable<MasterData> FilterOptions(string filterOptionName);
        HRISResponse Search(string searchTerm);
        HRISResponse GetByManagerId(Page request);
    }
}
