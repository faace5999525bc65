/*
 * Keeps one VEPartVO per part type, keyed by that type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class VEPartVOs
{
    public Dictionary<VEPartType, VEPartVO> PartVOs { get; private set; } = new Dictionary<VEPartType, VEPartVO>();

    public void Initialize()
    {
        // Adds an entry for every VEPartType value; a second call throws on duplicate keys.
        Enum.GetValues(typeof(VEPartType)).Cast<VEPartType>().ToList().ForEach(t =>
        {
            PartVOs.Add(t, new VEPartVO() { partType = t });
        });
    }
}
