/*
 * A thin generic wrapper over one DbSet of a shared DbContext. The reads return IQueryable, so
 * callers can keep composing queries that run in the database. Insert, Update and Delete only
 * change the context's tracked state, and nothing is written until the owning UnitOfWork calls
 * Save.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace IxtelinDataModel.Repository
{
    public class GenericRepository<TEntity> where TEntity : class
    {
        private readonly DbContext context;
        private readonly DbSet<TEntity> dbSet;

        public GenericRepository(DbContext context)
        {
            this.context = context;
            dbSet = context.Set<TEntity>();
        }

        public IQueryable<TEntity> GetAll()
        {
            return dbSet;
        }

        public IQueryable<TEntity> GetMany(Expression<Func<TEntity, bool>> where)
        {
            return dbSet.Where(where);
        }

        /// <summary>
        /// Find first looks among entities the context already tracks, then queries by primary key.
        /// It gives null when no row has that key.
        /// </summary>
        public TEntity GetByID(object id)
        {
            return dbSet.Find(id);
        }

        public void Insert(TEntity entity)
        {
            dbSet.Add(entity);
        }

        /// <summary>
        /// Copies the values of the same-named properties of <paramref name="values"/> onto the entity.
        /// </summary>
        public void Update(TEntity entity, object values)
        {
            context.Entry(entity).CurrentValues.SetValues(values);
        }

        public void Delete(TEntity entity)
        {
            dbSet.Remove(entity);
        }
    }
}
