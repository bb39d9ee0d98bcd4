// Stands in for the Daily Rewards asset: a prize per day of a cycle (rewards), one claim per 24 hours.
// The last claimed day and its time are kept in PlayerPrefs "LastReward" and "LastRewardTime"; timer is
// the clock it checks against (now, running with the frames; the canvas's debug buttons move it on).
using System;
using System.Collections.Generic;
using UnityEngine;

public class DailyRewards : MonoBehaviour
{
	public List<int> rewards = new List<int> { 50, 100, 150, 200, 250, 300, 500 };
	public int availableReward;       // the day (1-based) that can be claimed now, 0 when none
	public int lastReward;            // the last claimed day, 0 when none
	public DateTime lastRewardTime;   // DateTime.MinValue when nothing is claimed
	public DateTime timer;

	void Awake()
	{
		timer = DateTime.Now;
		lastReward = PlayerPrefs.GetInt("LastReward");
		string time = PlayerPrefs.GetString("LastRewardTime");
		lastRewardTime = string.IsNullOrEmpty(time) ? DateTime.MinValue : new DateTime(long.Parse(time));
		CheckRewards();
	}

	void Update()
	{
		timer = timer.AddSeconds(Time.unscaledDeltaTime);
	}

	/// <summary>
	/// Never claimed (or reset): day 1. Otherwise, 24 hours after the last claim, the next day of the cycle
	/// (after the last day, day 1 again); before that, none.
	/// </summary>
	public void CheckRewards()
	{
		if (lastRewardTime == DateTime.MinValue) {
			lastReward = 0;
			availableReward = 1;
		} else if ((timer - lastRewardTime).TotalHours >= 24) {
			availableReward = lastReward % rewards.Count + 1;
		} else {
			availableReward = 0;
		}
	}

	/// <summary>Claims the day if it is the available one: returns its prize (0 otherwise) and saves the claim.</summary>
	public int ClaimPrize(int day)
	{
		if (day < 1 || day != availableReward) return 0;
		lastReward = day;
		lastRewardTime = timer;
		availableReward = 0;
		PlayerPrefs.SetInt("LastReward", lastReward);
		PlayerPrefs.SetString("LastRewardTime", lastRewardTime.Ticks.ToString());
		PlayerPrefs.Save();
		return rewards[day - 1];
	}
}
