/// <summary>
/// Position of a packet in a split battle-server message, compared as int with the packet's type
/// (a frame's bits 14-15, as the game server's frames: 1 a piece to hold, 2 the last piece); 0 is
/// a whole message in one frame.
/// </summary>
public enum PacketSequence {
    First = 1,
    Last = 2,
}
