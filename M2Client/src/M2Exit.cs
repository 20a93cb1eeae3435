public class M2Exit : M2Object
{
	public	M2Exit()
	{
	}

	public override M2ObjectType Type { get { return M2ObjectType.Exit; } }

	public override void	InitComponent()
	{
		base.InitComponent();
	}

	/// <summary>
	/// Once the result packet is sent, no more clear requests go out; nor once the stage's play has
	/// stopped: the exit stands until the next level loads, while the next stage's start already
	/// clears the result flag.
	/// </summary>
	void	Update()
	{
		if (GBattleZoneHelper.SentResultPacket == false && LevelController.Instance.EnableAI)
		{
			float sqrMagnitude = UnityEngine.Vector3.SqrMagnitude(M2.Player.Instance.Tm.position - Tm.position);
			// Squared distance, so the clear radius is about 2.12 units.
			if (sqrMagnitude < 4.5f)
				GBattleZoneHelper.SendClearStage(clearLevel: 0);
		}
	}
}
