/*
 * Holds the DSE context that each derived repository creates when it is constructed and then uses
 * for every query and save.
 */
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;
 
namespace DS.Repositories
{
    public class BaseRepository
    {
        protected string ConnectionString;

        
        protected DataModel.DSE _db = new DataModel.DSE();

        public BaseRepository()
        {
        }

    }
}
