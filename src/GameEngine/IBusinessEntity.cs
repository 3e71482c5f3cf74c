/*
 * Requires each implementing entity to expose a settable integer Id.
 */
using SQLite;

namespace StrategyGame.GameEngine {
    public interface IBusinessEntity{
        int Id { get; set; }
    }
}
