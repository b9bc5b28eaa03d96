/*
 * The employee records service, working over the shared UnitOfWork. List queries go through
 * Employees, which filters and orders by EmpId, and ToResponse loads the result into an
 * HRISResponse. Create and Update hash a plain-text password with bcrypt before storing it, and
 * Authenticate checks against that hash. FilterOptions asks IMasterDataServices for the choices
 * that Filter's attribute ids refer to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using IxtelinDataModel.UnitOfWork;
using IxtelinEntities.Entities;
using IxtelinEntities.Entities.Request;
using IxtelinEntities.Entities.Response;
using IxtelinServices.Common.Utils;
using IxtelinServices.IServices;

namespace IxtelinServices.Services
{
    public class HRISService : IHRISService
    {
        private readonly UnitOfWork unitOfWork;
        private readonly IMasterDataServices masterDataServices;

        public HRISService(UnitOfWork unitOfWork, IMasterDataServices masterDataServices)
        {
            this.unitOfWork = unitOfWork;
            this.masterDataServices = masterDataServices;
        }

        /// <summary>
        /// This only builds the query; callers may add ToPage before ToResponse runs it. Ordering
        /// by EmpId fixes which rows fall on each page.
        /// </summary>
        private IQueryable<Employee> Employees(Expression<Func<Employee, bool>> where)
        {
            return unitOfWork.Repository<Employee>().GetMany(where).OrderBy(e => e.EmpId);
        }

        /// <summary>
        /// ToList runs the query, so the response holds loaded entities, not a live query.
        /// </summary>
        private static HRISResponse ToResponse(IEnumerable<Employee> employees)
        {
            return new HRISResponse { employeeList = employees.ToList() };
        }

        /// <returns>the EmpId of the employee with that user name and password (stored as a bcrypt hash), else 0</returns>
        public int Authenticate(string userName, string password)
        {
            // BCrypt.Verify cannot be translated to SQL. So AsEnumerable fetches every employee
            // with that user name and checks each hash in memory. If several rows share the name,
            // the lowest EmpId whose hash matches wins. A row with a null password never matches.
            Employee employee = Employees(e => e.UserName == userName).AsEnumerable().FirstOrDefault(e => e.Password != null && BCrypt.Net.BCrypt.Verify(password, e.Password));
            return employee != null ? employee.EmpId : 0;
        }

        public HRISResponse GetAll(Page request)
        {
            // e => true selects everyone. With PageNumber 3 and PageSize 10, the query skips the
            // first 20 employees by EmpId and returns the next 10.
            return ToResponse(Employees(e => true).ToPage(request));
        }

        public HRISResponse GetById(int empId)
        {
            Employee employee = unitOfWork.Repository<Employee>().GetByID(empId);
            // An unknown id gives null, not an empty list.
            return employee != null ? ToResponse(new[] { employee }) : null;
        }

        public int Create(RequestEmployee request)
        {
            var employee = new Employee();
            // Copies every same-named property of the request onto a new, untracked Employee,
            // including EmpId and the plain-text password, which the next two lines replace.
            unitOfWork.Repository<Employee>().Update(employee, request);
            // Reset so the database generates the key whatever the request sent. After Save, the
            // generated id is on the entity, and that is what Create returns.
            employee.EmpId = 0;
            // bcrypt salts each hash, so the same password hashes differently each time. A null
            // password stays null, and Authenticate can never match such an employee.
            employee.Password = request.Password != null ? BCrypt.Net.BCrypt.HashPassword(request.Password) : null;
            unitOfWork.Repository<Employee>().Insert(employee);
            unitOfWork.Save();
            return employee.EmpId;
        }

        public HRISResponse Update(int empId, RequestEmployee request)
        {
            Employee employee = unitOfWork.Repository<Employee>().GetByID(empId);
            if (employee == null)
            {
                return null;
            }
            // the key stays, and a request without a password keeps the stored one
            request.EmpId = empId;
            request.Password = request.Password != null ? BCrypt.Net.BCrypt.HashPassword(request.Password) : employee.Password;
            // SetValues copies every property. Any field the request leaves null or zero
            // overwrites the stored value, so a request without DepartmentId clears the employee's
            // department. The request object itself was changed in place just above.
            unitOfWork.Repository<Employee>().Update(employee, request);
            unitOfWork.Save();
            return ToResponse(new[] { employee });
        }

        /// <returns>the employees matching every attribute the request sets</returns>
        public HRISResponse Filter(RequestEmployee request)
        {
            // A null id in the request leaves that attribute unconstrained. DepartmentId 3 alone
            // returns every employee in department 3, and a request with no ids returns all
            // employees. The result is ordered by EmpId and not paged.
            return ToResponse(Employees(e =>
                (request.BillingStatusId == null || e.BillingStatusId == request.BillingStatusId) &&
                (request.DepartmentId == null || e.DepartmentId == request.DepartmentId) &&
                (request.DesignationId == null || e.DesignationId == request.DesignationId) &&
                (request.EmploymentStatusId == null || e.EmploymentStatusId == request.EmploymentStatusId) &&
                (request.EmploymentTypeId == null || e.EmploymentTypeId == request.EmploymentTypeId) &&
                (request.ExperienceId == null || e.ExperienceId == request.ExperienceId) &&
                (request.SkillsId == null || e.SkillsId == request.SkillsId) &&
                (request.UserRoleId == null || e.UserRoleId == request.UserRoleId)));
        }

        /// <returns>the master list of that attribute, or null for an unknown name</returns>
        public IEnumerable<MasterData> FilterOptions(string filterOptionName)
        {
            // Lowercasing makes the name case-insensitive, so "Department" and "department" both
            // give departments. A null name becomes empty and falls through to default. The keys
            // skills and userroles are plural, while the others are singular.
            switch ((filterOptionName ?? "").ToLower())
            {
                // Each typed list is returned as IEnumerable<MasterData> through the covariance of
                // IEnumerable<T>.
                case "billingstatus": return masterDataServices.GetAllBillingStatus();
                case "department": return masterDataServices.GetAllMasterDepartment();
                case "designation": return masterDataServices.GetAllMasterDesignation();
                case "employmentstatus": return masterDataServices.GetAllMasterEmployementStatus();
                case "employmenttype": return masterDataServices.GetAllMasterEmployementType();
                case "experience": return masterDataServices.GetAllMasterExperience();
                case "skills": return masterDataServices.GetAllMasterSkills();
                case "userroles": return masterDataServices.GetAllMasterUserRole();
                default: return null;
            }
        }

        public HRISResponse Search(string searchTerm)
        {
            // Both sides are lowercased, so "ann" finds a name containing "Ann". The result is
            // unpaged and ordered by EmpId.
            return ToResponse(Employees(e => e.Name.ToLower().Contains(searchTerm.ToLower())));
        }

        public HRISResponse GetByManagerId(Page request)
        {
            // Here the request's EmpId is the manager: the page holds employees whose ManagerId
            // equals it.
            return ToResponse(Employees(e => e.ManagerId == request.EmpId).ToPage(request));
        }
    }
}
