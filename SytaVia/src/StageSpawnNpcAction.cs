/*
 * Stage action tagged SPAWN_NPC by its constructor, with a despawn flag and, for pets, a create
 * flag, a name and a summon time.
 */
namespace SytaVia
{
	using System;
	using ProtoBuf;

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StageSpawnNpcAction : StageAction
	{
		public bool Despawn;
		public bool CreatePet;
		public string PetName;
		public int PetSummonTime;


		public StageSpawnNpcAction() : base()
		{
			Type = StageActionType.SPAWN_NPC;
		}
	}
}
