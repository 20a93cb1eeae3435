/// <summary>
/// Position of a packet in a split battle-server message, compared as int with the packet's type.
/// </summary>
public enum PacketSequence {
    First = 0,
    Last = 1,
}
