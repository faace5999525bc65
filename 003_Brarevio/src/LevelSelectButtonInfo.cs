/*
 * Serializable data for one level-select button: its state, label text and sort order.
 */
using System;
using Brarevio.UI;

[Serializable]
public class LevelSelectButtonInfo
{
	public KFLevelSelectState state;
	public String text;
	public Int32 order;
}
