/*
 * Reads a level that is built as a prefab. It resets the level repository, instantiates the prefab
 * from Resources, and finds the first child with enemy information below it. That child's direct
 * enemy children become waves with their resources. A route is built from that child's position
 * followed by rounded checkpoint positions. The allowed unit types and an optional endless initial
 * resource are read, enemies are listed with their wave indices, and the copy is destroyed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LevelConvertFromPrefabToLevelDataUseCase : ILevelUseCase
{
    private string grass = "Grass";
    private string sand = "Sand";
    private string stone = "Stone";
    private string treeLowerCase = "palm";
    private string treeUpperCase = "Palm";

    public void Initialize(string structurePath, string outputFolder, GameMode gameMode)
    {
        SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelRepository.Initialize();


        GameObject structure = Object.Instantiate(Resources.Load(structurePath)) as GameObject;
        EndlessSettings endlessSettings = structure.GetComponent<EndlessSettings>();

        // The prefab needs a child with an EnemyInformationView somewhere below it; the first such
        // child in child order is used as the wave container.
        GameObject waveObj = Enumerable.Range(0, structure.transform.childCount)
            .Select(i => structure.transform.GetChild(i).gameObject)
            .Where(o => o.GetComponentInChildren<EnemyInformationView>() != null)
            .FirstOrDefault();

        
        Vector3 unitRoutePreStartCheckpoint =  waveObj.transform.position;

        // Only direct children that carry EnemyInformationView themselves count as waves, kept in
        // child order.
        List<GameObject> waveObjs = Enumerable.Range(0, waveObj.transform.childCount)
            .Select(i => waveObj.transform.GetChild(i).gameObject)
            .Where(o => o.GetComponent<EnemyInformationView>() != null)
            .ToList();
        

        List<Vector3> route = new List<Vector3>();
        // The wave container's position starts the route unrounded, ahead of the checkpoints.
        route.Add(unitRoutePreStartCheckpoint);

        // Checkpoint positions are rounded per axis to whole units; for example, (2.4, 0, -1.6)
        // becomes (2, 0, -2).
        List<Vector3> path = structure.GetComponentsInChildren<CheckPoint>()
            .Select(c => c.gameObject.transform.position)
            .Select(v => new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)))
            .ToList();
        route.AddRange(path);

        List<WaveVO> waves = new List<WaveVO>();
        for (int i = 0; i < waveObjs.Count; i++)
        {

            List<EnemyInformationVO> enemyInfos = waveObjs[i]
                .GetComponentsInChildren<EnemyInformationView>()
                .Select(v => new EnemyInformationVO(v))
                .ToList();

            WaveResource waveResource = waveObjs[i].GetComponent<WaveResource>();

            waves.Add(new WaveVO(enemyInfos, new WaveResourceVO(waveResource)));
        }

        AvailableUnit availableUnit = structure.GetComponentInChildren<AvailableUnit>();
        UnitTypesVO availableUnitTypeVO = new UnitTypesVO();
        availableUnitTypeVO.UnitTypes = availableUnit.GetUnitTypes();

        // All-zero resource values are kept when the AvailableUnit object has no WaveResource
        // component.
        WaveResourceVO waveResourceVO = new WaveResourceVO(0, 0, 0, 0);
        WaveResource endlessInitialResource = availableUnit.GetComponent<WaveResource>();
        if(endlessInitialResource != null)
        {
            waveResourceVO = new WaveResourceVO(endlessInitialResource);
        }

        List<EnemyInformationVO> enemyInformationVOs = new List<EnemyInformationVO>();

        List<int> enemyID_WaveIndexs = new List<int>();
        int enemyId = 0;

        // Enemies are flattened in wave order, with a parallel list holding each enemy's wave
        // index. Example: waves of 2 and 3 enemies give indices 0,0,1,1,1, and enemyId ends at 5.
        for(int i = 0; i < waves.Count; i++)
        {
            List<EnemyInformationVO> infos = waves[i].EnemyInformationVOs;
            for (int j = 0; j < infos.Count; j++)
            {
                enemyInformationVOs.Add(infos[j]);
                enemyId++;
                enemyID_WaveIndexs.Add(i);
            }
        }

        // The copy of the prefab was only read, so it leaves the scene again.
        Object.Destroy(structure);
    }
}
