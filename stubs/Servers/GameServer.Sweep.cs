// Stand-in for the game's game server: the land event that the server pushes at login (a land's
// monsters, the account's LandEvent, on a land whose next batch is growing), entered as its land's
// stage (so too a friend's shared event, GameServer.Trips.cs), cleared by its victories (each one
// of its clears, the last one ends it) and loaded again by the result page.
using System.Collections.Generic;
using System.Linq;
using M2Share.Packet.CGPacket;
using SytaVia;

namespace M2Servers
{
    public partial class GameServer
    {
        /// <summary>The land event whose stage was entered last (null: none), which a victory clears.</summary>
        LandEventStageCln mEnteredLandEvent;

        /// <summary>What the server sends with the login data after the lands: the account's land event, where it has one.</summary>
        IEnumerable<PacketBase> SweepLoginData(Account account)
        {
            if (account.LandEvent != null)
                yield return new GCLandEventNotifyPacket { LandEventStage = account.LandEvent };
        }

        /// <summary>
        /// The answers of a land event request: the account's land event loaded (the result page
        /// asks for it); null for any other request.
        /// </summary>
        List<PacketBase> LandEventAnswers(Account account, PacketBase packet)
        {
            if (packet is CGLoadMyLandEventReqPacket)
                return new List<PacketBase> { new GCLandEventNotifyPacket { LandEventStage = account.LandEvent } };
            return null;
        }

        /// <summary>
        /// A land event's stage entered (the request's owner and sequence): the account's event or a
        /// friend's shared one (LandEventOf), open (not cleared, not expired), on its land's stage
        /// (the Land row's STAGE) and its Land_Event row of its level and type: the answer names its
        /// type, so the stage loads the event's spawn; the answer's error set where the request names
        /// no such event.
        /// </summary>
        void EnterLandEvent(Account account, CGEnterStageReqPacket request, GCEnterStageAnsPacket answer)
        {
            var landEvent = LandEventOf(account, request.LandOwnerId, request.LandEventSequence);
            var land = landEvent == null ? null : DesignTables.Rows("Land").FirstOrDefault(r => (int)r["ID"] == landEvent.TableId);
            var level = LandEventRow(landEvent);
            if (landEvent == null || landEvent.Clear || landEvent.ExpiredTime < System.DateTime.UtcNow)
                answer.ErrorCode = ContentsErrorCode.NotFoundLandEvent;
            else if (land == null || level == null || (string)StageRow(request.StageId)["NAME"] != (string)land["STAGE"])
                answer.ErrorCode = ContentsErrorCode.INVALID_STAGE_ID;
            else
            {
                answer.IsLandEvent = true;
                answer.LandEventStageType = landEvent.Type;
                mEnteredLandEvent = landEvent;
            }
        }

        /// <summary>The Land_Event row of a land event (its level and type; its rewards), or null.</summary>
        static Dictionary<string, object> LandEventRow(LandEventStageCln landEvent)
        {
            return landEvent == null ? null : DesignTables.Rows("Land_Event").FirstOrDefault(r => (int)r["LEVEL"] == landEvent.LandEventLevel && (string)r["TYPE"] == landEvent.Type.ToString());
        }

        /// <summary>
        /// A victory on the land event's stage entered last: one of its clears done; its last one
        /// clears the event.
        /// </summary>
        void ClearLandEvent(Account account)
        {
            var landEvent = mEnteredLandEvent;
            if (landEvent == null)
                return;
            landEvent.ClearCount = System.Math.Max(0, landEvent.ClearCount - 1);
            landEvent.Clear = landEvent.ClearCount == 0;
        }
    }
}
