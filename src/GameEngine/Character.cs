/*
 * SQLite row pairing a character name with a chosen-character string, keyed by an auto-incremented
 * Id.
 */
using SQLite;

namespace StrategyGame.GameEngine
{
    public class Character:IBusinessEntity
    {
        [AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        public string Character_Name { get; set; } = string.Empty;
        public string Choosen_Character { get; set; } = string.Empty;

        public Character()
        {

        }
    }
}
