// Replacement for LapinerTools' Steam Workshop/leaderboard UI (the workshop's event arguments), written for this project.
using LapinerTools.Common;

namespace LapinerTools.Steam.Data
{
    /// <summary>Names one workshop item, e.g. the one whose play button was pressed.</summary>
    public class WorkshopItemEventArgs : ErrorEventArgs
    {
        public WorkshopItem Item { get; set; }

        public WorkshopItemEventArgs()
        {
        }

        public WorkshopItemEventArgs(WorkshopItem item)
        {
            Item = item;
        }
    }

    /// <summary>The result of an upload: the update, with its item id set when it succeeded.</summary>
    public class WorkshopItemUpdateEventArgs : ErrorEventArgs
    {
        public WorkshopItemUpdate Item { get; set; }
    }
}
