using UnityEngine;

/// <summary>
/// The player's picture on the top panel and in the user info popup.
/// </summary>
public class AvatarView : MonoBehaviour
{
    public Texture2D texture;

    public void show(Texture2D texture)
    {
        this.texture = texture;
        gameObject.SetActive(true);
    }
}
