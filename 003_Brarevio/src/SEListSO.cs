/*
 * Builds the sound-effect table from a spreadsheet, then attaches each clip from Resources and
 * drops entries that end up without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Qitz.DataUtil;
using UnityEngine;

[CreateAssetMenu]
public class SEListSO : AudioListSO<AudioSE>
{
	[ContextMenu("LoadAsset")]
	public async void LoadAsset()
	{

		// Only rows with an id below the AudioSE value count are kept, e.g. ids 0–11 for 12
		// values.
		infos = new Dictionary<AudioSE, AudioInfo<AudioSE>>();

		(await JsonFromGoogleSpreadSheet.GetTargetTypeDataFromGoogleSpreadSheetUrl<ParsingAudioInfo<AudioSE>>(url))
		.Where(p => p.id < Enum.GetValues(typeof(AudioSE)).Length)
		.ToList()
		.ForEach(p =>
		{
			infos.Add(p.type, AudioInfo<AudioSE>.From(p));
		});

		Enum.GetValues(typeof(AudioSE))
		.Cast<AudioSE>()
		.ToList()
		.ForEach(t =>
		{
			// Entries lacking either a file name or a row are removed.
			var name = FindClipFileNameWithoutExtension((int)t);
			if (name != null && infos.ContainsKey(t))
			{

				infos[t].clip = Resources.Load<AudioClip>(foldersUnderResources + "/" + name);
			}
			else
			{
				infos.Remove(t);
			}
		});
	}
}
