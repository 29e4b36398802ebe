/*
 * Loads UI and game prefabs from Resources folders into static fields, so other code can use them
 * without loading again. initResources fills each field only while it is null, so calling it again
 * reloads nothing that already loaded. A prefab whose load returned null is retried on the next
 * call. The fields are static, so every caller shares one set.
 */
using UnityEngine;

public class ResourceControllers : MonoBehaviour {
	public static GameObject prefabRoomItem;
	public static GameObject prefabGameItem;
	public static GameObject prefabGMiniInBoard;
	public static GameObject prefabBoardItem;
	public static GameObject prefabBacayPlayer;
	public static GameObject prefabXocDiaPlayer;
	public static GameObject prefabTlmnPlayer;
	public static GameObject prefabTlmbPlayer;
	public static GameObject prefabPhomPlayer;
	public static GameObject prefabSamPlayer;
	public static GameObject prefabCotuongPlayer;
	public static GameObject prefabPokerPlayer;
	public static GameObject prefabCardItem;
	public static GameObject prefabLabel;
	public static GameObject prefabQuanco;
	public static GameObject prefabEmoticonItem;
	public static GameObject prefabCotuongCanMove;
	public static GameObject prefabTalkCloud;
	public static GameObject prefabNapXuItem;
	public static GameObject prefabInviteToPlayItem;
	public static GameObject prefabCardPoker;
	public static GameObject prefabChatLobbyItem;
	public static GameObject prefabEventItem;
	public static GameObject prefabPromotionItem;
	public static GameObject prefabGiftEffectItem;
	public static GameObject prefabTopBalanceItem;
	public static GameObject prefabTopAchievementItem;
	public static GameObject prefabBetBalanceItem;
	public static GameObject prefabItemHistory;
	public static GameObject prefabItemMessage;
	public static GameObject prefabFriendItem;
	public static GameObject prefabAdItem;
	public static GameObject prefabEmotionIcon;
	
	/// <summary>
	/// Called from MainApplication.Start. Each Resources.Load path is relative to a Resources
	/// folder, and the as cast yields null both for a missing asset and for one that is not a
	/// GameObject, leaving that field null.
	/// </summary>
	public static void initResources() {
		// Each block follows the same pattern: skip when the field is already set, otherwise load
		// by asset name. A new prefab needs a field above and a block like this one.
		if (prefabGameItem == null) {
			prefabGameItem = Resources.Load("GameItem") as GameObject;
		}
		
		if (prefabRoomItem == null) {
			prefabRoomItem = Resources.Load("RoomItem") as GameObject;
		}
		
		if (prefabBoardItem == null) {
			// Loads the asset LineBoardItem, not BoardItem; renaming that asset means changing
			// this string.
			prefabBoardItem = Resources.Load("LineBoardItem") as GameObject;
		}
		
		if (prefabBacayPlayer == null) {
			prefabBacayPlayer = Resources.Load("BacayPlayer") as GameObject;
		}

		if (prefabXocDiaPlayer == null) {
			prefabXocDiaPlayer = Resources.Load("XocDiaPlayer") as GameObject;
		}

		if (prefabTlmnPlayer == null) {
			prefabTlmnPlayer = Resources.Load("TlmnPlayer") as GameObject;
		}

		if (prefabTlmbPlayer == null) {
			prefabTlmbPlayer = Resources.Load("TlmbPlayer") as GameObject;
		}

		if (prefabPhomPlayer == null) {
			prefabPhomPlayer = Resources.Load("PhomPlayer") as GameObject;
		}

		if (prefabSamPlayer == null) {
			prefabSamPlayer = Resources.Load("SamPlayer") as GameObject;
		}

		if (prefabPokerPlayer == null) {
			prefabPokerPlayer = Resources.Load("PokerPlayer") as GameObject;
		}

		if (prefabCotuongPlayer == null) {
			prefabCotuongPlayer = Resources.Load("CotuongPlayer") as GameObject;
		}

		if (prefabCotuongCanMove == null) {
			// The asset path is spelled CoTuongCanMove, differently from the field name.
			prefabCotuongCanMove = Resources.Load("CoTuongCanMove") as GameObject;
		}

		if (prefabCardItem == null) {
			prefabCardItem = Resources.Load("CardItem") as GameObject;
		}

		if (prefabLabel == null) {
			// Field and asset names differ here (SimpleLabel), so the string, not the field, must
			// match the asset.
			prefabLabel = Resources.Load("SimpleLabel") as GameObject;
		}

		if (prefabQuanco == null) {
			prefabQuanco = Resources.Load("Quanco") as GameObject;
		}

		if (prefabEmoticonItem == null) {
			// The asset is EmotionItem, while the field is spelled Emoticon.
			prefabEmoticonItem = Resources.Load("EmotionItem") as GameObject;
		}
		
		if (prefabNapXuItem == null) {
			prefabNapXuItem = Resources.Load("NapXuItem") as GameObject;
		}		
		
		if (prefabTalkCloud == null) {
			prefabTalkCloud = Resources.Load("TalkCloud") as GameObject;
		}
     
        if (prefabInviteToPlayItem == null) {
            prefabInviteToPlayItem = Resources.Load("InviteToPlayItem") as GameObject;
        }

		if (prefabEventItem == null) {
			prefabEventItem = Resources.Load("EventItem") as GameObject;
		}
		
		if (prefabTopBalanceItem == null) {
			prefabTopBalanceItem = Resources.Load("TopBalanceItem") as GameObject;
		}	
		
		if (prefabTopAchievementItem == null) {
			prefabTopAchievementItem = Resources.Load("TopAchievementItem") as GameObject;
		}	
		
		if (prefabPromotionItem == null) {
			prefabPromotionItem = Resources.Load("PromotionItem") as GameObject;
		}
		
		if (prefabChatLobbyItem == null) {
			prefabChatLobbyItem = Resources.Load("ChatLobbyItem") as GameObject;
		}

		if (prefabGiftEffectItem == null) {
			prefabGiftEffectItem = Resources.Load("GiftEffectItem") as GameObject;
		}

		if(prefabBetBalanceItem == null) {
			// The asset is BetBalance, without the Item suffix of the field.
			prefabBetBalanceItem = Resources.Load("BetBalance") as GameObject;
		}

        if(prefabGMiniInBoard == null) {
            prefabGMiniInBoard = Resources.Load("GMiniInBoard") as GameObject;
        }

        if(prefabItemHistory == null) {
            // Word order differs between field and asset: prefabItemHistory loads HistoryItem,
            // while prefabItemMessage below loads ItemMessage.
            prefabItemHistory = Resources.Load("HistoryItem") as GameObject;
        }

        if(prefabItemMessage == null) {
            prefabItemMessage = Resources.Load("ItemMessage") as GameObject;
        }

        if(prefabFriendItem == null) {
            prefabFriendItem = Resources.Load("FriendItem") as GameObject;
        }

        if(prefabAdItem == null) {
            // prefabAdItem loads ItemAds.
            prefabAdItem = Resources.Load("ItemAds") as GameObject;
        }
	}
}
