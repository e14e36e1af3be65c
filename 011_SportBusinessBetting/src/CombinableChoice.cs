/*
 * Extends a choice with its bet, match, three grouping keys and two flags, and decides whether two
 * such choices may not appear together in one bet. Conflict is decided by AreConflicting, which
 * the instance method IsConflictingWith forwards to.
 */
namespace Sport.Business.Betting
{
    public class CombinableChoice : Choice
    {
        public readonly int BetId;
        public readonly int MatchId;
        public readonly bool TopSimple;
        public readonly string Key1;
        public readonly string Key2;
        public readonly string Key3;
        public readonly bool TopProbable;

        /// <summary>
        /// Keys are trimmed before being stored, so every key passed in must be non-null.
        /// </summary>
        public CombinableChoice(int choiceId, int betId, int matchId, decimal odd, string key1, string key2, string key3, bool topSimple, bool topProbable)
            : base(choiceId, odd)
        {
            BetId = betId;
            MatchId = matchId;
            Key1 = key1.Trim();
            Key2 = key2.Trim();
            Key3 = key3.Trim();
            TopSimple = topSimple;
            TopProbable = topProbable;
        }

        /// <summary>
        /// Copies the fields of the argument c, not those of the instance it is called on.
        /// </summary>
        public CombinableChoice Clone(CombinableChoice c)
        {
            return new CombinableChoice(c.ChoiceId, c.BetId, c.MatchId, c.Odd, c.Key1, c.Key2, c.Key3, c.TopSimple, c.TopProbable);
        }

        /// <summary>
        /// Checks in order: the same ChoiceId is no conflict, a TopSimple flag on either side is no
        /// conflict, the same MatchId is a conflict, and otherwise any non-empty key of c2 equal to
        /// any key of c1 is one; for example keys "A","B","" against "","B","C" on different
        /// matches conflict through "B".
        /// </summary>
        public static bool AreConflicting(CombinableChoice c1, CombinableChoice c2)
        {
            if (c1.Equals(c2))
            {
                return false;
            }

            if (c1.TopSimple || c2.TopSimple)
            {
                return false;
            }

            if (c1.MatchId == c2.MatchId)
            {
                return true;
            }

            if (!string.IsNullOrEmpty(c2.Key1))
            {
                if (c2.Key1 == c1.Key1 || c2.Key1 == c1.Key2 || c2.Key1 == c1.Key3)
                {
                    return true;
                }
            }

            if (!string.IsNullOrEmpty(c2.Key2))
            {
                if (c2.Key2 == c1.Key1 || c2.Key2 == c1.Key2 || c2.Key2 == c1.Key3)
                {
                    return true;
                }
            }

            if (!string.IsNullOrEmpty(c2.Key3))
            {
                if (c2.Key3 == c1.Key1 || c2.Key3 == c1.Key2 || c2.Key3 == c1.Key3)
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsConflictingWith(CombinableChoice other)
        {
            return AreConflicting(this, other);
        }

        public bool Equals(CombinableChoice other)
        {
            return ChoiceId == other.ChoiceId;
        }
    }
}
