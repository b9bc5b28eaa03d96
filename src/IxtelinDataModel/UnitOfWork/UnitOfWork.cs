using IxtelinDataModel.Repository;

namespace IxtelinDataModel.UnitOfWork
{
    /// <summary>
    /// Hands out the repositories of one database context and saves their changes together.
    /// </summary>
    public class UnitOfWork
    {
        private readonly IxtelinDbContext context;

        public UnitOfWork(IxtelinDbContext context)
        {
            this.context = context;
        }

        public GenericRepository<TEntity> Repository<TEntity>() where TEntity : class
        {
            return new GenericRepository<TEntity>(context);
        }

        public void Save()
        {
            context.SaveChanges();
        }
    }
}
