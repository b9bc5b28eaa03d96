/*
 * One getter per master list, each returning the whole table. HRISService.FilterOptions picks
 * among them by a lowercase name.
 */
using System.Collections.Generic;
using IxtelinEntities.Entities;

namespace IxtelinServices.IServices
{
    public interface IMasterDataServices
    {
        IEnumerable<BillingStatus> GetAllBillingStatus();
        IEnumerable<Department> GetAllMasterDepartment();
        IEnumerable<Designation> GetAllMasterDesignation();
        IEnumerable<EmploymentStatus> GetAllMasterEmployementStatus();
        IEnumerable<EmploymentType> GetAllMasterEmployementType();
        IEnumerable<Experience> GetAllMasterExperience();
        IEnumerable<Skill> GetAllMasterSkills();
        IEnumerable<UserRole> GetAllMasterUserRole();
    }
}
