using DS.Models;

namespace DS.Interfaces
{
    /// <summary>
    /// Articles take the shared contract as it is.
    /// </summary>
    public interface IArticleRepository : IBaseMidel<ArticleModel>
    {
    }
}
