/// <summary>
/// The player's info popup; it lives in the scene, so instance is set when it wakes.
/// </summary>
public class PopupUserInfos : PopupBase
{
    public static PopupUserInfos instance;

    public AvatarView Avatar;

    void Awake()
    {
        instance = this;
    }
}
