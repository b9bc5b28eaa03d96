namespace IxtelinEntities.Entities
{
    /// <summary>
    /// A row of a master list: each list below is a table of its own.
    /// </summary>
    public abstract class MasterData
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class BillingStatus : MasterData { }
    public class Department : MasterData { }
    public class Designation : MasterData { }
    public class EmploymentStatus : MasterData { }
    public class EmploymentType : MasterData { }
    public class Experience : MasterData { }
    public class Skill : MasterData { }
    public class UserRole : MasterData { }
}
