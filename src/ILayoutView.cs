/*
 * Contract for a search layout view. It exposes and accepts a SearchConditionGroup, validates it,
 * manages named saved settings, and clears and reloads itself.
 */
using Mam.EntityTransfer.Search;

namespace MamClient2.ConditionPart
{
    public interface ILayoutView
    {
        bool RecycleMode { get; }
        string StringTag { get; }
        bool SearchSubfolder { get; set; }
        SearchConditionGroup ConditionGroup{ get; set; }
        bool IsConditionValid(out string msg);

        string SettingName { get; }
        void SettingSaved(string settingName);
        void Clear();

        void RemoveSetting(string settingName);

        void Reload();
    }
}
