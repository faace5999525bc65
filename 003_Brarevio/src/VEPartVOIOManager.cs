/*
 * Builds file paths from a unit type and a part type, passes load and save calls to the base file
 * manager, and converts between VEPartVO and its save data. Bundled data and local saves use
 * separate paths built from the same unit and part names.
 */
using UnityEngine;

public class VEPartVOIOManager : MySteamFileIOManager<VEPartVOSaveData>
{
    protected override string GetSteamTargetDir()
    {
        return MySteamUtil.GetDirectory(DataDirectory.VoxelEdit);
    }

    string GetBuiltInFilePath(UnitType unitType, VEPartType partType)
    {
        // For example, part Head gives VoxelEdit/{unit}/Head.
        return $@"VoxelEdit/{unitType.ToString()}/{partType.ToString()}";
    }

    string GetSteamFilePath(UnitType unitType, VEPartType partType)
    {
        // Local file path has a .txt extension, unlike the bundled path.
        return GetSteamTargetDir() + @"/" + $@"{unitType.ToString()}/{partType.ToString()}.txt";
    }

    public void LoadBuiltIn(UnitType unitType, VEPartVO partVO)
    {
        var voSaveData = LoadBuiltIn(GetBuiltInFilePath(unitType, partVO.partType));
        if (voSaveData != null)
        {
            // Values are copied into the existing part object, so its collection and subscribers
            // stay in place.
            partVO.ReplaceValues(voSaveData.To());
            return;
        }

        // When nothing is found, the part is emptied.
        partVO.ClearVoxelVOs();
    }

    public void LoadSubscribedItem()
    {
    }

    public void LoadSteamLocalOrBuiltIn(UnitType unitType, VEPartVO partVO)
    {
        // The base class chooses between the two paths; when it yields null, the part keeps its
        // current voxels.
        var voSaveData = LoadSteamLocalOrBuiltIn(GetSteamFilePath(unitType, partVO.partType), GetBuiltInFilePath(unitType, partVO.partType));
        if (voSaveData != null)
        {
            partVO.ReplaceValues(voSaveData.To());
        }
    }

    public void SaveSteamLocal(UnitType unitType, VEPartVO partVO)
    {
        // The unit type name is passed as an extra argument to the base save.
        SaveSteamLocal(VEPartVOSaveData.From(partVO), GetSteamFilePath(unitType, partVO.partType), unitType.ToString());
    }

    public void UploadToWorkshop()
    {
    }
}
