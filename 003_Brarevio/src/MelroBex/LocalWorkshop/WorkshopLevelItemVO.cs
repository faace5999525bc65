/*
 * Name and level data of one workshop level, both given initial values so that neither starts as
 * null.
 */
using System.Xml.Serialization;

namespace MelroBex.LocalWorkshop
{
    internal class WorkshopLevelItemVO
    {
        public string name = "";
        public LevelData levelData = new LevelData();
    }
}
