/*
 * An employee record, which HRISService also uses as the API shape. Password holds a bcrypt hash
 * once HRISService stores it. ManagerId holds another employee's EmpId, and the nullable ids are
 * the attributes Filter matches.
 */
using System.ComponentModel.DataAnnotations;

namespace IxtelinEntities.Entities
{
    public class Employee
    {
        /// <summary>
        /// The key must be named here because EF Core's convention looks for Id or EmployeeId.
        /// </summary>
        [Key]
        public int EmpId { get; set; }
        public string Name { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int? ManagerId { get; set; }
        /// <summary>
        /// The yearly leave days that GetLeaveDetails measures taken days against.
        /// </summary>
        public int LeaveAllowance { get; set; }
        public int? BillingStatusId { get; set; }
        public int? DepartmentId { get; set; }
        public int? DesignationId { get; set; }
        public int? EmploymentStatusId { get; set; }
        public int? EmploymentTypeId { get; set; }
        public int? ExperienceId { get; set; }
        public int? SkillsId { get; set; }
        public int? UserRoleId { get; set; }

        // the password is taken from requests but never written into answers
        public bool ShouldSerializePassword() { return false; }
    }
}
