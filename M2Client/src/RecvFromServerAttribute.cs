using System;

/// <summary>
/// Marks a SessionOwner method as the handler of the packet id in Packet (a CGPacketId or
/// CBPacketId value), which it receives from the server.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class RecvFromServerAttribute : Attribute
{
    public int Packet { get; set; }
}
