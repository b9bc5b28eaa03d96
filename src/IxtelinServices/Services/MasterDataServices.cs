/*
 * Reads the master lists through the shared UnitOfWork; each list is a table of MasterData rows.
 * The generic GetAll loads a whole table ordered by Id. Each public getter calls it for its own
 * type.
 */
using System.Collections.Generic;
using System.Linq;
using IxtelinDataModel.UnitOfWork;
using IxtelinEntities.Entities;
using IxtelinServices.IServices;

namespace IxtelinServices.Services
{
    public class MasterDataServices : IMasterDataServices
    {
        private readonly UnitOfWork unitOfWork;

        public MasterDataServices(UnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        private IEnumerable<T> GetAll<T>() where T : MasterData
        {
            // ToList loads the rows now, so callers get a finished list rather than a query tied
            // to the context.
            return unitOfWork.Repository<T>().GetAll().OrderBy(m => m.Id).ToList();
        }

        public IEnumerable<BillingStatus> GetAllBillingStatus() { return GetAll<BillingStatus>(); }
        public IEnumerable<Department> GetAllMasterDepartment() { return GetAll<Department>(); }
        public IEnumerable<Designation> GetAllMasterDesignation() { return GetAll<Designation>(); }
        public IEnumerable<EmploymentStatus> GetAllMasterEmployementStatus() { return GetAll<EmploymentStatus>(); }
        public IEnumerable<EmploymentType> GetAllMasterEmployementType() { return GetAll<EmploymentType>(); }
        public IEnumerable<Experience> GetAllMasterExperience() { return GetAll<Experience>(); }
        public IEnumerable<Skill> GetAllMasterSkills() { return GetAll<Skill>(); }
        public IEnumerable<UserRole> GetAllMasterUserRole() { return GetAll<UserRole>(); }
    }
}
