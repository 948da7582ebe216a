/*
 * Time scale requests that can overlap: SetTimeScale records one and applies it, DeleteTimeScale
 * drops it and applies the latest one left (1 when none).
 */
using System.Collections.Generic;
using UnityEngine;

public class TimeUtil
{
	public class RecordTimeScale
	{
		public float timeScale;
	}

	static readonly List<RecordTimeScale> records = new List<RecordTimeScale>();

	public static RecordTimeScale SetTimeScale(float timeScale)
	{
		RecordTimeScale record = new RecordTimeScale { timeScale = timeScale };
		records.Add(record);
		Time.timeScale = timeScale;
		return record;
	}

	public static void DeleteTimeScale(RecordTimeScale record)
	{
		records.Remove(record);
		Time.timeScale = records.Count > 0 ? records[records.Count - 1].timeScale : 1f;
	}
}
