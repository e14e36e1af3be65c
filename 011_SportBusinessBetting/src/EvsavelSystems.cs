/*
 * Defines the fixed catalogue of system bets and which of them apply to a given number of choices,
 * from 3 to 8. Each template is built once in the static constructor from a table of pairs {number
 * of choices, number of bets} and a display name; _allSystems then lists, per choice count, the
 * templates offered. Lookups return null for counts outside 3 to 8, and Get picks a template by
 * its minimum winning size and by whether it is an X/Y system.
 */
using System.Collections.Generic;

namespace Sport.Business.Betting
{
    public class EvsavelSystems
    {
        public static SystemTemplate System2;
        public static SystemTemplate System3;
        public static SystemTemplate System4;
        public static SystemTemplate System5;
        public static SystemTemplate System6;
        public static SystemTemplate System7;
        public static SystemTemplate System23;
        public static SystemTemplate System24;
        public static SystemTemplate System25;
        public static SystemTemplate System26;
        public static SystemTemplate System27;
        public static SystemTemplate System28;
        public static SystemTemplate System13;
        public static SystemTemplate System14;
        public static SystemTemplate System15;
        public static SystemTemplate System16;
        
        /// <summary>
        /// Maps a choice count to its templates in the order X/Y systems (System2 up to the count
        /// minus one), then the full cover, then the Lucky one where it exists (none for 7 or 8).
        /// </summary>
        private static Dictionary<int, SystemTemplate[]> _allSystems;

        public const int MaxNbChoicesInSystem = 8;
        public const int MinNbChoicesInSystem = 3;

        static EvsavelSystems()
        {
            // X/Y systems: System2 with 5 choices plays every pair, 10 bets; the %s% and %y% marks
            // are filled by SystemTemplate.FormatName.
            System2 = new SystemTemplate("System2", new[] { new[] { 3, 3 },  new[] { 4, 6 }, new[] { 5, 10 }, new[] { 6, 15 }, new[] { 7, 21 }, new[] { 8, 28 } }, "%s% 2/%y%");
            System3 = new SystemTemplate("System3", new[] { new[] { 4, 4 }, new[] { 5, 10 }, new[] { 6, 20 }, new[] { 7, 35 }, new[] { 8, 56 } }, "%s% 3/%y%");
            System4 = new SystemTemplate("System4", new[] { new[] { 5, 5 }, new[] { 6, 15 }, new[] { 7, 35 }, new[] { 8, 70 } }, "%s% 4/%y%");
            System5 = new SystemTemplate("System5", new[] { new[] { 6, 6 }, new[] { 7, 21 }, new[] { 8, 56 } }, "%s% 5/%y%");
            System6 = new SystemTemplate("System6", new[] { new[] { 7, 7 }, new[] { 8, 28 } }, "%s% 6/%y%");
            System7 = new SystemTemplate("System7", new[] { new[] { 8, 8 } }, "%s% 7/%y%");

            // Full cover systems add every size from doubles up to the accumulator, e.g. Trixie on
            // 3 choices is 3 doubles plus 1 treble, 4 bets.
            System23 = new SystemTemplate("System23", new[] { new[] { 3, 4 } }, "Trixie");
            System24 = new SystemTemplate("System24", new[] { new[] { 4, 11 } }, "Yankee");
            System25 = new SystemTemplate("System25", new[] { new[] { 5, 26 } }, "Canadian");
            System26 = new SystemTemplate("System26", new[] { new[] { 6, 57 } }, "Heinz");
            System27 = new SystemTemplate("System27", new[] { new[] { 7, 120 } }, "Super Heinz");
            System28 = new SystemTemplate("System28", new[] { new[] { 8, 247 } }, "Goliath");

            // These also add one single per choice, e.g. Patent is the Trixie's 4 bets plus 3
            // singles, 7 bets.
            System13 = new SystemTemplate("System13", new[] { new[] { 3, 7 } }, "Patent");
            System14 = new SystemTemplate("System14", new[] { new[] { 4, 15 } }, "Lucky 15");
            System15 = new SystemTemplate("System15", new[] { new[] { 5, 31 } }, "Lucky 31");
            System16 = new SystemTemplate("System16", new[] { new[] { 6, 63 } }, "Lucky 63");

            _allSystems = new Dictionary<int, SystemTemplate[]> {
                { 3, new[] { System2, System23, System13 } },
                { 4, new[] { System2, System3, System24, System14 } },
                { 5, new[] { System2, System3, System4, System25, System15 } },
                { 6, new[] { System2, System3, System4, System5, System26, System16 } },
                { 7, new[] { System2, System3, System4, System5, System6, System27 } },
                { 8, new[] { System2, System3, System4, System5, System6, System7, System28 } },
            };
        }

        public static bool IsSystemPossible(int nbChoices)
        {
            return nbChoices >= MinNbChoicesInSystem && nbChoices <= MaxNbChoicesInSystem;
        }

        public static SystemTemplate[] GetXYSystems(int nbChoices)
        {
            if (!IsSystemPossible(nbChoices))
            {
                return null;
            }

            SystemTemplate[] originalSystems = _allSystems[nbChoices];
            // Every list holds exactly nbChoices - 2 X/Y templates, System2 to System(nbChoices -
            // 1), so the array is filled exactly.
            SystemTemplate[] xySystems = new SystemTemplate[nbChoices - 2];

            for (int i = 0, index = 0; i < originalSystems.Length; i++)
            {
                var st = originalSystems[i];
                if (st.IsXYSystem())
                {
                    xySystems[index++] = st;
                }
            }

            return xySystems;
        }

        public static SystemTemplate[] GetAll(int nbChoices)
        {
            if (!IsSystemPossible(nbChoices))
            {
                return null;
            }

            // Copies the shared array so a caller that changes the result leaves the catalogue
            // intact.
            SystemTemplate[] systems = new SystemTemplate[_allSystems[nbChoices].Length];

            for (int i = 0; i < systems.Length; i++)
            {
                systems[i] = _allSystems[nbChoices][i];
            }

            return systems;
        }

        /// <summary>
        /// Returns the first template with this PMin and X/Y kind, or null; for instance Get(4, 2,
        /// false) yields Yankee and Get(7, 1, false) yields null because no Lucky bet exists for 7
        /// choices.
        /// </summary>
        public static SystemTemplate Get(int nbChoices, int pMin, bool isXYSystem)
        {
            SystemTemplate[] systems = GetAll(nbChoices);

            if (systems == null)
            {
                return null;
            }

            for (int i = 0; i < systems.Length; i++)
            {
                var st = systems[i];
                if (st.PMin == pMin && st.IsXYSystem() == isXYSystem)
                {
                    return st;
                }
            }

            return null;
        }
    }
}
