/*
 * Minimal entity carrying only an Id, without SQLite key attributes.
 */
namespace StrategyGame.GameEngine
{
    public class BusinessEntityBase:IBusinessEntity
    {
        public int Id { get; set; }

        public BusinessEntityBase()
        {

        }
    }
}
