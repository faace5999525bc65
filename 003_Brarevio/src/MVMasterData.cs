/*
 * Holds fixed joint positions and scales for the part types of a model, shared by every caller
 * through public static dictionaries. generalJoints and generalScales each cover nine part types.
 * optionJoints adds extra points per unit type for two of those parts. The dictionaries are not
 * read-only, so a change made by one caller is seen by all.
 */
using System.Collections.Generic;

/// <summary>
/// Static class, so all data lives in its static field initializers and is built on first use of
/// the type.
/// </summary>
public static class MVMasterData
{
	/// <summary>
	/// Each part type maps to one position. Left and right parts mirror each other on x at the
	/// height of their centre part: arms at x ±3.5 share the chest's y 13.5, and legs at x ±2 share
	/// the hips' y 8. The head at y 16 is the highest point and Base sits at the origin. Reading a
	/// part type missing from the table with the indexer throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<MVPartType, UnityEngine.Vector3> generalJoints =
		new Dictionary<MVPartType, UnityEngine.Vector3>()
		{
			{ MVPartType.Base, new UnityEngine.Vector3(0.0f, 0.0f, 0.0f)},
			{ MVPartType.Spine, new UnityEngine.Vector3(0.0f, 10.0f, 0.0f)},
			{ MVPartType.Head, new UnityEngine.Vector3(0.0f, 16.0f, 0.0f)},
			{ MVPartType.Chest, new UnityEngine.Vector3(0.0f, 13.5f, 0.0f)},
			{ MVPartType.ArmL, new UnityEngine.Vector3(-3.5f, 13.5f, 0.0f)},
			{ MVPartType.ArmR, new UnityEngine.Vector3(3.5f, 13.5f, 0.0f)},
			{ MVPartType.Hips, new UnityEngine.Vector3(0.0f, 8.0f, 0.0f)},
			{ MVPartType.LegL, new UnityEngine.Vector3(-2.0f, 8.0f, 0.0f)},
			{ MVPartType.LegR, new UnityEngine.Vector3(2.0f, 8.0f, 0.0f)},
		};

	/// <summary>
	/// Head, arms and legs use 0.99 and every other part uses 1.0. For example, a part sized 10
	/// units becomes 9.9 for an arm but stays 10 for the chest.
	/// </summary>
	public static Dictionary<MVPartType, float> generalScales =
		new Dictionary<MVPartType, float>()
		{
			{ MVPartType.Base, 1.0f },
			{ MVPartType.Spine, 1.0f },
			{ MVPartType.Head, 0.99f },
			{ MVPartType.Chest, 1.0f },
			{ MVPartType.ArmL, 0.99f },
			{ MVPartType.ArmR, 0.99f },
			{ MVPartType.Hips, 1.0f },
			{ MVPartType.LegL, 0.99f },
			{ MVPartType.LegR, 0.99f },
		};

	/// <summary>
	/// Nine unit types are listed, and all nine carry the same values. Base has one point at (0,
	/// 10, 0), the same position generalJoints gives Spine. Spine has four points at y 23, 13 above
	/// its general joint, in two x-mirrored pairs at ±4 and ±4.5. A unit type with no entry here
	/// has no extra points, and its indexer lookup throws, so callers have to test for the key
	/// first.
	/// </summary>
	public static Dictionary<UnitType, Dictionary<MVPartType, List<UnityEngine.Vector3>>> optionJoints =
		new Dictionary<UnitType, Dictionary<MVPartType, List<UnityEngine.Vector3>>>()
		{
			{ 
				UnitType.Urempyo, 
				new Dictionary<MVPartType, List<UnityEngine.Vector3>>()
				{
					{ 
						MVPartType.Base,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(0.0f, 10.0f, 0.0f)
						}
					},
					{ 
						MVPartType.Spine,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(4.5f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.5f, 23.0f, 0.0f),
						}
					},
				}
			},
			{
				UnitType.OST,
				new Dictionary<MVPartType, List<UnityEngine.Vector3>>()
				{
					{
						MVPartType.Base,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(0.0f, 10.0f, 0.0f)
						}
					},
					{
						MVPartType.Spine,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(4.5f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.5f, 23.0f, 0.0f),
						}
					},
				}
			},
			{
				UnitType.Alchemist,
				new Dictionary<MVPartType, List<UnityEngine.Vector3>>()
				{
					{
						MVPartType.Base,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(0.0f, 10.0f, 0.0f)
						}
					},
					{
						MVPartType.Spine,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(4.5f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.5f, 23.0f, 0.0f),
						}
					},
				}
			},
			{
				UnitType.Kunoichi,
				new Dictionary<MVPartType, List<UnityEngine.Vector3>>()
				{
					{
						MVPartType.Base,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(0.0f, 10.0f, 0.0f)
						}
					},
					{
						MVPartType.Spine,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(4.5f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.5f, 23.0f, 0.0f),
						}
					},
				}
			},
			{
				UnitType.Knight,
				new Dictionary<MVPartType, List<UnityEngine.Vector3>>()
				{
					{
						MVPartType.Base,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(0.0f, 10.0f, 0.0f)
						}
					},
					{
						MVPartType.Spine,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(4.5f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.5f, 23.0f, 0.0f),
						}
					},
				}
			},
			{
				UnitType.MarioofDeath,
				new Dictionary<MVPartType, List<UnityEngine.Vector3>>()
				{
					{
						MVPartType.Base,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(0.0f, 10.0f, 0.0f)
						}
					},
					{
						MVPartType.Spine,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(4.5f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.5f, 23.0f, 0.0f),
						}
					},
				}
			},
			{
				UnitType.Majyo,
				new Dictionary<MVPartType, List<UnityEngine.Vector3>>()
				{
					{
						MVPartType.Base,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(0.0f, 10.0f, 0.0f)
						}
					},
					{
						MVPartType.Spine,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(4.5f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.5f, 23.0f, 0.0f),
						}
					},
				}
			},
			{
				UnitType.Natsumi,
				new Dictionary<MVPartType, List<UnityEngine.Vector3>>()
				{
					{
						MVPartType.Base,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(0.0f, 10.0f, 0.0f)
						}
					},
					{
						MVPartType.Spine,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(4.5f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.5f, 23.0f, 0.0f),
						}
					},
				}
			},
			{
				UnitType.Priest,
				new Dictionary<MVPartType, List<UnityEngine.Vector3>>()
				{
					{
						MVPartType.Base,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(0.0f, 10.0f, 0.0f)
						}
					},
					{
						MVPartType.Spine,
						new List<UnityEngine.Vector3>()
						{
							new UnityEngine.Vector3(4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.0f, 23.0f, 0.0f),
							new UnityEngine.Vector3(4.5f, 23.0f, 0.0f),
							new UnityEngine.Vector3(-4.5f, 23.0f, 0.0f),
						}
					},
				}
			},
		};
}
