/*
 * Holds a named to-do entry with its creation time and completion flag.
 */
using SQLite;
using System;

namespace StrategyGame.GameEngine {
    public class ToDoItem : BusinessEntityBase {
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Set to the UTC time of construction; the ignored display property converts it to local
        /// time.
        /// </summary>
        public DateTime Created { get; set; } = DateTime.UtcNow;

        public bool Done { get; set; }

        // A pretty display of Created:
        [Ignore]
        public string CreatedDisplay => Created.ToLocalTime().ToString("f");
    }
}
