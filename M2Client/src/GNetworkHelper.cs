using M2Network;
using M2Share.Packet.CGPacket;

public static class GNetworkHelper 
{
	public static bool IsConnectedGameServer()
	{
		if (GGameServer.Instance == null)
			return false;

		if (GGameServer.Instance.Connected == false)
		{
			CGUpdateServerTimeNontraceableReqPacket send = new CGUpdateServerTimeNontraceableReqPacket();
			GGameServer.Instance.Send(send); //연결끊어졌을떈 강제로 한번보낸다. 유저가 채팅을보낼때 들어온다. 연결되어 있지 않으면 안된다. 자동재연결로그인을 해서 다시 연결시킨다.
			return false;
		}

		return true;
	}

	public static void TestSendChatMessage(string message)
	{
	}
}
