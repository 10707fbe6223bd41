using System;
using UnityEngine;

[Serializable]
public class fc_statTracker : MonoBehaviour
{
	internal int currentScore;
	internal int totalScore;
	internal int totalGold;

	virtual public int GetCurrentScore()
	{
		return currentScore;
	}

	virtual public int GetTotalScore()
	{
		return totalScore;
	}

	virtual public int GetTotalGold()
	{
		return totalGold;
	}

	///the store spends the saved gold, so it is read back on the way out
	virtual public void RefreshOnStoreExit()
	{
		totalGold = PlayerPrefs.GetInt("total_gold");
	}
}
