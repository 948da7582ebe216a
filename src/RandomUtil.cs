/*
 * Seeded random numbers that repeat for the same seed on every machine (a 64-bit linear
 * congruential generator), so a battle or drop replays the same from its seed.
 */
using System;

public class RandomUtil
{
	ulong state;

	public RandomUtil()
	{
		SetSeed(Environment.TickCount);
	}

	public void SetSeed(long seed)
	{
		state = (ulong)seed;
	}

	ulong Next()
	{
		state = state * 6364136223846793005UL + 1442695040888963407UL;
		return state >> 11;
	}

	/// <summary>The next number in [0, 1).</summary>
	public double value
	{
		get { return Next() / 9007199254740992.0; }
	}

	/// <summary>The next int in [min, max); min when the range is empty.</summary>
	public int Range(int min, int max)
	{
		if (max <= min)
			return min;
		return min + (int)(value * (max - min));
	}
}
