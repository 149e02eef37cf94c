using Boo.Lang;
using UnityEngine;

/// <summary>
/// The reward picture over the HUD when a race win or an island unlocks a part; it fades away as
/// Logosfader does.
/// </summary>
[System.Serializable]
public class GUIRewarder : MonoBehaviour
{
    public Texture2D currentReward;
    public float currentAlpha;

    public GUIRewarder()
    {
        currentAlpha = 0;
    }

    public virtual void OnGUI()
    {
        if (currentAlpha > 0)
        {
            GUI.color = new Color(1, 1, 1, currentAlpha);
            GUI.depth = -30;
            GUI.DrawTexture(new Rect(Screen.width / 2 - currentReward.width / 2, Screen.height / 2 - currentReward.height / 2, currentReward.width, currentReward.height), currentReward);

            currentAlpha = currentAlpha - 0.005f;
        }
    }

    public virtual void SetReward(Texture2D reward)
    {
        currentReward = reward;
        currentAlpha = 3;
    }

    public virtual void Main()
    {
    }
}
