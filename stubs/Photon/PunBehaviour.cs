// Stand-in for PUN Classic's Photon.PunBehaviour (Photon is not available here): the callbacks, empty, to override.
namespace Photon
{
	/// <summary>
	/// Derives straight from MonoBehaviour, unlike PUN's, which goes through Photon.MonoBehaviour
	/// and its photonView.
	/// </summary>
	public class PunBehaviour : UnityEngine.MonoBehaviour
	{
		public virtual void OnConnectedToMaster() { }
		public virtual void OnConnectionFail(DisconnectCause cause) { }
		public virtual void OnCustomAuthenticationFailed(string debugMessage) { }
		public virtual void OnDisconnectedFromPhoton() { }
		public virtual void OnFailedToConnectToPhoton(DisconnectCause cause) { }
		public virtual void OnJoinedLobby() { }
		public virtual void OnJoinedRoom() { }
		public virtual void OnPhotonJoinRoomFailed(object[] codeAndMsg) { }
		public virtual void OnPhotonMaxCccuReached() { }
		public virtual void OnPhotonPlayerConnected(PhotonPlayer newPlayer) { }
		public virtual void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer) { }
		public virtual void OnPhotonRandomJoinFailed(object[] codeAndMsg) { }
	}
}
