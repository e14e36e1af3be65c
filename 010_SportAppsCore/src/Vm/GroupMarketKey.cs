/*
 * Key for grouping markets by name and an optional date. GroupMarketKeyComparer compares such keys
 * by value.
 */
using System.Collections.Generic;

namespace Sport.Apps.Core.Vm
{
    public class GroupMarketKey
    {
        public string GroupKeyName { get; set; }

        public string GroupKeyDate { get; set; }

        public bool ShowDate { get; set; }

        public GroupMarketKey(string groupKeyName, string groupKeyDate)
        {
            GroupKeyName = groupKeyName;
            GroupKeyDate = groupKeyDate;
            ShowDate = true;
        }

        /// <summary>
        /// The name-only constructor leaves GroupKeyDate null and ShowDate false.
        /// </summary>
        public GroupMarketKey(string groupKeyName)
        {
            GroupKeyName = groupKeyName;
            ShowDate = false;
        }
    }

    /// <summary>
    /// Without this comparer, keys compare by reference, because GroupMarketKey overrides neither
    /// Equals nor GetHashCode.
    /// </summary>
    public class GroupMarketKeyComparer : IEqualityComparer<GroupMarketKey>
    {
        public bool Equals(GroupMarketKey x, GroupMarketKey y)
        {
            // Both keys must be non-null, and all three fields must match.
            return x.GroupKeyName == y.GroupKeyName && x.GroupKeyDate == y.GroupKeyDate && x.ShowDate == y.ShowDate;
        }

        public int GetHashCode(GroupMarketKey obj)
        {
            // unchecked lets the multiply-and-add wrap on overflow instead of throwing. A null
            // name or date contributes 0.
            unchecked
            {
                int hash = 13;
                hash = (hash * 7) + obj.ShowDate.GetHashCode();
                hash = (hash * 7) + (obj.GroupKeyName != null ? obj.GroupKeyName.GetHashCode() : 0);
                hash = (hash * 7) + (obj.GroupKeyDate != null ? obj.GroupKeyDate.GetHashCode() : 0);
                return hash;
            }
        }
    }
}
