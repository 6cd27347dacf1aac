namespace synoNor.Servicie.Interface
{
    /// <summary>
    /// Generic service over one entity type: the read, add, update, delete and count contracts together.
    /// </summary>
    public interface IGenericServiceAsync<TEntity> : IGetAsync<TEntity>, IAddAsync<TEntity>, IUpdateAsync<TEntity>, IDeleteAsync<TEntity>, ICountAsync<TEntity>
    {
    }
}
