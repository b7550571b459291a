/*
 * Finds, among a group's sub-condition lists, the one holding a single entity condition for a
 * given entity name and primary key, or adds a new one. Callers then add their fields to that one
 * object instead of creating a duplicate list.
 */
using Mam.EntityTransfer.Search;

namespace MamClient2.ConditionPart
{
    class ConditionGroupUtility
    {
        public static EntitySearchCondition PickEntityCondition(SearchConditionGroup group, string entityName, string primaryKey)
        {
            foreach (EntitySearchConditionList list in group.SubConditions)
            {
                // A list with more than one condition is skipped even if it contains a matching
                // condition; only single-condition lists count.
                if (list.List.Count == 1)
                {
                    EntitySearchCondition cond = list.List[0];
                    if (cond.EntityName == entityName && cond.PrimaryKey == primaryKey)
                        return cond;
                }
            }
            // Returns null when nothing matches, including when the group has no sub-conditions.
            return null;
        }

        /// <summary>
        /// If several lists match, the first one is returned. Otherwise a new condition is wrapped
        /// in its own list and added, so a second call finds it.
        /// </summary>
        public static EntitySearchCondition PickOrAddEntityCondition(SearchConditionGroup group, string entityName, string primaryKey)
        {
            EntitySearchCondition cond = PickEntityCondition(group, entityName, primaryKey);
            if (cond == null)
            {
                cond = new EntitySearchCondition();
                cond.EntityName = entityName;
                cond.PrimaryKey = primaryKey;
                group.AddSubCondition(new EntitySearchConditionList(cond));
            }
            return cond;
        }
    }
}
