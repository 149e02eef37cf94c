using UnityEngine;

/// <summary>
/// The fighters EnemyThirdEasy, EnemyThirdMedium and EnemyThirdHard, by the health they share.
/// </summary>
[System.Serializable]
public class EnemyThird : MonoBehaviour
{
	public int health = 100;
}
